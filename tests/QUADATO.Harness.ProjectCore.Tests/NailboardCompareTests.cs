using System.Linq;
using QUADATO.Harness.ProjectCore.Tools.DocComparer;
using Xunit;

namespace QUADATO.Harness.ProjectCore.Tests
{
    /// <summary>
    /// Comparing two nailboards (DocComparer.Comparer, as the compare wizard runs it on the project): a
    /// nailboard derived before the wire left the harness against one derived after lists the wire as
    /// present only in the first, and nothing about the connectors both hold.
    /// </summary>
    public class NailboardCompareTests
    {
        /// <summary>Derives the nailboard name from the designer's harness, as the nailboard wizard does.</summary>
        internal static FlexNailboard Derive(DesignedHarness h, string name)
        {
            var inputs = new Flex2DDrawingInputs(name, h.Project, h.Variant);
            // The project's display configuration, as the wizard and the API pass one.
            inputs.NailboardDisplayConfiguration = h.Project.NailboardDisplayConfigurationSet.NailboardDefaultDisplayConfiguration;
            var harness = inputs.Harnesses[h.Harness.ID];
            harness.Use = true;
            inputs.Harnesses[h.Harness.ID] = harness;
            return h.Project.CreateNailboard(inputs, h.Variant);
        }

        [Fact]
        public void WireLeftOutOfTheSecondNailboardIsReported()
        {
            using (var h = new DesignedHarness())
            {
                Derive(h, "NB1");
                h.Wire.RemoveFromHarness();
                Derive(h, "NB2");

                var result = new Comparer(new ComparerSettings { SourceDocumentName = "NB1", TargetDocumentName = "NB2" }).GetResult(h.Project);

                var row = Assert.Single(result.ResultRows, r => r.Category == ChangeCategoryEnum.PresenceChanged);
                Assert.Equal(h.Wire.Name, row.OccName);
                Assert.Equal(ChangeTypeEnum.Added, row.Change);
                Assert.DoesNotContain(result.ResultRows, r => r.OccName == h.X1.Name || r.OccName == h.X2.Name);
            }
        }
    }
}
