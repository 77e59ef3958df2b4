namespace _Tasks._EFMat.Shared.GTP
{
    public static class GtpHelper
    {
        /// <summary>
        /// The task pattern's interface object as the concrete type its task knows it to be, or
        /// null when it is none.
        /// </summary>
        public static T CastToConcreteType<T>(this object value) where T : class
        {
            return value as T;
        }
    }
}
