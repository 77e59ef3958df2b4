/*
 * Checks the item selectors and the max-time constraint. Take gives each selector three items,
 * initializes it and draws count indices. The constraint test uses PlayerLoop time to check CanEnd
 * and MustEnd and to carry the clock across serialized state.
 */
using System.Linq;
using Algorithm.AlgorithmTimeConstraints;
using Algorithm.ItemSelector;
using LightJson;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class ItemSelectorTests
    {
        private static int[] Take(ItemSelectorBase selector, int count)
        {
            selector.SetNaturalCount(3);
            selector.Initialize();
            return Enumerable.Range(0, count).Select(_ => selector.GetNextItem()).ToArray();
        }

        [Fact]
        public void OrderedSelectorsGoOnInTheirOrderPastOneRun()
        {
            Assert.Equal(new[] { 0, 1, 2, 0 }, Take(new InOrderItemSelector(), 4));
            Assert.Equal(new[] { 2, 1, 0, 2 }, Take(new ReverseOrderItemSelector(), 4));
            // Ping-pong turns at each end without repeating it: 0, 1, 2, 1, 0, 1, 2.
            Assert.Equal(new[] { 0, 1, 2, 1, 0, 1, 2 }, Take(new PingPongItemSelector(), 7));
        }

        [Fact]
        public void RandomSelectorsDrawAmongTheItemsAndWithoutReplacementGiveEachOnceARun()
        {
            Assert.All(Take(new RandomWithReplacementItemSelector(), 30), item => Assert.InRange(item, 0, 2));
            int[] items = Take(new RandomWithoutReplacementItemSelector(), 6);
            // Each run of three, once sorted, must be exactly 0, 1, 2.
            Assert.Equal(new[] { 0, 1, 2 }, items.Take(3).OrderBy(i => i));
            Assert.Equal(new[] { 0, 1, 2 }, items.Skip(3).OrderBy(i => i));
        }

        [Fact]
        public void MaxTimeConstraintMustEndOnceItsTimeIsSpentAndKeepsItsClockWhenRestored()
        {
            PlayerLoop.Reset();
            var constraint = new AlgorithmMaxTimeConstraint();
            constraint.Deserialize(JsonValue.Parse(@"{""MaxTime"": 1}").AsJsonObject);
            constraint.Initialize();
            PlayerLoop.RunFor(0.5f);
            Assert.True(constraint.CanEnd);
            Assert.False(constraint.MustEnd);

            // The restored constraint gets MaxTime directly. Its clock comes from the saved state,
            // so 0.5 s plus 0.6 s is 1.1 s, past the limit of 1.
            var restored = new AlgorithmMaxTimeConstraint { MaxTime = 1 };
            restored.DeserializeState(constraint.SerializeState());
            PlayerLoop.RunFor(0.6f);
            Assert.True(restored.MustEnd);
        }
    }
}
