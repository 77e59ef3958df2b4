/*
 * Opens keyboard scenes either directly through Scenes.Create or through Launcher.Main with an
 * example input file, then taps keys by GameObject name. Console captures what a run writes to
 * standard output, so submits can be asserted from their logged lines.
 */
using System;
using System.IO;
using System.Linq;
using Launch;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The on-screen keyboards as the start opens them, with the screen's set-up in Scenes: the
    /// taps of their keys, their command keys and their submits, which the screen logs.
    /// </summary>
    [Collection("PlayerLoop")]
    public class KeyboardTests
    {
        /// <summary>
        /// Redirects Console.Out to a StringWriter for the run. The finally block restores the
        /// previous writer even when an assertion inside run throws, so later output is not
        /// swallowed.
        /// </summary>
        internal static string Console(Action run)
        {
            TextWriter standard = System.Console.Out;
            var output = new StringWriter();
            System.Console.SetOut(output);
            try
            {
                run();
            }
            finally
            {
                System.Console.SetOut(standard);
            }
            return output.ToString();
        }

        private static T Open<T>() where T : GenericKeyboard
        {
            PlayerLoop.Reset();
            return (T)Scenes.Create(typeof(T));
        }

        private static string Run(string scene, string input)
        {
            PlayerLoop.Reset();
            // The exit-code assertion runs inside the captured action, so the launcher's output is
            // collected along with it.
            return Console(() => Assert.Equal(0, Launcher.Main(new[] { "--open", scene, "--input", DmccAxCptTests.Example(input), "--out", Path.GetTempPath() })));
        }

        private static void Tap(string key) => GameObject.Find(key).GetComponent<Button>().OnPointerClick(new PointerEventData());

        /// <summary>
        /// Lists the sprite names of the entered keys, which is how the tests compare input as
        /// words.
        /// </summary>
        private static string Entered(ImageKeyboard keyboard) => string.Join(" ", keyboard.ImageInput.Select(k => k.KeyFace.sprite.name));

        [Fact]
        public void TheImageKeyboardExampleSubmitsWhatWasLeftAfterTheBackspace()
        {
            Assert.Contains("Submitted: sun moon tree", Run("ImageKeyboard", "image-keyboard.txt"));
        }

        [Fact]
        public void TheImageKeysFillTheInputWhichBackspaceAndClearEmpty()
        {
            ImageKeyboard keyboard = Open<ImageKeyboard>();
            Tap("star");
            Tap("sun");
            Tap("star");
            Assert.Equal("star sun star", Entered(keyboard));
            // The IDs follow the tapped keys: star gives 2 and sun gives 0.
            Assert.Equal(new[] { 2, 0, 2 }, keyboard.Input.Select(k => k.ID));
            Tap("backspace");
            Assert.Equal("star sun", Entered(keyboard));
            Tap("clear");
            Assert.Empty(keyboard.Input);
            // Backspace on an empty input leaves it empty and does not fail.
            Tap("backspace");
            Assert.Empty(keyboard.Input);
        }

        [Fact]
        public void AutoSubmitFiresAtItsThresholdAndOnEachLaterTap()
        {
            ImageKeyboard keyboard = Open<ImageKeyboard>();
            keyboard.SetAutoSubmitThreshold(2);
            // With a threshold of 2, the second tap submits two keys and the third submits three.
            string output = Console(() => { Tap("sun"); Tap("moon"); Tap("tree"); });

            // Split on newline, dropping empties, so a trailing line break leaves no blank entry.
            Assert.Equal(new[] { "Submitted: sun moon", "Submitted: sun moon tree" }, output.Split('\n', StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public void AClosedKeyboardTakesNoTapButTheTutorialStillTapsItsKeys()
        {
            ImageKeyboard keyboard = Open<ImageKeyboard>();
            // Once closed, taps on keys, backspace and submit change nothing, and the status stays
            // Closed.
            keyboard.SetOpen(false);
            Tap("sun");
            Tap("backspace");
            Tap("submit");
            Assert.Empty(keyboard.Input);
            Assert.Equal(GenericKeyboard.KeyboardStatus.Closed, keyboard.Status);

            // Tutorial taps go through even though the keyboard is closed.
            keyboard.TutorialTapKey(3);
            keyboard.TutorialTapKey(4);
            Assert.Equal("tree", Entered(keyboard));
        }

        [Fact]
        public void ALetterKeyHandsItsKeyToTheCallersAction()
        {
            Run("LetterKeyboard", "letter-keyboard.txt");

            Assert.Equal("CAB", GameObject.Find("entered").GetComponent<Text>().text);
            // The text shows CAB while the keyboard's own input is empty.
            Assert.Empty(UnityEngine.Object.FindObjectOfType<LetterKeyboard>().Input);
        }
    }
}
