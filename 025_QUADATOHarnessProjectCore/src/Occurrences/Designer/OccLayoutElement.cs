/*
 * Specializes the composed unit so its members are its child occurrences, and its graphical
 * members are the children that are BaseGraphOcc. Visibility cascades down to those graphical
 * children, mixed child visibility is reported as NotSpecified, and the bounding box is the union
 * of the children's renderable boxes. Layout elements stay out of the BOM and are never
 * P8-exportable. OccLayoutSpace also groups enclosures through GroupedWithToRoot relations in the
 * organizer: it counts as visible if any enclosure is visible, sets all of them when its own
 * visibility changes, and records the ID of a dummy enclosure.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core.Attributes;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[]
    {
        "P8Exportable"
    })]
    [Serializable]
    public abstract class OccLayoutElement : OccComposedUnit
    {
        // Set only by the constructors and readable through ProPanelUniqueID.
        [Serialized("ppuid")]
        protected string _proPanelUniqueID;
        #region construct destruct

        /// <summary>
        /// Constructor.
        /// </summary>
        protected OccLayoutElement() 
        {
            InitializeFields();
        }

        //constructor for duplicate flow
        public OccLayoutElement(FlexDesigner designer, string proPanelUniqueID) :
            base(designer)
        {
            InitializeFields();
            _proPanelUniqueID = proPanelUniqueID;
        }

        private void InitializeFields()
        {
            _inBom = false; //do not show in BOM, because own enclosures are already shown
        }
        // InitializeFields is not called here; the base Init has already set _inBom to false.
        public OccLayoutElement(FlexDesigner designer, string name, bool isArtificial, string proPanelUniqueID) :
            base(designer, name, isArtificial)
        {
            _proPanelUniqueID = proPanelUniqueID;
        }

        #endregion

        public override bool ShowProperty(string propertyName)
        {
            // Overrides the base class, which always shows P8Exportable.
            if (propertyName == "P8Exportable")
            {
                return false;
            }
            return base.ShowProperty(propertyName);
        }

        public override IEnumerable<BaseOccurrence> GetAllGraphicalSuborderedObjects()
        {
            // The BaseGraphOcc filter is what makes the casts in CheckVisibilityComplex and
            // GetBoundingBox valid.
            return GetAllChildrenOccurrences().Where(occ => occ is BaseGraphOcc);
        }

        public override IEnumerable<BaseOccurrence> GroupedOccurrences()
        {
            // The members are occurrences the organizer has slaved to this unit with
            // GroupedWithToRoot relations.
            return _organizer.GetSlavedOccs(this, RelationType.GroupedWithToRoot);
        }

        public override IEnumerable<BaseOccurrence> GetAllOccurrences()
        {
            return GetAllChildrenOccurrences();
        }

        public override BaseOccurrence.VisibilityType CheckVisibilityComplex()
        {
            // If the unit is visible and one graphical child is hidden, the result is
            // NotSpecified. If every child matches, or there are no children, the unit's own flag
            // decides.
            var currentVisibility = Visible;

            foreach (var childOcc in GetAllGraphicalSuborderedObjects())
            {
                var child = (BaseGraphOcc) childOcc;
                if (child.Visible != currentVisibility)
                {
                    return VisibilityType.NotSpecified;
                }
            }

            return Visible ? VisibilityType.Visible : VisibilityType.NotVisible;
        }

        public override Box GetBoundingBox()
        {
            // Starts invalid and grows with each child's box; with no graphical children the
            // result stays invalid.
            var retVal = Box.Invalid;

            foreach (var occ in GetAllGraphicalSuborderedObjects())
            {
                var childOcc = (BaseGraphOcc) occ;
                var boundingBox = childOcc.GetRenderable().ComputeBoundingBox();

                retVal.Add(boundingBox);
            }

            return retVal;
        }

        public override BaseOccurrence GetCableUnitRepresentative()
        {
            return null;
        }

        [Editable(Name = "pgnP8Exportable", Description = "pgdP8Exportable", Category = "pgcAdvanced", ReadOnly = true)]
        public override bool P8Exportable
        {
            get
            {
                return false;
            }
        }

        public string ProPanelUniqueID
        {
            get
            {
                return _proPanelUniqueID;
            }
        }

        public override bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                // After the base setter, every graphical child is set directly, even when
                // AutoPropagateVisibility is off.
                base.Visible = value;

                foreach (var childOcc in GetAllGraphicalSuborderedObjects())
                {
                    childOcc.Visible = value;
                }
            }
        }

        // Left empty, so renaming a layout element does not change its members.
        protected override void PropagateComposedUnitName()
        {

        }
	}

    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace, ApiName = "OccWsLayoutSpace")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.WiringDiagram, ApiName = "OccWdLayoutSpace")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[]
    {
        "Exportable3D"
    })]
    [Serializable, SerializedClass("OccLayoutSpace")]
    public class OccLayoutSpace : OccLayoutElement, IUVPDOccLayoutSpace
    {
        // Set only by AddDummyEnclosure.
        [Serialized("dummyid")]
        private string _dummyEnclosureId;
        #region construct destruct

        /// <summary>
        /// Constructor.
        /// </summary>
        protected OccLayoutSpace()
        {
            Init();
        }

        //constructor for duplicate flow
        public OccLayoutSpace(FlexDesigner designer, string proPanelUniqueID) :
            base(designer, proPanelUniqueID)
        {
            Init();
        }

        public OccLayoutSpace(FlexDesigner designer, string name, bool isArtificial, string proPanelUniqueID) :
            base(designer, name, isArtificial, proPanelUniqueID)
        {
            Init();
        }

        private void Init()
        {
            // The occurrence type is wLayoutSpace, while TreeViewType below reports wPART.
            _type = OCC_TYPE.wLayoutSpace;
            _independent = true; 
        }

        #endregion

        public override OCC_TYPE TreeViewType
        {
            get
            {
                return OCC_TYPE.wPART;
            }
        }

        public IEnumerable<OccEnclosure> Enclosures
        {
            get
            {
                // Queried from the organizer on each access, so it reflects the relations current
                // at that moment.
                return _organizer.GetSlavedOccs<OccEnclosure, OccEnclosure>(this);
            }
        }

        public override bool Visible
        {
            get
            {
                // With no enclosures the own flag decides. Otherwise one visible enclosure among
                // three makes the space visible, whatever its own flag says.
                if (Enclosures.IsNullOrEmpty())
                {
                    return base.Visible;
                }

                return Enclosures.Any(enclosure => enclosure.Visible);
            }
            set
            {
                // The base setter chain runs first, then each enclosure is set, and
                // OnVisibleChanged fires last.
                base.Visible = value;

                foreach (var enclosure in Enclosures)
                {
                    enclosure.Visible = value;
                }

                OnVisibleChanged();
            }
        }

        public string DummyEnclosureId
        {
            get
            {
                return _dummyEnclosureId;
            }
        }

        public void AddEnclosure(OccEnclosure enclosure)
        {
            // Nothing happens when ParentOrganizer is null. The GroupedWithToRoot relation also
            // makes the enclosure part of GroupedOccurrences.
            ParentOrganizer?.AddOccOccRelation(this, enclosure, RelationType.GroupedWithToRoot, 0, RelationActionDefaults.TerminalStrip);
        }

        public void AddDummyEnclosure(OccEnclosure dummyEnclosure)
        {
            AddEnclosure(dummyEnclosure);
            // The ID is recorded even if no relation was added because ParentOrganizer was null.
            _dummyEnclosureId = dummyEnclosure.ID;
        }

        public override IEnumerable<BaseOccurrence> GetAllGraphicalSuborderedObjects()
        {
            // Narrows the graphical members to parts and enclosures, and the inherited Visible,
            // CheckVisibilityComplex and GetBoundingBox use this narrower set.
            return GetAllChildrenOccurrences().Where(occ => occ is OccPart || occ is OccEnclosure);
        }
	}
}
