using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.ProjectCore {
    /// <summary>
    /// Represents wire object
    /// </summary>
    public interface IOccWire : IOccCablesSubpart, IFlexibleLength, IDesignerOccurrence, IOccurrence, QUADATO.Harness.Core.Relations.IRelationTarget, System.ICloneable, QUADATO.Harness.Core.Interfaces.ISelectableHl<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>, QUADATO.Harness.Core.Interfaces.ISelectable<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>, QUADATO.Harness.Core.Interfaces.ITreeEntityDescriptor<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>, QUADATO.Harness.Common.Interfaces.ITreeEntity<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>, QUADATO.Harness.Common.Interfaces.IIDentifiable, QUADATO.Harness.Core.Interfaces.IParentOf<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>, QUADATO.Harness.Core.Interfaces.IChildOf<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>, QUADATO.Harness.Common.Interfaces.INameable, QUADATO.Harness.Core.Interfaces.IManagedByObjectLoader, IOccRapidPrototypeable, QUADATO.Harness.PlatformCore.Interfaces.IPlatformIdentifiable, QUADATO.Harness.PlatformCore.Interfaces.IIndentifiableByHarnessProDGuid, IExtendible, IControlPathBase {
        /// <summary>
        /// Wire Core Diameter property
        /// </summary>
        Property CoreDiameterProperty { get; }
        /// <summary>
        /// Gets wire terminal by pin 
        /// </summary>
        OccWireTerminal GetWireTerminal(IOccPin pin);
        /// <summary>
        /// Gets wire terminal strip length by pin 
        /// </summary>
        ValueHolder GetStripLength(IOccPin pin);
        /// <summary>
        /// Gets wire terminal addon length by pin 
        /// </summary>
        ValueHolder GetAddOnLength(IOccPin pin);
        /// <summary>
        /// Gets wire connection length by control point
        /// </summary>
        ValueHolder GetConnectionLength(OccControlPoint point);
        /// <summary>
        /// Gets the wires twisted length
        /// </summary>
        ValueHolder GetTwistedLength();
        /// <summary>
        /// Gets the wires untwisted length at connection point
        /// </summary>
        ValueHolder GetUntwistedLength(IOccPin pin);
        /// <summary>
        /// Wire Diameter property
        /// </summary>
        Property OutsideDiameterProperty { get; }
        /// <summary>
        /// Wire color
        /// </summary>
        FlexMultiColor Color { get; }
        /// <summary>
        /// Wire insulation color
        /// </summary>
        ValueHolder ManufacturingColor { get; }
        /// <summary>
        /// Min bend in (OutDiameter * MinBendCoeficient)
        /// </summary>
        float MinBendCoeficient { get; }
        /// <summary>
        /// Gets wire node by specified pin
        /// </summary> 
        OccNode GetNode(IOccPin pin);
        /// <summary>
        /// Returns true if the wire is twisted else returns false
        /// </summary>
        bool IsTwisted();
        /// <summary>
        /// Returns true if the wire has the control point with the specifed id, else returns false
        /// </summary> 
        bool HasControlPoint(string occID);
    }
}
