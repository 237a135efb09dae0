using System.Linq;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using Xunit;

namespace QUADATO.Harness.ProjectCore.Tests
{
    /// <summary>
    /// Deriving a nailboard (formboard) from the 3D design: the project creates it from the harness the
    /// inputs name (Flex2DDrawingInputs, as the nailboard wizard fills them), writes it into the variant, and
    /// opened again it holds the harness's connectors, their pins and the wire.
    /// </summary>
    public class NailboardJobTests
    {
        [Fact]
        public void NailboardIsDerivedFromTheDesignersHarness()
        {
            using (var h = new DesignedHarness())
            {
                var inputs = new Flex2DDrawingInputs("NB", h.Project, h.Variant);
                // The project's display configuration, as the wizard and the API pass one.
                inputs.NailboardDisplayConfiguration = h.Project.NailboardDisplayConfigurationSet.NailboardDefaultDisplayConfiguration;
                var harness = inputs.Harnesses[h.Harness.ID];
                harness.Use = true;
                inputs.Harnesses[h.Harness.ID] = harness;

                var nailboard = h.Project.CreateNailboard(inputs, h.Variant);

                Assert.Contains(nailboard, h.Project.GetNailboards(h.Variant));
                Assert.True(nailboard.Read(DataReaderRequest.Full));
                var occs = nailboard.GetOrganizerOccurrences().ToList();
                Assert.Equal(new[] { h.X1.Name, h.X2.Name }, occs.OfType<OccNConnector>().Select(c => c.Name).OrderBy(n => n));
                Assert.Equal(h.Wire.Name, Assert.Single(occs.OfType<OccNWire>()).Name);
                Assert.Equal(4, occs.OfType<OccNPin>().Count(p => p.Name.StartsWith("P:")));
            }
        }

        [Fact]
        public void NailboardSavedWithoutDisplayConfigurationGetsOneWhenOpened()
        {
            using (var h = new DesignedHarness())
            {
                // Created as the program's command line creates one: no harness, no display configuration.
                var nailboard = h.Project.CreateNailboard(new Flex2DDrawingInputs("NB0", h.Project, h.Variant), h.Variant);

                // Its load repairs (FlexNailboardData.AfterFullLoaded, CorrectNBDispConfiguration) build one from its settings.
                Assert.True(nailboard.Read(DataReaderRequest.Full));
                Assert.NotNull(nailboard.CurrentDisplayConfiguration?.BOMTable);
            }
        }

        [Fact]
        public void InnerDimensionWithoutItsPointsIsNotValid()
        {
            using (var h = new DesignedHarness())
            {
                var nailboard = NailboardCompareTests.Derive(h, "NB");
                Assert.True(nailboard.Read(DataReaderRequest.Full));
                var dimension = new OccNInnerDimension(nailboard);
                nailboard.AddOccurrence(dimension);

                Assert.False(dimension.IsValid());
            }
        }

        [Fact]
        public void DataSourcesOfAHeaderItemWithoutDrawingAreEmpty()
        {
            Assert.Equal(string.Empty, DHItem.GetDataSourceOffLineStorage(DHItem.DATA_SOUURCE_ALL_ID, null).ReportedObjectName);
            Assert.Null(DHItem.GetDataSourceOffLineStorage("DS1", null));
        }

        [Fact]
        public void PointRelationWithoutSharedPointIsValid()
        {
            // As AnalyzePointRelations records a neighbour: no shared point, drawn to the point itself.
            var relation = new PointRelation("CP2", "PATH1", 0f, 0.1f);

            Assert.Equal("CP2", relation.RdrPointId);
            Assert.True(relation.IsValid());
            Assert.False(PointRelation.Invalid.IsValid());
        }
    }
}
