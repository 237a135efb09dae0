using System;

namespace QUADATO.Harness.MathLib.Attributes
{
    /// <summary>
    /// Marks a class for the reflection based binary serializer (020's BinSer/BinDeser): <see cref="ID"/> is the type
    /// code written into the stream, <see cref="Version"/> the layout version written after it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = true)]
    public sealed class BinSerAttribute : Attribute
    {
        public BinSerAttribute(int id)
            : this(id, 0)
        {
        }

        public BinSerAttribute(int id, byte version)
        {
            ID = id;
            Version = version;
        }

        public int ID { get; }

        public byte Version { get; }
    }
}
