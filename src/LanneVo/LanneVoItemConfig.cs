/*
 * Per-item display data: left and right sprites and two choice labels.
 */
using UnityEngine;

namespace LanneVo
{
    public class LanneVoItemConfig
    {
        public Sprite stimLeft;
        public Sprite stimRight;
        public string choiceA;
        public string choiceB;
        
    }
}
