/*
 * Checks that CoreTPCloneUtil.CtpShallowClone, given a DerivedConfig typed as BaseConfig, returns
 * a DerivedConfig with the field values copied. The list field ends up as the same instance in
 * both objects.
 */
using System.Collections.Generic;
using CoreTP;
using Xunit;

namespace Tests
{
    public class CoreTPCloneUtilTests
    {
        private class BaseConfig
        {
            public bool taskOnly;
            public List<string> keys = new List<string>();
        }

        private class DerivedConfig : BaseConfig
        {
            public int fixedTrials;
        }

        [Fact]
        public void ShallowCloneKeepsTheRuntimeTypeAndSharesReferences()
        {
            BaseConfig original = new DerivedConfig { taskOnly = true, fixedTrials = 12 };

            BaseConfig clone = CoreTPCloneUtil.CtpShallowClone(original);
            // Changing the clone's flag shows the two objects are separate, since the original
            // must still read true.
            clone.taskOnly = false;

            DerivedConfig derived = Assert.IsType<DerivedConfig>(clone);
            Assert.Equal(12, derived.fixedTrials);
            Assert.True(original.taskOnly);
            Assert.Same(original.keys, clone.keys);
        }
    }
}
