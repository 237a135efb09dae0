/*
 * Keeps a static registry for each derived type T that maps string IDs to live instances, so other
 * objects can store an ID and resolve it with FindInstance. The constructor gives each instance a
 * fresh GUID and adds it unless registration is blocked. ChangeID, RenumberItem and SwapIDs re-key
 * entries, and Dispose removes them. The serialization hooks toggle the blocking flags, and
 * AfterDeserialize registers the loaded ID. UseAlternativeHash can swap in a second dictionary, so
 * a batch of objects registers apart from the normal registry.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using QUADATO.Harness.Common;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Common.Exceptions;
using QUADATO.Harness.Core;
using System.Collections;
using QUADATO.Harness.Common.Reflection;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Common.Persistence;

using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.ProjectCore
{
    [System.Serializable]

    public abstract class SelfControler<T> : IFlexSerializable, ICustomSerializable, IIDentifiable, IRenumberable, IDisposable, IPropertyGridQuery
        where T : SelfControler<T>
    {
        /// <summary>
        /// With true, the alternative dictionary becomes the active registry. With false, the real
        /// registry comes back and the alternative is replaced by an empty one. An object
        /// registered while the switch was on is therefore no longer found by FindInstance once it
        /// is switched off.
        /// </summary>
        public static void UseAlternativeHash(bool use)
        {
            if (use)
                UseAlternativeHash(__altHash);
            else
            {
                UseAlternativeHash(null);
                __altHash = new Dictionary<string, T>();
            }
        }
        /// <summary>
        /// The active registry is saved into __realHash only when nothing has been saved yet, so
        /// repeated switches keep the original. Passing null restores the saved registry, or starts
        /// an empty one if none was saved.
        /// </summary>
        public static void UseAlternativeHash(Dictionary<string, T> altHash)
        {
            if (altHash != null)
            {
                if (__realHash == null)
                    __realHash = __xHash;
                __xHash = altHash;
            }
            else
            {
                if (__realHash == null)
                    __realHash = new Dictionary<string, T>();
                __xHash = __realHash;
            }
        }
        /// <summary>
        /// Empties the active and alternative registries and forgets the saved real one, so the
        /// next switch saves afresh.
        /// </summary>
        private static void ClearHashes()
        {
            __xHash.Clear();
            __realHash = null;
            __altHash.Clear();
        }
        /// <summary>
        /// Each closed generic type has its own static registries, so this needs one call per type.
        /// It clears only the eight types listed; any other T keeps its entries.
        /// </summary>
        public static void ClearAllHashes()
        {
            SelfControler<FlexProject>.ClearHashes();
            SelfControler<FlexVariant>.ClearHashes();
            SelfControler<FlexRevision>.ClearHashes();
            SelfControler<FlexAttachedDoc>.ClearHashes();
            SelfControler<FlexBaseOrganizer>.ClearHashes();
            SelfControler<FlexReport>.ClearHashes();
            SelfControler<BaseOccurrence>.ClearHashes();
            SelfControler<BaseReportEntry>.ClearHashes();
        }
        /// <summary>
        /// The registry that FindInstance, Register and the constructor use. Being static in a
        /// generic class, it is separate for each T, so projects and reports never share keys.
        /// </summary>
        [NonSerialized]
        private static Dictionary<string, T> __xHash = new Dictionary<string, T>();
        /// <summary>
        /// Holds the normal registry while the alternative one is active; it stays null until the
        /// first switch.
        /// </summary>
        private static Dictionary<string, T> __realHash = null;
        private static Dictionary<string, T> __altHash = new Dictionary<string, T>(); // hack pro hromadny import/export
        /// <summary>
        /// While this is true, the constructor neither assigns an ID nor registers, so _ID stays
        /// null until something else sets it.
        /// </summary>
        [NonSerialized]
        private static bool blockRegistration = false;
        public static bool BlockRegistration { get { return blockRegistration; } set { blockRegistration = value; } }
        /// <summary>
        /// Hands the new value to UsingSetter along with a getter and setter for BlockRegistration,
        /// for use in a using block.
        /// </summary>
        public static UsingSetter<bool> BlockRegistration_Using(bool val = true)
        {
            return UsingSetter<bool>.Set(
                val
                , () => { return SelfControler<T>.BlockRegistration; }
                , (b) => { SelfControler<T>.BlockRegistration = b; });
        }
        /// <summary>
        /// The setter writes both flags, but the getter reads only BlockRegistration.
        /// </summary>
        public static UsingSetter<bool> BlockRegistrationBoth_Using(bool val)
        {
            return UsingSetter<bool>.Set(
                val
                , () => { return SelfControler<T>.BlockRegistration; }
                , (b) => { SelfControler<T>.BlockRegistration = b; SelfControler<T>.BlockRegistration_AfterDeserialize = b; });
        }
        /// <summary>
        /// When true, AfterDeserialize returns at once and the loaded object is not registered.
        /// </summary>
        [NonSerialized]
        private static bool blockRegistration_AfterDeserialize = false;
        public static bool BlockRegistration_AfterDeserialize { get { return blockRegistration_AfterDeserialize; } set { blockRegistration_AfterDeserialize = value; } }
        public static UsingSetter<bool> BlockRegistration_AfterDeserialize_Using(bool val)
        {
            return UsingSetter<bool>.Set(
                val
                , () => { return SelfControler<T>.BlockRegistration_AfterDeserialize; }
                , (b) => { SelfControler<T>.BlockRegistration_AfterDeserialize = b; });
        }

        /// <summary>
        /// The setter logs the change and assigns _ID but does not touch the registry. Use ChangeID
        /// to re-key a registered object.
        /// </summary>
        [Editable(Name = "pgnID", Category = "DEBUG", ReadOnly = true)]
        public string         ID
        {
            get { return _ID; }
            set { this.LogIDChanged(value); _ID = value; }
        }
        /// <summary>
        /// Serialized as sysid; in this class it appears only in log messages.
        /// </summary>
        [Serialized("sysid")]
        private string _sysID;
        [Serialized("uid")]
        protected string _ID;

        /// <summary>
        /// Registering the same instance under its own key again does nothing. If another instance
        /// already holds the key, Add throws. That exception is swallowed unless a debugger is
        /// attached, so the first instance stays registered.
        /// </summary>
        protected static void Register(string newUID, T instance)
        {
            try
            {
                if (__xHash.ContainsKey(newUID) && __xHash[newUID] == instance)
                {
                    return;
                }
                __xHash.Add(newUID, instance);
                Log.WriteSuperVerbose("Registered [" + instance.GetType().Name + "], ID = " + instance.ID + ": " + instance.ToString() + " " + instance._sysID);
            }
            catch (Exception)
            {
                if (Debugger.IsAttached) throw;
            }
        }

        /// <summary>
        /// Removes whatever entry is stored under ID. A null or unknown ID only logs a warning.
        /// </summary>
        protected static void Unregister(string ID, T instance)
        {
            if (ID != null && __xHash.Remove(ID))
            {
                IIDentifiable aio = instance;
                if (aio != null)
                    Log.WriteSuperVerbose("UnRegistered [" + instance.GetType().Name + "], ID = " + instance.ID + ": " + instance.ToString() + " " + instance._sysID);
            }
            else
            {
                Log.Warn("Trying deregister not registered [" + instance.GetType().Name + "], ID = " + instance.ID + "( " + instance.ToString() + " )");
            }
        }

        /// <summary>
        /// Checks only that the key is present, not which instance it maps to; a null ID gives
        /// false.
        /// </summary>
        protected static bool IsRegistered(String ID)
        {
            if(ID == null)
            {
                return false;
            }
            return __xHash.ContainsKey(ID);
        }

        protected static string GenerateID()
        {
            return GuidUtils.GenerateGUID();
        }

        /// <summary>
        /// A null or unknown ID gives null, not an exception. Only the active registry is searched,
        /// so while the alternative is active, objects in the real registry are not found.
        /// </summary>
        public static T FindInstance(string objID)
        {
            T inst;
            if (objID == null || !__xHash.TryGetValue(objID, out inst))
                return null;
            return inst;
        }
        /// <summary>
        /// Returns true at the first ID that resolves; an empty sequence gives false.
        /// </summary>
        public static bool FindInstancesOneAtLeast(IEnumerable<string> ids)
        {
            foreach (var id in ids)
            {
                if (FindInstance(id) != null)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns a copied list, so callers may register or remove entries while they walk it.
        /// </summary>
        public static List<T> GetHashContent() {
            var erg = new List<T>();
            foreach (T obj in __xHash.Values) {
                erg.Add(obj);
            }
            return erg;
        }
        /// <summary>
        /// A fresh GUID cannot collide, so the constructor adds it directly instead of going
        /// through Register.
        /// </summary>
        public SelfControler()
        {
            if (blockRegistration == false)
            {
                _ID = GenerateID();
                __xHash.Add(this._ID, this as T);
            }
        }
        /// <summary>
        /// The entry is removed only if the key still maps to this very instance, so an object that
        /// now owns the same ID after SwapIDs or ChangeID keeps it.
        /// </summary>
        ~SelfControler()
        {
            if (_ID != null && __xHash.ContainsKey(_ID) && this.Equals(__xHash[_ID])) __xHash.Remove(_ID);
        }

        protected void Unregister()
        {
            Unregister(this._ID, this as T);
        }

        /// <summary>
        /// Gives the object a new GUID, moves its registry entry through ChangeID, and returns the
        /// new ID.
        /// </summary>
        public virtual string RenumberItem() {
            string newID = GenerateID();
            this.ChangeID(newID);
            return newID;
        }

        /// <summary>
        /// Assigns a new ID without touching the registry. If the object was registered, its old
        /// key still maps to it, and FindInstance(newID) gives null.
        /// </summary>
        public string RenumberItemIgnoreRegistration()
        {
            return _ID = GenerateID();
        }

        /// <summary>
        /// The old key is dropped whichever instance it held, then newID goes through Register. If
        /// newID already belongs to another object, the failed Add leaves this object with no
        /// registry entry at all.
        /// </summary>
        public virtual void ChangeID(string newID)
        {
                if (this._ID != null && __xHash.ContainsKey(this._ID))
                {
                    T obj = __xHash[this._ID];
                    __xHash.Remove(this._ID);
                }

                this._ID = newID;
                Register(newID, this as T);
        }

        /// <summary>
        /// Nothing happens unless both IDs are registered. For example, this object "A" and the
        /// other "B" end up as this "B" and the other "A", and the registry maps each key to its
        /// new owner.
        /// </summary>
        public void SwapIDs(String registeredID)
        {
            if (!(__xHash.ContainsKey(this.ID) && __xHash.ContainsKey(registeredID)))
                return;
            __xHash.Remove(this.ID);
            T block = __xHash[registeredID];
            __xHash.Remove(registeredID);
            block._ID = this.ID;
            this._ID = registeredID;
            // Both keys were removed first, so these two Adds cannot collide with the old entries.
            __xHash.Add(this.ID, this as T);
            __xHash.Add(block.ID, block);
        }

        public virtual void BeforeDeserialize()
        {
        }

        /// <summary>
        /// Decrements the shared depth. Only the call that brings it to zero restores the flag
        /// saved by the outermost BeforeSerialize; calls made at depth zero change nothing.
        /// </summary>
        public virtual void AfterSerialize()
        {
            if (serializeDepth > 0 && --serializeDepth == 0)
                SelfControler<T>.BlockRegistration = blockRegistrationBeforeSerialize;
        }

        /// <summary>
        /// Shared by every instance of T. For example, Before, Before, After, After restores the
        /// flag only at the second After.
        /// </summary>
        private static int serializeDepth = 0;
        private static bool blockRegistrationBeforeSerialize = false;

        /// <summary>
        /// Turns registration off for constructions of T while serializing; the matching
        /// AfterSerialize restores the previous value.
        /// </summary>
        public virtual void BeforeSerialize()
        {
            // Only the outermost call saves the flag; an inner call would save the forced true and
            // later restore that.
            if (serializeDepth++ == 0)
                blockRegistrationBeforeSerialize = SelfControler<T>.BlockRegistration;
            SelfControler<T>.BlockRegistration = true;
        }

        /// <summary>
        /// When RedPillMod is active, the code asserts that no other instance already holds this
        /// ID. Register then adds the entry, or does nothing if this instance already holds it.
        /// </summary>
        public virtual void AfterDeserialize()
        {
            if (BlockRegistration_AfterDeserialize)
                return;
            if (RedPillMod.IsActive)
            {
                T existingT;
                __xHash.TryGetValue(_ID, out existingT);
                RedPillMod.Assert(
                  existingT == null || existingT == this
                 , "sam.roe", "Another occurrence seems to be registered using ID {0}".FormatMe(_ID));
            }
            Register( _ID, this as T );
        }

        /// <summary>
        /// By default every field is serialized; overrides return false to leave a field out.
        /// </summary>
        public virtual bool ShouldSerialize(String fieldName)
        {
            return true;
        }

        /// <summary>
        /// Unregisters only when the ID is present, so disposing twice does not log the warning
        /// from Unregister.
        /// </summary>
        public virtual void Dispose()
        {
            if (IsRegistered(this.ID))
                this.Unregister();
        }

        #region IPropertyGridQuery Members
        /// <summary>
        /// "ID" is shown only when RedPillMod is active, and names starting with "DBG_" are hidden
        /// otherwise. For example, "DBG_Count" is hidden when it is inactive, and every other name
        /// is shown.
        /// </summary>
        public virtual bool ShowProperty(string name)
        {
            if (name == "ID")
                return RedPillMod.IsActive;
            if (name.StartsWith("DBG_") && !RedPillMod.IsActive)
                return false;
            return true;
        }

        public virtual bool ShowPropertiesCategory(string name)
        {
            return true;
        }

        public virtual QUADATO.Harness.Core.Attributes.EditableAttribute AlterAttribute(QUADATO.Harness.Core.Attributes.EditableAttribute originalValue, string name)
        {
            return originalValue;
        }
        #endregion


    }
}
