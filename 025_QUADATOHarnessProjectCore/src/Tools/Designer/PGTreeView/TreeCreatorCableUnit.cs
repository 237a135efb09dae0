/*
 * Builds the tree for a cable unit. Roots come from OccCableUnit.GetTopLevelOccurrences, and each
 * node's children are the cable-unit representatives of occurrences reached through its relations.
 * GetChildren dispatches on runtime type, so one occurrence can gather children from several
 * branches. Results are deduplicated per node, and the base class further limits them to the pool
 * and to first use.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.ProjectCore.Tools.Designer.PGTreeView
{
	/// <summary>
	/// Creator of a tree that gets shown in a CU properties dialog
	/// </summary>
	internal class TreeCreatorCableUnit : TreeCreatorBase
	{
		/// <summary>
		/// CTOR that starts the creation of the tree (contrary to other TreeCreators)
		/// </summary>
		/// <param name="cableUnit">tops off the tree</param>
		public TreeCreatorCableUnit(OccCableUnit cableUnit)
			: base(cableUnit.ParentOrganizer, cableUnit) {
        }

		protected override IEnumerable<BaseOccurrence> GetTopLevelOccs() {
			// Roots are computed from all master occurrences, not from the representative pool.
			return OccCableUnit.GetTopLevelOccurrences(this._master.GetAllOccurrences());
		}

		protected override IEnumerable<BaseOccurrence> GetChildOccs(TreeItem ti) {
			var occ = ti.GetDataAs<BaseOccurrence>();
			if (occ == null) {
				return Enumerable.Empty<BaseOccurrence>();
			}
			// Nulls are removed before and after mapping, since an occurrence may have no
			// cable-unit representative. Children that share a representative collapse into one.
			var childOccs = this.GetChildren(occ)
				.WhereNotNull()
				.Select(bo => bo.GetCableUnitRepresentative())
				.WhereNotNull();
			return childOccs.Distinct();
		}

		/// <summary>
		/// Occurrences without a representative drop out of the pool, and shared representatives
		/// appear once.
		/// </summary>
		protected override IEnumerable<BaseOccurrence> GetRepresentatives(IEnumerable<BaseOccurrence> occs) {
			return occs
				.Select(occ => occ.GetCableUnitRepresentative())
				.WhereNotNull()
				.Distinct();
		}

		private IEnumerable<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence> GetChildren(BaseOccurrence occ) {
			// Each as-cast yields null for a non-matching type, and the typed overloads return
			// nothing for null, so only branches matching occ's type contribute. A control path,
			// also checked as a bundle, collects from both branches.
			IEnumerable<BaseOccurrence> children = this.GetChildren(occ as OccLeadingPart);
			children = children.Concat(this.GetChildren(occ as IOccBundle));
			children = children.Concat(this.GetChildren(occ as OccCable));
			children = children.Concat(this.GetChildren(occ as IOccWire));
			children = children.Concat(this.GetChildren(occ as OccControlPath));
			children = children.Concat(this.GetChildren(occ as OccConnector));
			// Assembly occurrences skip their own attachment, part-bundle and predecessor slaves.
			if (!(occ is BaseAssemblyOcc))
				children = children.Concat(this.GetChildrenAttachedParts(occ));
			return children;
		}

		private IEnumerable<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence> GetChildren(OccLeadingPart lp) {
			if (lp == null) {
				return Enumerable.Empty<BaseOccurrence>();
			}
			// Each leading path is expanded by the GetChildren overload that matches its element
			// type.
			return lp.LeadingPaths.SelectMany(this.GetChildren);
		}

		private IEnumerable<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence> GetChildren(IOccBundle iBundle) {
			// A control path that is part of a cable yields no routed paths through this branch.
			if (iBundle == null || iBundle.ObjectIs<OccControlPath>() && ((OccControlPath)iBundle).IsPartofCable) {
				return Enumerable.Empty<BaseOccurrence>();
			}
			return iBundle.GetRoutedPaths();
		}

		private IEnumerable<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence> GetChildren(OccCable cable) {
			if (cable == null) {
				return Enumerable.Empty<BaseOccurrence>();
			}
			var subEnts = cable.GetAllSubEntities(false);
			// Sub-entities are fed back through the dispatcher, so the cable's children are its
			// members' children, not the members themselves.
			return subEnts.OfType<BaseOccurrence>().SelectMany(GetChildren);
		}

		private IEnumerable<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence> GetChildren(IOccWire wire) {
			if (wire == null) {
				return Enumerable.Empty<BaseOccurrence>();
			}
			// A wire's children are the parts owning its ending pins. Ending pins that are not
			// IOccPin are skipped.
			return wire.GetEndingPins().OfType<IOccPin>().Select(p => p.PinParentPart);
		}

		private IEnumerable<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence> GetChildren(OccControlPath cPath) {
			if (cPath == null) {
				return Enumerable.Empty<BaseOccurrence>();
			}
			// Ties slaved to the control path become children directly, while clip points
			// contribute their leading part instead.
			return cPath.GetSlaveOccs().OfType<OccTie>().Cast<BaseOccurrence>()
				.Concat(cPath.GetSlaveOccs().OfType<OccPointLeadingPart>().Select(clipPt => clipPt.LeadingPart));
		}

		private IEnumerable<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence> GetChildren(OccConnector cnn) {
			if (cnn == null) {
				return Enumerable.Empty<BaseOccurrence>();
			}
			// The super pin is placed before the regular pins. Each pin's attached, part-bundle
			// and predecessor slaves become children.
			var pins = cnn.Pins.Prepend<IOccPin>(cnn.SuperPin);
			return pins.OfType<BaseOccurrence>().SelectMany(GetChildrenAttachedParts);
		}

		private IEnumerable<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence> GetChildrenAttachedParts(BaseOccurrence occ) {
			if (occ == null) {
				return Enumerable.Empty<BaseOccurrence>();
			}
			// Collects the occurrences slaved to occ in three relation types, in this order:
			// attachment, part bundle, predecessor. Duplicates are removed later in GetChildOccs.
			return occ.ParentOrganizer.GetSlavedOccsIs<BaseOccurrence, BaseOccurrence>(occ, RelationType.Attachment)
				.Concat(occ.ParentOrganizer.GetSlavedOccsIs<BaseOccurrence, BaseOccurrence>(occ, RelationType.PartBundle))
				.Concat(occ.ParentOrganizer.GetSlavedOccsIs<BaseOccurrence, BaseOccurrence>(occ, RelationType.Predecessor));
		}
	}
}
