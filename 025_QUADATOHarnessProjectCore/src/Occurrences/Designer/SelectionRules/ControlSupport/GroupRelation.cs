/*
 * Models a two-way rule between two selection groups, with a separate prescription for each
 * direction. MergeRelations folds several relations over one pair into a single relation, and
 * DetermineMateState reads both directions to work out what a change to one group means for its
 * mate.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.Extensions;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport
{
	public class GroupRelation
	{
		private readonly SelectionGroup _a;
		private readonly SelectionGroup _b;
		private readonly RelationPrescription _AtoB;
		private readonly RelationPrescription _BtoA;


		/// <summary>
		/// Needs at least one relation, because the pair comes from the first element. A relation
		/// whose A is not that group counts as reversed, so its two prescriptions are swapped; it
		/// is not checked against B. Both directions start from UserDecision. prescToA gathers the
		/// A-to-B effects and goes into the constructor's effectToB slot.
		/// </summary>
		public static GroupRelation MergeRelations(IEnumerable<GroupRelation> rels)
		{

			GroupRelation[] rels2 = rels as GroupRelation[] ?? rels.ToArray();

			SelectionGroup a = rels2[0]._a;
			SelectionGroup b = rels2[0]._b;

			RelationPrescription prescToA = RelationPrescription.UserDecision;
			RelationPrescription prescToB = RelationPrescription.UserDecision;

			foreach (GroupRelation rel in rels2)
			{
				RelationPrescription prescAtoB;
				RelationPrescription prescBtoA;
				if (rel.IsA(a))
				{
					prescAtoB = rel._AtoB;
					prescBtoA = rel._BtoA;
				}
				else
				{
					prescAtoB = rel._BtoA;
					prescBtoA = rel._AtoB;
				}
				prescToA = MergePrescription(prescToA, prescAtoB);
				prescToB = MergePrescription(prescToB, prescBtoA);
			}
			return new GroupRelation(a, prescToA, b, prescToB);
		}

		public GroupRelation(SelectionGroup groupA, RelationPrescription effectToB, SelectionGroup groupB, RelationPrescription effectToA)
		{
			_a = groupA;
			_b = groupB;

			_AtoB = effectToB;
			_BtoA = effectToA;
		}

		/// <summary>
		/// When both ends are the same group, GetEffect and GetMate test IsA first, so they always
		/// answer with the A side.
		/// </summary>
		public bool IsLoopback
		{
			get { return _a == _b; }
		}

		internal SelectionGroup A { get { return _a; } }
		internal SelectionGroup B { get { return _b; } }

		internal string Description
		{
			get { return "{0}-{1}".FormatMe(_AtoB.ToString(), _BtoA.ToString()); }
		}

		/// <summary>
		/// A group outside the relation is reported through RedPillMod and answered with
		/// UserDecision.
		/// </summary>
		public RelationPrescription GetEffect(SelectionGroup group)
		{
			if (IsA(group))
			{
				return _AtoB;
			}
			if (IsB(group))
			{
				return _BtoA;
			}
			RedPillMod.FailByPET("Groups seems not be in this relation !");
			return RelationPrescription.UserDecision;
		}

		public SelectionGroup GetMate(SelectionGroup group)
		{
			if (IsA(group))
			{
				return _b;
			}
			if (IsB(group))
			{
				return _a;
			}
			return null;
		}

		/// <summary>
		/// Returns false on a conflict: a selected group demands a mate that excludes it, or a
		/// deselected group excludes a mate that demands it. Otherwise mateState is true when a
		/// selected group demands its mate, or suggests it through UserDecisionSelect with
		/// preselectOptional. It is false when either side excludes on selection, or when the mate
		/// demands a deselected group. Null leaves the mate free. Example: selected, own
		/// ShouldContain, mate UserDecision gives mateState true, checkBoth false and result true.
		/// </summary>
		public bool DetermineMateState(SelectionGroup grp, bool grpState, bool preselectOptional, out bool? mateState, out bool checkBoth)
		{
			mateState = null;
			RelationPrescription lEffGrp = GetEffect(grp);
			SelectionGroup mate = GetMate(grp);
			RelationPrescription lEffMate = GetEffect(mate);

			checkBoth = (lEffGrp == RelationPrescription.UserDecision) || (lEffGrp == RelationPrescription.UserDecisionSelect);
			// konflikt relací :(
			if (((grpState && (lEffGrp == RelationPrescription.ShouldContain) && (lEffMate == RelationPrescription.ShouldNotContain))) ||
				((!grpState && (lEffGrp == RelationPrescription.ShouldNotContain) && (lEffMate == RelationPrescription.ShouldContain))))
			{
				return false;
			}
			// určení mate state
			if (grpState && (lEffGrp == RelationPrescription.ShouldContain ||
				(preselectOptional && (lEffGrp == RelationPrescription.UserDecisionSelect))))
			{
				if (lEffMate != RelationPrescription.ShouldNotContain)
				{
					mateState = true;
				}
			}
			// pokud se má vyhnout --> jasně daný stav
			if ((grpState && ((lEffMate == RelationPrescription.ShouldNotContain) || (lEffGrp == RelationPrescription.ShouldNotContain))) ||
				(!grpState && (lEffMate == RelationPrescription.ShouldContain)))
			{
				mateState = false;
				checkBoth = false;
			}
			return true;
		}

		private bool IsA(SelectionGroup group)
		{
			return _a == group;
		}

		private bool IsB(SelectionGroup group)
		{
			return _b == group;
		}

		/// <summary>
		/// Equal values pass through. A contain bit wins unless the other side excludes, and an
		/// exclusion wins unless the other side has the contain bit. Two values with neither are
		/// OR-ed, so UI flags add up. Contain against exclusion is reported and becomes
		/// UserDecision.
		/// </summary>
		private static RelationPrescription MergePrescription(RelationPrescription rel1, RelationPrescription rel2)
		{
			if (rel1 == rel2) return rel1;
			// jakmile některá chce, tak je jasný, že chce označit 
			if ((rel1.HasFlag(RelationPrescription.bit_ShouldContain) && !rel2.HasFlag(RelationPrescription.ShouldNotContain))
				|| (rel2.HasFlag(RelationPrescription.bit_ShouldContain) && !rel1.HasFlag(RelationPrescription.ShouldNotContain)))
				return RelationPrescription.ShouldContain;
			// jakmile některá nechce, tak je jasný, že nechce
			if ((rel1.HasFlag(RelationPrescription.ShouldNotContain) && !rel2.HasFlag(RelationPrescription.bit_ShouldContain))
				|| (rel2.HasFlag(RelationPrescription.ShouldNotContain) && !rel1.HasFlag(RelationPrescription.bit_ShouldContain)))
				return RelationPrescription.ShouldNotContain;
			// pokus se UI požadavky
			if (!rel1.HasFlag(RelationPrescription.bit_ShouldContain) && !rel1.HasFlag(RelationPrescription.ShouldNotContain)
				&& !rel2.HasFlag(RelationPrescription.bit_ShouldContain) && !rel2.HasFlag(RelationPrescription.ShouldNotContain))
			{
				return rel1 | rel2;
			}
			// something's wrong
			RedPillMod.FailByPET("Incompatible RelationPrescription for merge! [{0}, {1}]".FormatMe(rel1, rel2));
			return RelationPrescription.UserDecision;

		}
	}
}
