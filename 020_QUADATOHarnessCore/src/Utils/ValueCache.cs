using System.Collections.Generic;

namespace QUADATO.Harness.Core.Utils
{
    /// <summary>
    /// Object value buffering by key. Keys are <see cref="string"/>
    /// </summary>
    public class ValueCache
    {
        /// <summary>
        /// Cached library entity reference
        /// </summary>
        public const string LibEntity = "libEnt";

        /// <summary>
        /// Cached harness library entities reference
        /// </summary>
        public const string SubLibEntity = "libEntSub";

        /// <summary>
        /// General cache key for free wire raw length store
        /// </summary>
        public const string RawLength = "RawLen";

        /// <summary>
        /// Trimmed length value.
        /// <br> For wire: <see cref="RawLength"/>-<see cref="Wire.SystemParameters.WireProcessingTotalLength"/></br>
        /// <br> For local wire: Distance between ending points</br>
        /// <br> For group: Wire length if it is inner wire group. 0 length if device or group instance</br>
        /// </summary>
        public const string Length = "Length";

        /// <summary>
        /// Value is true if wire is free wire
        /// </summary>
        public const string IsFreeWire = "freew";

        /// <summary>
        /// Inner from raw length point - free point end of the free wire
        /// </summary>
        public const string InnerPoint1 = "innerPt1";

        /// <summary>
        /// Inner to raw length point - free point end of the free wire
        /// </summary>
        public const string InnerPoint2 = "innerPt2";

        /// <summary>
        /// Outer from raw length point - point that was at Free wire ending  <br>Not a free point!</br>
        /// </summary>
        public const string OuterPoint1 = "outerPt1";

        /// <summary>
        /// Outer to raw length point - point that was at Free wire ending  <br>Not a free point!</br>
        /// </summary>
        public const string OuterPoint2 = "outerPt2";

        /// <summary>
        /// First and second ending related schematic pins of the wire
        /// </summary>
        public const string EndingPins = "endPins";

        /// <summary>
        /// Object data storage
        /// </summary>
        private Dictionary<object, Dictionary<string, object>> _storage;

        /// <summary>
        /// Ctor
        /// </summary>
        public ValueCache()
        {
            // Owners are compared with their own Equals and GetHashCode, so two owners that
            // compare equal share one slot.
            _storage = new Dictionary<object, Dictionary<string, object>>();
            AllowCleaning = true;
        }

        /// <summary>
        /// If True - cleaning up function <see cref="ClearCache"/> is allowed. Default =True
        /// </summary>
        public bool AllowCleaning
        {
            get;
            set;
        }

        /// <summary>
        /// Sets <paramref name="value"/> by <paramref name="owner"/> and <paramref name="key"/>
        /// </summary>
        /// <param name="owner">Owner object</param>
        /// <param name="key">Value key</param>
        /// <param name="value">Value to cahe. If <c>null</c> - removes property from buffer</param>
        public void SetValue(object owner, string key, object value)
        {
            // An owner's inner dictionary is created on first write and stays until
            // RemoveOwnersData or ClearCache, even if every value later becomes null.
            if (!_storage.ContainsKey(owner))
            {
                _storage.Add(owner, new Dictionary<string, object>());
            }   

            // A null value is stored under the key rather than removed; GetValue then returns null
            // the same as for a missing key.
            if (_storage[owner].ContainsKey(key))
            {
                _storage[owner][key] = value;
            }
            else
            {
                _storage[owner].Add(key, value);
            }
        }

        /// <summary>
        /// Gets stored object by <paramref name="owner"/> and <paramref name="key"/>
        /// </summary>
        /// <param name="owner">Owner object</param>
        /// <param name="key">Value key</param>
        /// <returns></returns>
        public object GetValue(object owner, string key)
        {
            // Both lookups are needed because an owner can be present without the key; a missing
            // owner or key yields null instead of throwing.
            if (_storage.ContainsKey(owner) && _storage[owner].ContainsKey(key))
            {
                return _storage[owner][key];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Gets value type of T
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="owner"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public T GetValueAs<T>(object owner, string key)
        {
            // A stored value of another type gives default(T), so for value types a wrong type and
            // a stored 0 or false look the same.
            this.TryGetValueAs(owner, key, out T result);
            return result;
        }

        /// <summary>
        /// Tries to get value type of T
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="owner"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool TryGetValueAs<T>(object owner, string key, out T value)
        {
            object result = this.GetValue(owner, key);
            // The is-test fails for null, so a null stored under the key reports false even when T
            // is a reference or nullable type.
            if (result is T)
            {
                value = (T)result;
                return true;
            }
            else
            {
                value = default(T);
                return false;
            }
        }

        /// <summary>
        /// Clears cache
        /// </summary>
        public void ClearCache()
        {
            // With AllowCleaning false this call does nothing, but RemoveOwnersData still removes
            // single owners.
            if (!AllowCleaning)
                return;

            _storage.Clear();
        }

        /// <summary>
        /// Removes data stored by <paramref name="owner"/>
        /// </summary>
        /// <param name="owner">Value owner</param>
        public void RemoveOwnersData(object owner)
        {
            // Removing an owner that was never stored does nothing.
            if (_storage.ContainsKey(owner))
                _storage.Remove(owner);
        }


    }
}
