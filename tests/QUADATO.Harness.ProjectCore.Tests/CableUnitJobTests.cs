using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Tools.Designer.CableUnitValidation;
using Xunit;

namespace QUADATO.Harness.ProjectCore.Tests
{
    /// <summary>
    /// A cable unit of the harness (the connectors and the wire between them, added as the cable unit
    /// commands add them) is validated through its graph (CuValidationGraph): valid while the wire joins
    /// the connectors, refused once the unit holds no wire.
    /// </summary>
    public class CableUnitJobTests
    {
        [Fact]
        public void CableUnitIsValidOnlyWithAWireBetweenItsConnectors()
        {
            using (var h = new DesignedHarness())
            {
                var cu = new OccCableUnit(h.Designer) { Name = "CU1" };
                h.Designer.AddOccurrence(cu);
                cu.AddOccurrence(h.X1);
                cu.AddOccurrence(h.X2);
                cu.AddOccurrence(h.Wire);

                Assert.True(cu.IsValid());

                cu.RemoveOccurrence(h.Wire);
                var validity = cu.IsValidWithReason();
                Assert.False(validity.Valid);
                Assert.Equal(CableUnitInvalidityReason.NoWiresOrCables, validity.Reason);
            }
        }

        [Fact]
        public void CableUnitSelectorLoadsBesideAnOccurrenceThatNoCableUnitTakes()
        {
            using (var h = new DesignedHarness())
            {
                var cu = new OccCableUnit(h.Designer) { Name = "CU1" };
                h.Designer.AddOccurrence(cu);
                // A support point on the connector: an accessory, so it stands for itself in the selection, but no cable unit takes it.
                var support = new QUADATO.Harness.ProjectCore.Occurrences.Auxiliary.OccSupportControlPoint(h.Designer);
                h.Designer.AddOccurrence(support);
                h.Designer.AddOccOccRelation(h.X1, support, QUADATO.Harness.Core.RelationType.Accessory);
                var selector = new QUADATO.Harness.ProjectCore.Occurrences.Designer.CableUnits.CUSelector(cu);

                selector.Load(new QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport.SelectionDefinition
                {
                    FirstLevelOccs = new QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence[] { h.X1, support },
                    FirstLevelAction = Tristate.isTrue,
                    VirtualGroupOccurrence = cu,
                    Organizer = h.Designer,
                });

                Assert.Contains(h.X1, selector.GetSelectedOccs());
                Assert.DoesNotContain(support, selector.GetSelectedOccs());
            }
        }

        [Fact]
        public void EdgeWithAndWithoutWireAreEqualBothWays()
        {
            using (var h = new DesignedHarness())
            {
                var n1 = new CuValidationGraphNode(h.X1, h.X1.Name);
                var n2 = new CuValidationGraphNode(h.X2, h.X2.Name);
                var withWire = new CuValidationGraphEdge(n1, n2) { Object = h.Wire };
                var bare = new CuValidationGraphEdge(n1, n2);

                Assert.True(withWire.Equals(bare));
                Assert.True(bare.Equals(withWire));
            }
        }
    }
}
