/*
 * Builds small .hdz XML documents in memory, loads them with HdzImportFile and checks the file
 * version, the list of importable parts and the generic part made from one entry of that list.
 * Parts are reached only through GuidVerList: GetGenericPart takes one of its entries.
 */
using System.Linq;
using System.Xml.Linq;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library.ImportExport.HdzImport;
using QUADATO.Harness.Core.Props;
using Xunit;

namespace QUADATO.Harness.Core.Tests
{
    /// <summary>An exchange (.hdz) document is read into library parts.</summary>
    public class LibraryImportTests
    {
        /// <summary>
        /// One fileData element with version 3 and one part whose categoryType attribute is the
        /// given text, holding DESCRIPTION and MANUFACTURER text properties.
        /// </summary>
        private static XDocument Hdz(string category) => XDocument.Parse(
            "<hdz><fileData version='3'/>" +
            "<part guid='0a1b2c3d4e5f60718293a4b5c6d7e8f9' version='1000000' categoryType='" + category + "'><properties>" +
            "<property Name='DESCRIPTION' StrVal='Sealed plug' NumVal='0' Unit='0' UnitClass='Text'/>" +
            "<property Name='MANUFACTURER' StrVal='ACME' NumVal='0' Unit='0' UnitClass='Text'/>" +
            "</properties></part></hdz>");

        [Fact]
        public void HdzPartsBecomeGenericParts()
        {
            var file = new HdzImportFile(Hdz("Connector"));

            Assert.Equal(3, file.FileVersion);
            var guidVer = Assert.Single(file.GuidVerList);
            var part = file.GetGenericPart(guidVer);
            Assert.Equal(CategoryType.Connector, part.Category.Type);
            Assert.Equal("Sealed plug", part.Properties[FLEX_PROPERTY.DESCRIPTION].ValueHolder.StrVal);
        }

        [Fact]
        public void PartOfUnknownCategoryIsDropped()
        {
            var file = new HdzImportFile(Hdz("Rocket"));

            // An unknown categoryType leaves the part out of GuidVerList rather than raising an
            // error.
            Assert.Empty(file.GuidVerList);
        }

        // A text property written without a number value is read with its text, and its part is imported.
        [Fact]
        public void PropertyWithoutNumberValueIsRead()
        {
            // The same part as Hdz("Connector"), except that its only property has no NumVal
            // attribute.
            var file = new HdzImportFile(XDocument.Parse(
                "<hdz><fileData version='3'/>" +
                "<part guid='0a1b2c3d4e5f60718293a4b5c6d7e8f9' version='1000000' categoryType='Connector'><properties>" +
                "<property Name='DESCRIPTION' StrVal='Sealed plug' Unit='0' UnitClass='Text'/>" +
                "</properties></part></hdz>"));

            var part = file.GetGenericPart(Assert.Single(file.GuidVerList));
            Assert.Equal("Sealed plug", part.Properties[FLEX_PROPERTY.DESCRIPTION].ValueHolder.StrVal);
        }
    }
}
