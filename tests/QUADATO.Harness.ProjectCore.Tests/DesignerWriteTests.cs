using System.Collections.Generic;
using System.IO;
using System.Linq;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using Xunit;

namespace QUADATO.Harness.ProjectCore.Tests
{
    /// <summary>
    /// A designer holding placed parts is written (FlexEntityBase.Write, as the program saves an open
    /// document) with its project, and opened again from the saved project it holds the same harness,
    /// connectors (their library part found in the project's parts cache) and wire.
    /// </summary>
    public class DesignerWriteTests
    {
        [Fact]
        public void DesignerIsWrittenAndReopenedWithItsOccurrences()
        {
            using (var h = new DesignedHarness())
            {
                var designer = h.WriteAndReopenDesigner();

                var occs = designer.GetOrganizerOccurrences().ToList();
                Assert.Equal(new[] { h.X1.Name, h.X2.Name }, occs.OfType<OccConnector>().Select(c => c.Name).OrderBy(n => n));
                // Their parts come from the project's parts cache, as the project holds them without the library.
                Assert.All(occs.OfType<OccConnector>(), c => Assert.Equal(h.X1.LibID, c.GetLibEntity()?.GUID));
                var wire = Assert.Single(occs.OfType<OccWire>());
                Assert.Equal(h.Wire.Name, wire.Name);
                Assert.Equal(h.Harness.GetAllOccurrences().Select(o => o.Name).OrderBy(n => n), Assert.Single(occs.OfType<OccHarness>()).GetAllOccurrences().Select(o => o.Name).OrderBy(n => n));
            }
        }

        [Fact]
        public void PartMovedThroughItsPositionMarksTheDesignerChanged()
        {
            using (var h = new DesignedHarness())
            {
                var changes = new List<object>();
                h.Designer.DataModified += (sender, e) => changes.Add(e.ChangedObject);
                var position = h.X1.Translation_VH;
                position[0].NumVal += 0.1;

                // As the property grid's position editor sets it.
                h.X1.Translation_VH = position;

                Assert.Contains(h.X1, changes);
            }
        }

        [Fact]
        public void FlatPointOnNoFlatCableHasNoCableUnitRepresentative()
        {
            using (var h = new DesignedHarness())
            {
                var point = new OccFlatPoint(h.Designer);

                // As the cable-unit commands ask each selected occurrence; they drop a null one.
                Assert.Null(point.GetCableUnitRepresentative());
            }
        }

        [Fact]
        public void LengthOfAnAccessoryMadeWithoutALengthIsReadAsZeroAndSetMarkingTheDesignerChanged()
        {
            using (var h = new DesignedHarness())
            {
                var changes = new List<object>();
                h.Designer.DataModified += (sender, e) => changes.Add(e.ChangedObject);
                var wire = new OccWireEC(h.Designer);
                var tubing = new OccFlexTubingEC(h.Designer);
                var cable = new OccCableForkedEC(h.Designer);
                var flatCable = new OccFlatCableEC(h.Designer);

                Assert.Equal(new[] { 0d, 0d, 0d, 0d }, new[] { wire.Length, tubing.Length, cable.Length, flatCable.Length });
                wire.Length = 0.3;
                tubing.Length = 0.3;
                cable.Length = 0.3;
                flatCable.Length = 0.3;

                Assert.Equal(new[] { 0.3, 0.3, 0.3, 0.3 }, new[] { wire.Length, tubing.Length, cable.Length, flatCable.Length });
                Assert.Subset(new HashSet<object>(changes), new HashSet<object> { wire, tubing, cable, flatCable });
            }
        }
    }
}
