using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Persistence.Serialization.Formaters;
using Xunit;

namespace QUADATO.Harness.Common.Tests
{
    public enum Shape
    {
        Round,
        Flat,
    }

    [SerializedClass("test.Wire")]
    public class Wire
    {
        [Serialized("n")]
        public string Name;

        [Serialized("len")]
        public double Length;

        [Serialized("shape")]
        public Shape Shape;

        public Wire()
        {
        }

        public Wire(string name, double length)
        {
            Name = name;
            Length = length;
        }
    }

    [SerializedClass("test.Bundle")]
    public class Bundle
    {
        [Serialized("id")]
        private Guid _id = Guid.NewGuid();

        [Serialized("wires")]
        public List<Wire> Wires = new List<Wire>();

        [Serialized("groups")]
        public List<List<Wire>> Groups = new List<List<Wire>>();

        [Serialized("attrs")]
        public Dictionary<string, int> Attributes = new Dictionary<string, int>();

        public Guid Id
        {
            get { return _id; }
        }
    }

    /// <summary>The old layout of a class: it stored "old" and "len", which the new layout no longer has.</summary>
    [SerializedClass("test.SegmentV1")]
    public class SegmentV1
    {
        [Serialized("name")]
        public string Name;

        [Serialized("old")]
        public int OldCount;

        [Serialized("lost")]
        public string Lost;
    }

    [SerializedClass("test.SegmentV2")]
    public class SegmentV2 : IWithRemovedFields
    {
        private readonly RemovedFieldHandler _removedFieldHandler = new RemovedFieldHandler();

        [Serialized("name")]
        public string Name;

        public int CountFromOldField = -1;

        public SegmentV2()
        {
            this.AddRemovedField("old", typeof(int), value => CountFromOldField = (int)value);
        }

        public IVersionDeserializer RemovedFieldHandler
        {
            get { return _removedFieldHandler; }
        }
    }

    /// <summary>Old layout: "v2" was a bool.</summary>
    [SerializedClass("test.TripleV1")]
    public class TripleV1
    {
        [Serialized("v2")]
        public bool Value2;
    }

    /// <summary>New layout: "v2" is a string; an old bool is converted by the handler.</summary>
    [SerializedClass("test.TripleV2")]
    public class TripleV2 : IWithRemovedFields
    {
        private readonly RemovedFieldHandler _removedFieldHandler = new RemovedFieldHandler();

        [Serialized("v2")]
        public string Value2;

        public TripleV2()
        {
            this.AddRemovedField("v2", typeof(string), null, value => Value2 = (bool)value ? "ASC" : "NONE");
        }

        public IVersionDeserializer RemovedFieldHandler
        {
            get { return _removedFieldHandler; }
        }
    }

    public class SerializationTests
    {
        private static object ReadAs(object written, string oldTag, string newTag)
        {
            var stream = new MemoryStream();
            Serializer.Serialize(stream, written, SerializeFormat.XML);
            string xml = Encoding.UTF8.GetString(stream.ToArray()).Replace("@" + oldTag, "@" + newTag);
            return Serializer.Deserialize(new MemoryStream(Encoding.UTF8.GetBytes(xml)));
        }

        [Fact]
        public void RemovedFieldGoesToItsHandlerAndUnknownFieldIsSkipped()
        {
            // The file written by the old version, read by the new one: the class tag is the same.
            var read = (SegmentV2)ReadAs(new SegmentV1 { Name = "S", OldCount = 7, Lost = "x" }, "test.SegmentV1", "test.SegmentV2");

            Assert.Equal("S", read.Name);
            Assert.Equal(7, read.CountFromOldField);
        }
    
        [Fact]
        public void FieldStoredWithAnOldTypeGoesToTheOtherTypeHandler()
        {
            var read = (TripleV2)ReadAs(new TripleV1 { Value2 = true }, "test.TripleV1", "test.TripleV2");

            Assert.Equal("ASC", read.Value2);
        }

        [Fact]
        public void ObjectOfAClassThatNoLongerExistsReadsAsNull()
        {
            var bundle = new Bundle();
            bundle.Wires.Add(new Wire("W1", 1));

            var read = (Bundle)ReadAs(bundle, "test.Wire", "test.GoneWire");

            Assert.Single(read.Wires);
            Assert.Null(read.Wires[0]);
        }
    }
}
