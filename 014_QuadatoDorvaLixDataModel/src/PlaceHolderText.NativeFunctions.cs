// The native functions of placeholder texts, forwarding to the native-core
// stand-in.
using Quadato.DorvaLix.DataModel.Internal;

namespace Quadato.DorvaLix.DataModel
{
    /// <summary>The native service functions of the data model (the placeholder text's).</summary>
    internal static unsafe class DMServiceFunctionIntern
    {
        /// <summary>A new handle to a new placeholder text in no project.</summary>
        internal static void createPlaceHolderText(PlaceHolderTextHandle** result)
        {
            *result = (PlaceHolderTextHandle*)NativeDataModel.NewHandle(NativeDataModel.NewObject((uint)InternalTypeIds.TypeIds.PlaceHolderText));
        }

        /// <summary>Gives the new placeholder text its first value: an empty text.</summary>
        internal static void initPlaceHolderText(ref PlaceHolderTextHandle* result)
        {
            NativeDataModel.SetAttribute(result, "Text", string.Empty);
        }

        internal static void createPlaceHolderTextObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.PlaceHolderText, nId);
    }

    /// <summary>The native extended text handle.</summary>
    internal static unsafe class DMExtTextHandle
    {
        internal static BaseHandle* getHandle(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);
    }

    /// <summary>The native placeholder text handle.</summary>
    internal static class DMPlaceHolderTextHandle
    {
        internal static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.PlaceHolderText;
    }
}
