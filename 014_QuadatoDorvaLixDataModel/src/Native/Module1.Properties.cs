// The native functions of the data model that the managed API calls, as this assembly sees them: each forwards to
// the native-core stand-in (NativeDataModel), casting the native types this assembly declares.
namespace Quadato.DorvaLix.DataModel
{
    internal static unsafe partial class Module1
    {
        /// <summary>
        /// Requests nSize bytes from the native allocator and returns the raw block; release it
        /// through one of the delete overloads below.
        /// </summary>
        internal static void* @new(ulong nSize) => NativeDataModel.Allocate(nSize);

        /// <summary>
        /// The size argument is accepted but never passed on. This overload frees exactly as the
        /// one-argument form does, so nSize has no effect on the release.
        /// </summary>
        internal static void delete(void* p, ulong nSize) => NativeDataModel.Free(p);

        internal static void delete(void* p) => NativeDataModel.Free(p);

        /// <summary>Constructs an empty property value.</summary>
        internal static EPropertyValue* ruo(EPropertyValue* p) => (EPropertyValue*)NativeDataModel.ConstructPropertyValue(p);

        /// <summary>
        /// Releases the native property value. The pointer must not be used afterwards.
        /// </summary>
        internal static void DestroyPropertyValue(EPropertyValue* p) => NativeDataModel.DestroyPropertyValue(p);

        /// <summary>
        /// The value is passed as a boxed object, and the native side stores it under the given
        /// index of the property value.
        /// </summary>
        internal static void SetPropertyValueEntry(EPropertyValue* p, int index, object value) => NativeDataModel.SetPropertyValueEntry(p, index, value);

        /// <summary>
        /// Returns the entry as a boxed object. Callers must cast it to the type they expect.
        /// </summary>
        internal static object GetPropertyValueEntry(EPropertyValue* p, int index) => NativeDataModel.GetPropertyValueEntry(p, index);

        internal static int GetPropertyValueCount(EPropertyValue* p) => NativeDataModel.GetPropertyValueCount(p);

        internal static int GetPropertyValueHighestIndex(EPropertyValue* p) => NativeDataModel.GetPropertyValueHighestIndex(p);

        /// <summary>
        /// Copies one entry between two property values, which may be the same value with different
        /// indexes, without touching the other entries.
        /// </summary>
        internal static void CopyPropertyValueEntry(EPropertyValue* from, int fromIndex, EPropertyValue* to, int toIndex) => NativeDataModel.CopyPropertyValueEntry(from, fromIndex, to, toIndex);

        /// <summary>
        /// The bAll flag is passed through unchanged; its effect is decided on the native side.
        /// </summary>
        internal static void CopyPropertyValue(EPropertyValue* from, EPropertyValue* to, bool bAll) => NativeDataModel.CopyPropertyValue(from, to, bAll);

        internal static EPropDescr* NewPropDescr(ushort id) => NativeDataModel.NewPropDescr(id);

        internal static void DeletePropDescr(EPropDescr* p) => NativeDataModel.DeletePropDescr(p);

        internal static ushort GetPropDescrId(EPropDescr* p) => NativeDataModel.GetPropDescrId(p);

        internal static EPropertyList* NewPropertyList() => NativeDataModel.NewPropertyList();

        /// <summary>
        /// Stores the given property value in the list under the pair of property id and index.
        /// </summary>
        internal static void SetPropertyValue(EPropertyList* list, ushort id, int index, EPropertyValue* value) => NativeDataModel.SetPropertyValue(list, id, index, value);

        /// <summary>
        /// Returns nothing. The result is written into the EPropertyValue the caller supplies, so
        /// the caller must construct that value first and destroy it afterwards.
        /// </summary>
        internal static void GetPropertyValue(EPropertyList* list, ushort id, int index, EPropertyValue* value) => NativeDataModel.GetPropertyValue(list, id, index, value);

        internal static bool HasPropertyValue(EPropertyList* list, ushort id) => NativeDataModel.HasPropertyValue(list, id);

        /// <summary>
        /// The bOverwrite flag is forwarded unchanged and decides, on the native side, how entries
        /// already in the target list are treated.
        /// </summary>
        internal static void CopyPropertyList(EPropertyList* from, EPropertyList* to, bool bOverwrite) => NativeDataModel.CopyPropertyList(from, to, bOverwrite);

        /// <summary>
        /// The native result is cast to BaseHandle*. Handles obtained this way are released with
        /// DeleteHandle, which is the pattern GetChildren follows.
        /// </summary>
        internal static BaseHandle* CopyHandle(BaseHandle* handle) => (BaseHandle*)NativeDataModel.CopyHandle(handle);

        internal static void DeleteHandle(BaseHandle* handle) => NativeDataModel.DeleteHandle(handle);

        internal static EPropertyList* GetObjectPropertyList(BaseHandle* handle) => NativeDataModel.GetObjectPropertyList(handle);
    }

    /// <summary>The native module's property-list functions.</summary>
    internal static unsafe partial class NativeModule
    {
        /// <summary>
        /// This function sits in NativeModule rather than Module1, so callers release a property
        /// list through that class while creating it through Module1.NewPropertyList.
        /// </summary>
        internal static void DeletePropertyList(EPropertyList* p) => NativeDataModel.DeletePropertyList(p);
    }
}

namespace Quadato.DorvaLix.DataModel
{
    internal static unsafe partial class Module1
    {
        /// <summary>
        /// The comparison is done natively on the two handles rather than by comparing the pointer
        /// addresses here, so two different handle pointers can still be reported as the same
        /// object.
        /// </summary>
        internal static bool SameObject(BaseHandle* left, BaseHandle* right) => NativeDataModel.SameObject(left, right);

        internal static void LockObject(BaseHandle* handle) => NativeDataModel.LockObject(handle);
    }
}

namespace Quadato.DorvaLix.DataModel
{
    internal static unsafe partial class Module1
    {
        internal static T GetAttribute<T>(BaseHandle* handle, string strName, T defaultValue)
        {
            // The native call may return null or a value of another type.
            object value = NativeDataModel.GetAttribute(handle, strName);
            // A null or a value of another type gives defaultValue. For example, a stored boxed
            // int read with T = long yields defaultValue, because a boxed int is not a long.
            return value is T ? (T)value : defaultValue;
        }

        /// <summary>
        /// The value is forwarded as a boxed object without any check of its type.
        /// </summary>
        internal static void SetAttribute(BaseHandle* handle, string strName, object value) => NativeDataModel.SetAttribute(handle, strName, value);
    }
}

namespace Quadato.DorvaLix.DataModel
{
    internal static unsafe partial class Module1
    {
        /// <summary>
        /// Narrows the native result to ProjectHandle*.
        /// </summary>
        internal static ProjectHandle* GetProjectHandle(BaseHandle* handle) => (ProjectHandle*)NativeDataModel.GetProjectHandle(handle);

        internal static BaseHandle* GetParentHandle(BaseHandle* handle) => (BaseHandle*)NativeDataModel.GetParentHandle(handle);
    }
}

namespace Quadato.DorvaLix.DataModel
{
    internal static unsafe partial class Module1
    {
        /// <summary>The objects the object holds (of the type; 0 for any), as their managed classes.</summary>
        internal static T[] GetChildren<T>(BaseHandle* handle, uint nTypeId) where T : StorableObject
        {
            // Collects matching children in the order the native handle enumeration yields them.
            System.Collections.Generic.List<T> result = new System.Collections.Generic.List<T>();
            foreach (System.IntPtr hChild in NativeDataModel.GetChildHandles(handle, nTypeId))
            {
                try
                {
                    // Children whose managed class is not T make the as-cast yield null, and they
                    // are dropped silently instead of throwing.
                    T child = InternalObjectFactory.CreateStorableObject((BaseHandle*)hChild.ToPointer()) as T;
                    if (child != null)
                    {
                        result.Add(child);
                    }
                }
                finally
                {
                    // Deleting in finally releases each child handle even when the factory throws
                    // or the child is skipped, so no handle from a completed iteration is left
                    // open.
                    NativeDataModel.DeleteHandle(hChild.ToPointer());
                }
            }
            // When no child matches, the result is an empty array, not null.
            return result.ToArray();
        }
    }
}

namespace Quadato.DorvaLix.DataModel
{
    /// <summary>The native handle functions every data-model class uses.</summary>
    internal static unsafe class HandleFunctions
    {
        /// <summary>Throws when the handle points at no object.</summary>
        internal static void HandleFunctions_Check(void* handle)
        {
            // An invalid handle raises ArgumentException rather than returning a flag, so callers
            // can rely on the handle being valid after this returns.
            if (!NativeDataModel.IsValid(handle))
            {
                throw new System.ArgumentException("The handle points at no object.");
            }
        }

        /// <summary>
        /// The native type id is narrowed to ushort. In an unchecked context a value above 65535
        /// keeps only its low 16 bits, while uax returns the full uint.
        /// </summary>
        internal static ushort HandleFunctions_GetTypeId(DMHandleBase* handle) => (ushort)NativeDataModel.GetTypeId(handle);
    }
}

namespace Quadato.DorvaLix.DataModel
{
    internal static unsafe partial class Module1
    {
        /// <summary>A message text of the data model by its number; the texts are not in the files (see Resources).</summary>
        internal static string off(uint nId) => Resources.GetString("DataModel message " + nId, "{0}");
    }

    internal static unsafe partial class Module
    {
        /// <summary>
        /// Forwards to Module1.off, so Module and Module1 return the same text for a given number.
        /// </summary>
        internal static string off(uint nId) => Module1.off(nId);
    }

    internal static partial class NativeInterop
    {
        /// <summary>
        /// This is a third entry point to the same text lookup as Module1.off.
        /// </summary>
        internal static string GetResourceString(uint nId) => Module1.off(nId);
    }
}

namespace Quadato.DorvaLix.DataModel
{
    internal static unsafe partial class Module1
    {
        /// <summary>Whether the object of the handle is in no project (newly made).</summary>
        internal static bool rzv(DMHandleBase* handle) => NativeDataModel.IsTransient(handle);

        /// <summary>The native object of the handle.</summary>
        internal static void* rxz(DMHandleBase* handle) => handle;

        /// <summary>The type id of the native object.</summary>
        internal static uint uax(void* pObject) => NativeDataModel.GetTypeId(pObject);

        /// <summary>The object id of the native object in its project.</summary>
        internal static long uaw(void* pObject) => NativeDataModel.GetObjectId(pObject);

        /// <summary>Throws when the handle points at no object.</summary>
        internal static void API_ASSERT_VALID(void* handle) => HandleFunctions.HandleFunctions_Check(handle);
    }
}

namespace Quadato.DorvaLix.DataModel
{
    internal static unsafe partial class Module1
    {
        /// <summary>
        /// Returns the project id as a ushort from the native side.
        /// </summary>
        internal static ushort GetProjectId(BaseHandle* handle) => NativeDataModel.GetProjectId(handle);

        /// <summary>Places the object in the parent object (a page, a group ...).</summary>
        internal static void SetParent(BaseHandle* handle, BaseHandle* hParent) => NativeDataModel.SetParent(handle, hParent);
    }
}
