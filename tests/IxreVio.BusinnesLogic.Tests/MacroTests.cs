/*
 * Provides WriteMacro, which the other macro tests use to place a small window macro in a folder,
 * written with the same serializer QuadatoServiceStandIn reads. It also checks that a missing
 * macro file is refused.
 */
using System;
using System.IO;
using Connector.Data;
using IxreVio.BusinnesLogic.Commons;
using QuadatoService;
using Xunit;

namespace IxreVio.BusinnesLogic.Tests
{
    public class MacroTests
    {
        /// <summary>
        /// A window macro with representation type 2 (multi-line) in variants A and B; given value
        /// sets make its placeholder's name the variable "Type", the first set selected.
        /// </summary>
        public static string WriteMacro(string folder, string name, params string[] valueSets)
        {
            var macro = new WindowMacroData();
            var multiLine = new MacroRepresentationType(2);
            // Only variant 0 gets the placeholder; variant 1 is added empty, so all content sits
            // in variant A.
            var variantA = new MacroVariant(0);
            var placeholder = new PlaceholderData(new PlaceholderName("PH1"));
            if (valueSets.Length > 0)
            {
                placeholder.Name.IsVariable = true;
                placeholder.Name.AsVariable = "Type";
                placeholder.ValueSets.AddRange(valueSets);
                placeholder.SelectedValueSet = valueSets[0];
            }
            // Every macro written here carries the string variable Current, which the insertion
            // test expects to find in the sheet's header.
            placeholder.Variables.Add(new PlaceholderVariable("Current", "String"));
            variantA.Placeholders.Add(placeholder);
            multiLine.Variants.Add(variantA);
            multiLine.Variants.Add(new MacroVariant(1));
            macro.RepresentationTypes.Add(multiLine);
            var path = Path.Combine(folder, name);
            using (var stream = File.Create(path))
            {
                QuadatoServiceStandIn.MacroSerializer.WriteObject(stream, macro);
            }
            return path;
        }

        [Fact]
        public void AMissingMacroFileIsReported()
        {
            using (var link = new PlatformLink())
            {
                // Building the display data provider for a file that does not exist must throw
                // ArgumentException with the file name in its message.
                var error = Assert.Throws<ArgumentException>(() => DisplayMacrodDataProviderFactory.Build(link.Service, Path.Combine(link.Folder, "Missing.ema")));
                Assert.Contains("Missing.ema", error.Message);
            }
        }
    }
}
