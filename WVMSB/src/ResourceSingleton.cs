/*
 * Gives each subclass T a lazily created shared instance: the first read of Instance builds T
 * through its parameterless constructor, and later reads return that same object.
 */
using System;
using System.Runtime.CompilerServices;
using WVMSCommon;

namespace WVMSB
{
    public abstract class ResourceSingleton<T> where T : class, new()
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                    instance = new T();
                return instance;
            }
        }

        protected ResourceSingleton()
        {
        }
    }

}
