using System;
using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.BaseDrawing;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters;
using static QUADATO.Harness.ProjectCore.DisplayConfiguration;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing {
    /// <summary>
    /// Represents the occurrence of an electrical connection in Cable Drawing.
    /// </summary>
    [Serializable]
    [ApiClass(DocumentSelection =ApiAttribute.DocumentSelectionFlags.Single, ApiName = "OccCdCable")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "LineW_VH", "FillPattern" })]
    [SerializedClass("occccable")]
    public class OccCCable : OccCControlPathLibEntity, IControlPathWithContent, IVirtualOccGroupMaster, IOccGroupMaster,
        IUVPNBCable, IUVPNBWireBaseWithProperty, IUVPNBLibOccurrence, IUVPNBOccurrence, IUVPOccurrence, IUVPLibProperties,
        IUVPPlatformIdentifiable, IUVPPlatformFunctionProperties {
        /// <summary>
        /// Cache for LibSubentities
        /// </summary>
        [NonSerialized]
        protected Dictionary<string, CableEntity> _subEntities;

        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        public OccCCable() {
            Initialize();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="organizer">Owning organizer</param>
        public OccCCable(FlexCableDrawing organizer) : base(organizer) {
            Initialize();
        }

        #endregion

        /// <summary>
        /// Returns the distance between two OccCPoints
        /// </summary>
        /// <param name="point1">OccCPoint 1</param>
        /// <param name="point2">OccCPoint 2</param>
        /// <param name="suppressAssert">Suppress the assertion if true</param>
        /// <returns>the distance between two OccCPoints</returns>
        public override float GetDistance(OccCPoint point1, OccCPoint point2, bool suppressAssert = false) {
            // A cable with exactly one direct control path measures along that path; with none or
            // several, the base measurement is used.
            OccCControlPath cpath = DirectContent.SingleOrDefaultSafe();
            if (cpath != null) {
                return cpath.GetDistance(point1, point2, suppressAssert);
            }
            else {
                return base.GetDistance(point1, point2, suppressAssert);
            }
        }

        /// <summary>
        /// Create a segment
        /// </summary>
        /// <param name="StartPoint">The start</param>
        /// <param name="EndPoint">The end</param>
        /// <param name="segAdapter">The adapter</param>
        /// <param name="length">The length</param>
        protected override void CreateSegment(OccCPoint StartPoint, OccCPoint EndPoint, BaseAdapter segAdapter, float length) {
            //do nothing; not needed in the cable
        }

        /// <summary>
        /// Return the hook up default position from the contained
        /// Element Containers closest to the uppermost layer.
        /// </summary>
        public override Point3 GetHookUpDefaultPosition() {
            // Each direct content path is cast to OccCCableElement, so a non-element path here
            // throws InvalidCastException.
            foreach (OccCControlPath cpath in DirectContent) {
                // The first element in DirectContent order with a valid position wins, so that
                // order decides which layer supplies the hook-up point.
                Point3 hpdPos = ((OccCCableElement)cpath).GetHookUpDefaultPosition();
                if (hpdPos.IsValid()) {
                    return hpdPos;
                }
            }
            // Falls back to the cable's own position only when no contained element yields a valid
            // one.
            return base.GetHookUpDefaultPosition();
        }
        /// <inheritdoc/>
        public override IEnumerable<IDrawingGraphicalOccurrence> GetBOMAnnParentOccs() {
            // Mirrors GetHookUpDefaultPosition: the first element with a valid hook-up position
            // becomes the single BOM annotation parent, so annotations attach where the hook-up
            // point came from.
            foreach (OccCCableElement occCCableElement in DirectContent) {
                if (occCCableElement.GetHookUpDefaultPosition().IsValid()) {
                    return new List<IDrawingGraphicalOccurrence> { occCCableElement };
                }
            }
            // With no element giving a valid position, the cable itself is the annotation parent;
            // the list is never empty.
            return new List<IDrawingGraphicalOccurrence> { this };
        }

        /// <summary>
        /// Determines if this occurrence is visible from a given point.
        /// </summary>
        /// <returns>True, if it is visible.</returns>
        protected override bool IsVisibleFrom(OccCPoint point) {
            // A cable is never visible from a point; only its contained elements carry geometry.
            return false;
        }

        /// <summary>
        /// Return the renderable associated with this occurrence
        /// </summary>
        /// <returns>A renderable used for display the occurrence</returns>
        public override R2DCControlPathSegment GetCpathRenderable() {
            // The cable is drawn as an invisible segment because its insulators, twists and
            // shields render themselves.
            return new R2DCInvisibleSegment();
        }

        /// <summary>
        /// Copy all runtime properties from the given occurrence to this one.
        /// </summary>
        /// <param name="sourceOccurrence">Source occurrence to copy from</param>
        public override void CopyProperties(BaseOccurrence sourceOccurrence) {
            // WTWO-9079, copy this occurrence to a Forked cable - for gui creation occurrence
            // a whole elclass is added to the target occ
            base.CopyProperties(sourceOccurrence);
            // Only a forked cable source hands over its ElClass; any other source keeps this
            // cable's own value after the base copy.
            if (sourceOccurrence is OccCableForked) {
                OccCableForked source = sourceOccurrence as OccCableForked;
                _elClass = source.ElClass;
            }
        }

        /// <summary>
        /// Returns the corresponding display configuration item for this occurrence type
        /// </summary>
        /// <param name="displayConfig">The class to fetch the item from</param>
        /// <returns>The requested display configuration setting item</returns>
        public override DisplayConfigurationSettingsItem GetDisplayConfiguration(DisplayConfiguration displayConfig) {
            // A null configuration yields no settings item rather than throwing.
            if (displayConfig == null) {
                return null;
            }

            return displayConfig.AsCableDrawingDisplayConfiguration.Cable;
        }

        /// <inheritdoc/>
        public override bool Visible {
            get {
                return base.Visible;
            }
            set {
                base.Visible = value;
                // The base flag is set first, then pushed to every subordinate occurrence,
                // including sub-entities, so the cable and its elements stay in step.
                PropagateVisibility(GetAllGraphicalSuborderedObjects(), value);
            }
        }

        /// <inheritdoc/>
        public override bool VisibleByUser {
            get {
                return base.VisibleByUser;
            }
            set {
                base.VisibleByUser = value;
                // Same order as Visible: set own flag, then propagate to all subordinate graphical
                // occurrences.
                PropagateVisibleByUser(GetAllGraphicalSuborderedObjects(), value);
            }
        }

        /// <inheritdoc/>
        public override VisibilityType CheckVisibilityComplex() {
            // Compares against the raw field, not the Visible property, so overrides of the getter
            // do not affect the check.
            bool myVisibility = _visible;
            foreach (BaseOccurrence suborderedOcc in GetAllGraphicalSuborderedObjects()) {
                // One subordinate that differs from the cable makes the result mixed
                // (NotSpecified) without checking further.
                if (suborderedOcc.Visible != myVisibility) {
                    return VisibilityType.NotSpecified;
                }
            }

            return base.CheckVisibilityComplex();
        }

        /// <summary>
        /// Filters only for properties displayer by these occurrences
        /// </summary>
        /// <param name="propertyName">Property namez</param>
        /// <returns>true if visible</returns>
        /// <include file="../Documentation/BaseOccurrence.xml" path="docs/members[@name='OccCPropertiesDoc']/ShowProperty/*"/>
        public override bool ShowProperty(string propertyName) {
            if (propertyName == "Supplier") {
                return true;
            }
            if (propertyName == "Manufacturer") {
                return true;
            }
            if (propertyName == "OverriddenDirection") {
                // Direction can only be overridden when the top layer has exactly one segment and
                // the cable is a main edge; a cable without a top layer does not show it.
                return TopLayer != null && TopLayer.Segments.Count() == 1 && CableDrawingUtilities.IsControlPathMainEdge(this);
            }
            return base.ShowProperty(propertyName);
        }

        /// <summary>
        /// Return all graphical occs sub-ordered (direct or indirect) to this occurrence,
        /// including all necessary ECLObjects.
        /// </summary>
        public override IEnumerable<BaseOccurrence> GetAllGraphicalSuborderedObjects() {
            // Sub-entities are appended to the base list, so an element reachable both ways
            // appears twice.
            return base.GetAllGraphicalSuborderedObjects().Concat(GetAllSubEntities());
        }

        /// <summary>
        /// Gets all occs to consider when highlighting the ControlPath.
        /// </summary>
        protected override IEnumerable<BaseOccurrence> GetOccurrencesForHighlight() {
            // The cable itself is appended last so highlighting covers it together with all its
            // elements.
            return GetAllGraphicalSuborderedObjects().Append(this);
        }

        ///<summary>
        ///Gentle reminder that DirectContent should be used if possible.
        ///AllContent is overcomplicated rubbish, a remnant of a time when things lived in different layers.
        ///DirectContent works for main and satellite edges.
        ///</summary>
        ///<inheritdoc/>
        public virtual IEnumerable<OccCControlPath> DirectContent { get { return this.CpathGetDirectContent(); } }

        /// <summary>
        /// All control paths contained in this cable.
        /// </summary>
        public virtual IEnumerable<OccCControlPath> AllContent { get { return CableDrawingUtilities.CpathGetAllContent(this); } }

        /// <summary>
        /// This comment applies to the getter and setter of OverriddenDirection.
        /// 
        /// For the sake of breaking highlight needs, an OccCCable is treated as an edge.
        /// There are some special measurements which must occur and by no other means this will work easily.
        /// Due to various technical issues and specific requirements, the relatively simple solution to instead get / set
        /// the associated insulator does not work.
        /// Therefore, do not try to fix / remove this method, instead find a better an easier way to break highlight.
        /// </summary>
        [Editable(Name = "pgnOutlineType", Description = "pgdOutlineType", Category = "pgcAppearance",
            Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.BendPicker")]
        public DirectionEnum OverriddenDirection {
            get {
                // Reads only when the top layer is an insulator; a twist top layer or no top layer
                // reports Unset.
                return (TopLayer as OccCInsulator)?.OverriddenDirection ?? DirectionEnum.Unset;
            }
            set {
                // Writes to any top layer, twist included, so a value set on a twist-topped cable
                // reads back as Unset.
                if (TopLayer is OccCCableTopLayer topLayer) {
                    topLayer.OverriddenDirection = value;
                }
            }
        }

        /// <summary>
        /// Gets all the OccCDsubEntities in any Level. These are objects that are specific to this Occurrence and also contain spatial information.
        /// </summary>
        public List<OccCCableElement> GetAllSubEntities() {
            // Collects element occurrences at every depth below this cable, depth-first in slave
            // order.
            return RecurseSlaves<OccCCableElement>(this);
        }

        /// <summary>
        /// Gets the matching LibSubEnitity for a given ID.
        /// When using GetLibSubEntity for OccCubes, always use the library subentity of the hightest occurrence.
        /// </summary>
        /// <param name="libID">The LibId</param>
        /// <returns>The required LibSubEntity</returns>
        public CableEntity GetLibSubEntity(string libID) {
            // The sub-entity map is built once from the library cable and kept until the field is
            // cleared; it is not serialized.
            if (_subEntities == null) {
                // If the library entity is not a Cable, the map stays null and is retried on the
                // next call.
                if (GetLibEntity() is Cable cable) {
                    _subEntities = CableEntUtilities.GetCableSubEntities(cable);
                }
            }
            // Unknown IDs, or a cable with no library entity, return null instead of throwing.
            if (_subEntities != null && _subEntities.ContainsKey(libID)) {
                return _subEntities[libID];
            }
            return null;
        }

        #region Non API

        private void Initialize() {
            _type = OCC_TYPE.cCABLE;
        }
        private List<T> RecurseSlaves<T>(BaseOccurrence parent) where T : class {
            List<T> slaveEntities = new List<T>();
            // Recursion walks the organizer's slave tree; a cycle in slave links would recurse
            // without end.
            foreach (BaseOccurrence slave in _organizer.GetSlavedOccs(parent)) {
                // Non-matching slaves are skipped but still searched, so matches under them are
                // found.
                if (slave is T) {
                    slaveEntities.Add(slave as T);
                }
                slaveEntities.AddRange(RecurseSlaves<T>(slave));
            }
            return slaveEntities;
        }
        /// <include file="../Documentation/docsOccProperties.xml" path="docs/members[@name='Properties']/MaxVoltage/*" />
        [ApiProperty(ApiName = "MaximalVoltage",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/MaxVoltage/*",
            PropertyType = "VoltageProperty", IsReadOnly = true,
            DataRequest = ApiDataReaderRequest.AllProperties)]
        [Editable(Name = "pgnMaxVoltage", Description = "pgdMaxVoltage", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.VOLTAGE, ReadOnly = true)]
        public ValueHolder MaxVoltage {
            get {
                // Voltage comes straight from the library cable; without one an empty ValueHolder
                // is returned, never null.
                if (GetLibEntity() is Cable cable) {
                    return cable.Voltage.ValueHolder;
                }
                return new ValueHolder();
            }
        }

        /// <inheritdoc/>
        public override bool IsContentControlPath {
            get { return true; }
        }

        /// <inheritdoc/>
        public override IControlPathWithContent AsControlPathWithContent { get { return this; } }

        /// <summary>
        /// Returns either the insulator or, if there is none, the topmost twist of the cable.
        /// </summary>
        public OccCCableTopLayer TopLayer {
            get {
                // The insulator takes precedence; the top twist is used only when there is no
                // insulator, and both may be missing, giving null.
                OccCCableTopLayer topLayer = CableDrawingUtilities.CableGetInsulator(this);
                if (topLayer == null) {
                    topLayer = CableDrawingUtilities.CableGetTopTwist(this);
                }
                return topLayer;
            }
        }
        #endregion
		}
}
