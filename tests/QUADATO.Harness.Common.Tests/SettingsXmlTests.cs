using System.Collections.Generic;
using System.IO;
using QUADATO.Harness.Common.Persistence;
using Xunit;

namespace QUADATO.Harness.Common.Tests
{
    [SerializedClass("test.Settings")]
    public class TestSettings
    {
        [Serialized("path")]
        public string LastPath;

        [Serialized("zoom")]
        public float Zoom;

        [Serialized("unit")]
        public UNIT_CLASS UnitClass;

        [Serialized("recent")]
        public List<string> Recent = new List<string>();

        [Serialized("win", true)]
        public System.Drawing.Point WindowPosition { get; set; }
    }

    public class SettingsXmlTests
    {
        [Fact]
        public void SettingsRoundTripThroughXmlFile()
        {
            string path = Path.Combine(Path.GetTempPath(), "QHCommonTests_" + System.Guid.NewGuid().ToString("N") + ".xml");
            var settings = new TestSettings { LastPath = "C:\\Projects\\a.hxproj", Zoom = 0.1f, UnitClass = UNIT_CLASS.AREA, WindowPosition = new System.Drawing.Point(10, 20) };
            settings.Recent.Add("one");
            settings.Recent.Add("two");
            try
            {
                Serializer.SerializeXML(path, settings);
                var read = (TestSettings)Serializer.Deserialize(typeof(TestSettings), path);

                Assert.Equal(settings.LastPath, read.LastPath);
                Assert.Equal(0.1f, read.Zoom);
                Assert.Equal(UNIT_CLASS.AREA, read.UnitClass);
                Assert.Equal(new[] { "one", "two" }, read.Recent);
                Assert.Equal(new System.Drawing.Point(10, 20), read.WindowPosition);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
