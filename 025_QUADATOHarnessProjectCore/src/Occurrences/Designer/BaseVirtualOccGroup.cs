/*
 * Base for designer groups whose members are occurrences tied to them by relations rather than
 * owned geometry. Subclasses decide which occurrences belong, add and remove them, list them and
 * pick which ones may supply a name. Turning visibility on is refused while the group is outside
 * the current configuration, and any accepted change is pushed to the group's suborder objects.
 * The group hides library, procurement and export properties from the property grid, highlights
 * the representative graph occurrences of its members, and derives a name from a selection through
 * CouldGenerateName.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Constants;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore.Commands;
using System.Data;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    public abstract class BaseVirtualOccGroup : BaseRefGraphOccWsp, IDesignerVirtualOccGroupMaster, IHarnessSeparator
    {

        public override bool Visible
        {
            get => base.Visible;
            set
            {
                // Only switching on is blocked outside the configuration. Switching off always
                // goes through and is propagated to the suborder objects.
                if (!Designer.IsPartOfConfiguration(this) && value) return;
                base.Visible = value;
                PropagateVisibility(GetAllGraphicslSuborderedObjectsForVisibility(), value);
            }
        }

        public override bool VisibleByUser
        {
            get => base.VisibleByUser; set
            {
                // Same guard for the user-controlled flag, which is propagated separately from
                // Visible.
                if (!Designer.IsPartOfConfiguration(this) && value) return;
                base.VisibleByUser = value;
                PropagateVisibleByUser(GetAllGraphicslSuborderedObjectsForVisibility(), value);
            }
        }

        public override bool SupportElectricalOptions => false;

        public abstract void AddOccurrence(BaseOccurrence occ);

        public abstract void RemoveOccurrence(BaseOccurrence occ);

        /// <summary>
        /// Calls GetRelatedOccs on every read, so the answer follows the subclass's current
        /// relations.
        /// </summary>
        public bool IsEmpty => GetRelatedOccs().IsEmpty();

        public abstract IEnumerable<BaseOccurrence> GetRelatedOccs();

        public abstract bool ShouldHaveRelation(BaseOccurrence occ);

        /// <summary>
        /// Always reports true, and assigned values are discarded.
        /// </summary>
        public bool HarnessIDSeparation { get => true; set { } }

        public Point3 GetOrigin() => Point3.Zero;


        protected BaseVirtualOccGroup() { }
        protected BaseVirtualOccGroup(FlexDesigner designer) : base(designer) { }

        public override bool ShowProperty(string name)
        {
            if ("PG_AlternativeParts" == name)
            {
                return false;
            }
            if ("PG_Harness" == name)
            {
                return false;
            }
            if ("PG_SupplierID" == name)
            {
                return false;
            }
            if ("PG_ManufacturerID" == name)
            {
                return false;
            }
            if ("LibraryName" == name)
            {
                return false;
            }
            if ("LibraryVariant" == name)
            {
                return false;
            }
            if ("ERPNumber" == name)
            {
                return false;
            }
            if ("Temperature" == name)
            {
                return false;
            }
            if ("LeadTime" == name)
            {
                return false;
            }
            if ("ManufacturingColor" == name)
            {
                return false;
            }
            if ("MinimumOrderQuantity" == name)
            {
                return false;
            }
            if ("InBom" == name)
            {
                return false;
            }
            if ("ConstraintsRelations" == name)
            {
                return false;
            }
            if ("Exportable3D" == name)
            {
                return false;
            }
            if (name == "ElOptions")
            {
                return false;
            }
            return base.ShowProperty(name);
        }

        protected override IEnumerable<BaseOccurrence> GetOccurrencesForHighlight()
        {
            // Several members can map to the same parent representative, hence Distinct. Members
            // without a representative are dropped, and leading paths are left out even when
            // independent.
            return GetAllOccurrences().Select(FlexBaseDesigner.GetParentGraphRepresentativeOcc).WhereNotNull()
                .Where(bo => (bo.Independent || bo.IsGraphicalAccessory()) && !bo.ObjectIs<OccVirtualLeadingPath>())
                .Distinct();
        }

        public override BaseOccurrence GetCableUnitRepresentative()
        {
            return null;
        }

        public bool CouldGenerateName(IList<BaseOccurrence> selectedOccs, out string name)
        {
            name = null;
            // Only selected occurrences that the subclass would relate to this group count.
            // Example: three are selected and two pass. If GetPreferedOccsForName yields exactly
            // one, its name is used; otherwise the name comes from a lone candidate. With two
            // candidates and no single preferred one, the method returns false.
            var occsCandidates = selectedOccs.Where(ShouldHaveRelation).ToList();

            var preferedOccs = GetPreferedOccsForName(occsCandidates).ToList();
            if (preferedOccs.Count == 1)
                name = preferedOccs[0].Name;

            // Also reached when the single preferred occurrence has a blank name.
            if (name.IsNullOrWhiteSpace() && occsCandidates.Count == 1)
            {
                name = occsCandidates[0].Name;
            }

            return !(name.IsNullOrWhiteSpace());
        }

        /// <summary>
        /// Its result is used only when it holds exactly one occurrence.
        /// </summary>
        protected abstract IEnumerable<BaseOccurrence> GetPreferedOccsForName(IEnumerable<BaseOccurrence> seq);
    }
}
