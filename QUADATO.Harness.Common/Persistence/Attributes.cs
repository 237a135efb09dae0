using System;

namespace QUADATO.Harness.Common.Persistence
{
    /// <summary>
    /// Marks a class (or struct) whose [Serialized] members the serializer writes. The name is the
    /// class tag stored in files: renaming the class keeps old files readable as long as the tag stays.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum, Inherited = false, AllowMultiple = false)]
    public class SerializedClassAttribute : Attribute
    {
        public SerializedClassAttribute()
        {
        }

        public SerializedClassAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
    }

    /// <summary>
    /// Marks a field or property that is stored under the given tag.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public class SerializedAttribute : Attribute
    {
        public SerializedAttribute(string tag)
        {
            Tag = tag;
        }

        /// <param name="tag">stored name of the member</param>
        /// <param name="asXmlAttribute">the member is a simple value meant for an XML attribute (kept as a flag on the stored node)</param>
        public SerializedAttribute(string tag, bool asXmlAttribute)
        {
            Tag = tag;
            AsXmlAttribute = asXmlAttribute;
        }

        public string Tag { get; private set; }

        public bool AsXmlAttribute { get; set; }

        /// <summary>
        /// The owner (ICustomSerializable) is asked through ShouldSerialize(tag) before the member is written.
        /// </summary>
        public bool ShouldAskForSer { get; set; }
    }
}
