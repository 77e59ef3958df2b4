/*
 * Shallow-copies any object by calling the protected Object.MemberwiseClone through a delegate
 * that is built once per type.
 */
using System;

namespace CoreTP
{
    public static class CoreTPCloneUtil<T>
    {
        private static readonly Func<T, object> clone;

        /// <summary>
        /// The delegate takes the instance as its argument. MemberwiseClone copies the runtime
        /// type, so a derived object typed as a base T stays derived, and its reference fields stay
        /// shared.
        /// </summary>
        static CoreTPCloneUtil()
        {
            clone = (Func<T, object>)System.Delegate.CreateDelegate(
                typeof(Func<T, object>),
                typeof(T)
                .GetMethod(
                    "MemberwiseClone",
                    System.Reflection.BindingFlags.NonPublic |
                    System.Reflection.BindingFlags.Instance
                ));
        }

        public static T CtpShallowClone(T obj)
        {
            return (T)clone(obj);
        }
    }

    public static class CoreTPCloneUtil
    {
        public static T CtpShallowClone<T>(this T obj)
        {
            return CoreTPCloneUtil<T>.CtpShallowClone(obj);
        }
    }
}
