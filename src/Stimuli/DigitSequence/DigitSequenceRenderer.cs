/*
 * Builds a spoken digit sequence for each buffer request. Digits come from an auto-refilling bag
 * of eight digits, drawn without repeats until the bag empties or with the bag reset after each
 * draw. The list is kept for GetSequence and VerifyTarget. Clips in digitLanguage come from
 * DigitSequenceLibrary and are joined with mono silences between them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BGC.Audio;
using System;
using BGC.DataStructures.Generic;
using BGC.Extensions;
using BGC.Audio.Filters;
using BGC.Audio.Synthesis;

namespace Stimuli.DigitSequence
{
    public class DigitSequenceRenderer : SoundBase
    {
        /// <summary>
        /// Holds the digits of the latest buffer; GetSequence returns this same list, which the
        /// next BuildBuffer clears.
        /// </summary>
        private readonly List<int> sequence = new List<int>();

        private readonly DepletableBag<int> randomBag;
        
        /// <summary>
        /// MAX is neither English nor Spanish, and the library logs an error and uses English for
        /// it.
        /// </summary>
        public AVDAT.AVDATLanguage digitLanguage = AVDAT.AVDATLanguage.MAX;
        
        /// <summary>
        /// -1 until the first BuildBuffer.
        /// </summary>
        private int sequenceLength = -1;

        public DigitSequenceRenderer(DigitSequenceStimulus stimulus) : base(stimulus)
        {
            // The bag holds 1 to 6, 8 and 9, and AutoRefill lets draws continue once it is empty.
            randomBag = new DepletableBag<int>(Randomizer);
            randomBag.Add(1);
            randomBag.Add(2);
            randomBag.Add(3);
            randomBag.Add(4);
            randomBag.Add(5);
            randomBag.Add(6);
            randomBag.Add(8);
            randomBag.Add(9);
            
            randomBag.AutoRefill = true;
        }

        private DigitSequenceStimulus Stimulus => stimBase as DigitSequenceStimulus;

        public IEnumerable<int> GetSequence()
        {
            return sequence;
        }

        public int GetSequenceLength()
        {
            return sequenceLength;
        }

        public bool VerifyTarget(IEnumerable<int> sequence)
        {
            return this.sequence.SequenceEqual(sequence);
        }

        protected override IBGCStream BuildBuffer(bool target, int index)
        {
            sequence.Clear();
            // Reset so every sequence starts from a full bag.
            randomBag.Reset();

            sequenceLength = Stimulus.DigitCount.GetDigitCount();

            if (Stimulus.MinimizeDuplication)
            {
                for (int i = 0; i < sequenceLength; i++)
                {
                    sequence.Add(randomBag.PopNext());
                }
                
                if (sequenceLength > randomBag.Count)
                {
                    sequence.Shuffle(Randomizer);
                }
            }
            else
            {
                for (int i = 0; i < sequenceLength; i++)
                {
                    sequence.Add(randomBag.PopNext());
                    // Resetting after each draw returns the digit to the bag, so repeats such as
                    // 3, 3, 8 can occur.
                    randomBag.Reset();
                }
            }

            var streamConcatenator = new StreamConcatenator();
            for (int i = 0; i < sequence.Count; i++)
            {
                streamConcatenator.AddStream(DigitSequenceLibrary.Instance.GetDigitClip(sequence[i], digitLanguage));
                // Silence goes only between digits, so three digits get two gaps.
                if (i < sequence.Count - 1)
                {
                    // Interval in seconds times sampling rate: 0.5 s at 44100 Hz gives 22050
                    // samples, and a result of zero adds no gap.
                    int samples = (int)Math.Round(Stimulus.SamplingRate * Stimulus.InterDigitInterval.GetDuration());
                    if (samples > 0)
                    {
                        streamConcatenator.AddStream(new SilenceStream(1, samples));
                    }
                }
            }

            return streamConcatenator;
        }
    }
}
