/*
 * Holds the default RelationAction sets for each kind of occurrence, as one public static array or
 * property per kind. Several kinds share the same array. The expression-bodied properties return
 * SubPart or LinkedParts, and CableUnit is assigned the ComplexEntity array itself. Changing an
 * element through one name therefore changes it for every name that points at that array.
 */
using QUADATO.Harness.Core;

namespace QUADATO.Harness.ProjectCore.Organization.Designer
{
    public static class RelationActionDefaults
    {
        /// <summary>
        /// Being expression-bodied, this reads the SubPart field on every access, so unlike a field
        /// initializer it does not depend on where SubPart is declared.
        /// </summary>
        public static RelationAction[] LPEndPoint => SubPart;

        /// <summary>
        /// LPVirtualPath, VirtualPathEndpoint and AttachedPart all hand out the same LinkedParts
        /// array instance.
        /// </summary>
        public static RelationAction[] LPVirtualPath => LinkedParts;

        public static RelationAction[] VirtualPathEndpoint => LinkedParts;

        public static RelationAction[] AttachedPart => LinkedParts;

        public static RelationAction[] Assembly => SubPart;

        public static RelationAction[] CoordinateSystem => SubPart;

        /// <summary>
        /// Wire virtual pins, nodes and virtual pins all use the same three actions; virtual pins
        /// also take the delete of their pin (OccVirtualPin.SendSignal). Each kind keeps its own
        /// array, so any one of them can change without touching the others.
        /// </summary>
        public static RelationAction[] WireVirtualPin = new RelationAction[] {
            RelationAction.OccListFromMap, 
            RelationAction.UsedInOccList,
            RelationAction.AttachedPartOccList,
        };

        public static RelationAction[] Node = new RelationAction[] {
            RelationAction.OccListFromMap,
            RelationAction.UsedInOccList,
            RelationAction.AttachedPartOccList,
        };

        public static RelationAction[] VirtualPin = new RelationAction[] {
            RelationAction.OccListFromMap,
            RelationAction.UsedInOccList,
            RelationAction.AttachedPartOccList, RelationAction.Deleted,
        };

        /// <summary>
        /// Pins add sub-part and using lists on top of the three actions that every pin-like kind
        /// has, and the delete and moves of their connector (OccPin.SendSignal).
        /// </summary>
        public static RelationAction[] Pin = new RelationAction[] {
            RelationAction.OccListFromMap,
            RelationAction.UsedInOccList,
            RelationAction.AttachedPartOccList, RelationAction.SubPartOccList, RelationAction.UsingOccList, RelationAction.Deleted,
            RelationAction.Translation, RelationAction.Rotation, RelationAction.Scale
        };

        /// <summary>
        /// A connection-mapped pin gets only the used-in list, with none of the map, attached-part,
        /// delete or move actions a plain Pin has.
        /// </summary>
        public static RelationAction[] ConnectionMappedPin = new RelationAction[] {
            RelationAction.UsedInOccList,
        };

        /// <summary>
        /// Control points are the only kind here given PointReferenceList and Modify.
        /// </summary>
        public static RelationAction[] ControlPoint = new RelationAction[] {
            RelationAction.AttachedPartOccList, RelationAction.OccListFromMap, RelationAction.CutList,
            RelationAction.SubPartOccList, RelationAction.PointReferenceList, RelationAction.UsingOccList, RelationAction.Modify,
        };

        public static RelationAction[] BundleWire = new RelationAction[] {
            RelationAction.OccListFromMap, RelationAction.AttachedPartOccList, RelationAction.CutList
        };

        public static RelationAction[] SurfaceProtection = new RelationAction[] {
            RelationAction.OccListFromMap, RelationAction.AttachedPartOccList, RelationAction.UsedInOccList
        };

        public static RelationAction[] PathDimension = new RelationAction[] {
            RelationAction.AttachedPartOccList, RelationAction.OccListFromMap, RelationAction.CutList
        };

        public static RelationAction[] CableLayers = new RelationAction[] {
            RelationAction.OccListFromMap, RelationAction.UsedInOccList, RelationAction.AttachedPartOccList
        };

        public static RelationAction[] ComplexEntity = new RelationAction[] {
            RelationAction.AttachedPartOccList, RelationAction.UsedInOccList
        };

        /// <summary>
        /// Static field initializers run in textual order, so this line must stay below
        /// ComplexEntity; moved above it, CableUnit would read ComplexEntity as null.
        /// </summary>
        public static RelationAction[] CableUnit = ComplexEntity;

        /// <summary>
        /// Annotation is the only kind here with StructureControlOccList. It takes the map,
        /// sub-part, using, used-in and cut lists but no attached-part list.
        /// </summary>
        public static RelationAction[] Annotation = new RelationAction[] {
            RelationAction.OccListFromMap, RelationAction.SubPartOccList, RelationAction.UsingOccList,
            RelationAction.StructureControlOccList,
            RelationAction.UsedInOccList,
            RelationAction.CutList,
        };

        /// <summary>
        /// Its three actions equal those of CableLayers, but the two are separate array instances,
        /// so editing one leaves the other unchanged.
        /// </summary>
        public static RelationAction[] LinkedParts = new RelationAction[] {
            RelationAction.OccListFromMap, RelationAction.UsedInOccList, RelationAction.AttachedPartOccList
        };
        /// <summary>
        /// PatternedOcc, TerminalStrip, AccessoryGraphical, Constraint and SupportCpRelationActions
        /// hold equal content (map, sub-part and using lists), each in its own array.
        /// </summary>
        public static RelationAction[] PatternedOcc = new RelationAction[] {
            RelationAction.OccListFromMap, RelationAction.SubPartOccList, RelationAction.UsingOccList
        };
        public static RelationAction[] TerminalStrip = new RelationAction[] {
            RelationAction.OccListFromMap, RelationAction.SubPartOccList, RelationAction.UsingOccList
        };
        public static RelationAction[] AccessoryGraphical = new RelationAction[] {
            RelationAction.OccListFromMap, RelationAction.SubPartOccList, RelationAction.UsingOccList
        };

        public static RelationAction[] Constraint = new RelationAction[] {
            RelationAction.OccListFromMap, RelationAction.SubPartOccList, RelationAction.UsingOccList
        };

        /// <summary>
        /// LPEndPoint, Assembly and CoordinateSystem also return this array, so adding an action
        /// here extends all four kinds.
        /// </summary>
        public static RelationAction[] SubPart = new RelationAction[] {
            RelationAction.OccListFromMap, RelationAction.UsedInOccList, RelationAction.AttachedPartOccList, RelationAction.SubPartOccList, RelationAction.UsingOccList
        };
        public static RelationAction[] SupportCpRelationActions = new RelationAction[] {
            RelationAction.OccListFromMap, RelationAction.SubPartOccList, RelationAction.UsingOccList
        };
    }
}
