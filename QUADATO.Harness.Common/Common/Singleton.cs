using System;
using System.Reflection;

namespace QUADATO.Harness.Common
{
    /// <summary>
    /// One lazily created instance per type. Derived classes (LRS, EventProvider, ...) are reached
    /// both as Singleton&lt;X&gt;.Instance and X.Instance. A non-public parameterless constructor is used too.
    /// </summary>
    public class Singleton<T> where T : class
    {
        private static T _instance;
        private static readonly object _lock = new object();

        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_lock)
                    {
                        if (_instance == null)
                        {
                            _instance = (T)Activator.CreateInstance(typeof(T), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[0], null);
                        }
                    }
                }
                return _instance;
            }
        }

        public static bool HasInstance
        {
            get { return _instance != null; }
        }

        /// <summary>
        /// Replaces the instance, e.g. with settings loaded from a file.
        /// </summary>
        public static void SetInstance(T instance)
        {
            lock (_lock)
            {
                _instance = instance;
            }
        }
    }
}
