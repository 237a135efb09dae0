using System;

namespace QUADATO.Harness.Common.Persistence
{
    /// <summary>
    /// Hooks the serializer calls around writing and reading an object. ShouldSerialize is asked for
    /// members marked ShouldAskForSer.
    /// </summary>
    public interface ICustomSerializable
    {
        void BeforeSerialize();

        void AfterSerialize();

        void BeforeDeserialize();

        void AfterDeserialize();

        bool ShouldSerialize(string fieldName);
    }

    /// <summary>
    /// A serializable object of the flex files; the same hooks as ICustomSerializable.
    /// </summary>
    public interface IFlexSerializable : ICustomSerializable
    {
    }

    /// <summary>
    /// Reading side of version handling: values whose tag the class no longer has (removed fields)
    /// or whose stored type no longer fits the member are handed to it.
    /// </summary>
    public interface IVersionDeserializer
    {
        /// <summary>
        /// A stored value with no member of that tag. Returns true when the tag is a registered removed field.
        /// </summary>
        bool DeserializeRemovedField(string tag, object value);

        /// <summary>
        /// A stored value that does not fit the member of that tag. Returns true when it was handled.
        /// </summary>
        bool DeserializeChangedField(string tag, object value);
    }

    /// <summary>
    /// An object that keeps a handler of its removed fields (registered with AddRemovedField).
    /// </summary>
    public interface IWithRemovedFields
    {
        IVersionDeserializer RemovedFieldHandler { get; }
    }

    /// <summary>
    /// A class that is itself gone and stays only so that old files holding it can be read; all its
    /// fields are removed fields.
    /// </summary>
    public interface IWithRemovedFieldsGhost : IWithRemovedFields
    {
    }
}
