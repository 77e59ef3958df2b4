using System;
using UnityEngine;

namespace Launch
{
    /// <summary>
    /// The program's start: runs the engine stand-in's player loop.
    /// </summary>
    public static class Launcher
    {
        public static int Main(string[] args)
        {
            PlayerLoop.RunFor(1f);
            Console.WriteLine("No battery was given.");
            return 0;
        }
    }
}
