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
    }
}
