/*
 * Lazily evaluated value: the initializer runs on the first read of Value, and the result is kept
 * until Reset. A subclass that overrides CacheEnabled to false makes every read run the
 * initializer again.
 */
using System;

namespace QUADATO.Harness.ProjectCore.Tools
{
    public class CachedValue<T>
    {
        private bool _cached;
        private T _value;

        private readonly Func<T> _initializer;

        public virtual bool CacheEnabled { get { return true; } }

        public T Value
        {
            get
            {
                if (_cached)
                {
                    return _value;
                }

                if (!this.CacheEnabled)
                {
                    return _initializer();
                }
                else
                {
                    _value = _initializer();
                    // The flag marks the cache, not the value, so a null or default result is also
                    // kept.
                    _cached = true;
                    return _value;
                }
            }
        }

        public CachedValue(Func<T> initializer)
        {
            _initializer = initializer;
        }

        public void Reset()
        {
            _value = default(T);
            _cached = false;
        }
    }
}
