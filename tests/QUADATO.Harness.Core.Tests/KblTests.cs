using System.IO;
using System.Xml.Serialization;
using QUADATO.Harness.Core.Exchange.ForeignFormats.KBL;
using Xunit;

namespace QUADATO.Harness.Core.Tests
{
    /// <summary>KBL export covers an assembly part with its seals and plugs: written as KBL XML and read back.</summary>
    public class KblTests
    {
        [Fact]
        public void AssemblyPartIsWrittenAsKblXml()
        {
            var part = new Assembly_part { Part_type = "harness" };
            var seal = new Cavity_seal { Colour = "red", Seal_type = "single" };
            var plug = new Cavity_plug { Colour = "blue", Plug_type = "blind" };

            var serializer = new XmlSerializer(typeof(Assembly_part));
            var writer = new StringWriter();
            serializer.Serialize(writer, part);
            string xml = writer.ToString();
            Assert.Contains("<Part_type>harness</Part_type>", xml);

            var back = (Assembly_part)serializer.Deserialize(new StringReader(xml));
            Assert.Equal("harness", back.Part_type);

            var sealBack = RoundTrip(seal);
            Assert.Equal("single", sealBack.Seal_type);
            Assert.Equal("red", sealBack.Colour);
            Assert.Equal("blind", RoundTrip(plug).Plug_type);
        }

        private static T RoundTrip<T>(T item)
        {
            var serializer = new XmlSerializer(typeof(T));
            var w = new StringWriter();
            serializer.Serialize(w, item);
            return (T)serializer.Deserialize(new StringReader(w.ToString()));
        }
    }
}
