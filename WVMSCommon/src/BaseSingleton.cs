using System;

namespace WVMSCommon
{
    /// <summary>
    /// One instance per T, created on first use of I; the creation is thread-safe.
    /// </summary>
    public abstract class BaseSingleton<T> where T : class, new()
    {
        private static readonly Lazy<T> _instance = new Lazy<T>(() => new T());

        public static T I
        {
            get { return _instance.Value; }
        }
    }
}
