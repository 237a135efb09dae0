/*
 * Registers selection rules keyed by a TypeComparer for the controlling occurrence type, with any
 * number of rules under each key. The public helpers build the concrete rule kinds and file each
 * one under its controller comparer. Lookup scans every key with Match against the occurrence's
 * runtime type, and Match passes when any matching rule matches the relation. LoadRulesets sets up
 * both rule-set singletons and the comparer accelerators; CheckLoadedRedPill exists to report a
 * rule set used before that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Reflection;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Relations;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules
{
	/// <summary>
	/// Třída reprezentující výběr collection pravidel pro částečný výběr s relacemi.
	/// </summary>
	public abstract class OccRuleSet : OccRuleBase
	{
		/// <summary>
		/// Keys are not looked up by equality when matching; GetMatchingRules tests every key, so
		/// one type can collect rules from several keys.
		/// </summary>
		private readonly Dictionary<TypeComparer, List<OccRuleBase>> _rules;

		public const RelationPrescription DefaultPrescription = RelationPrescription.UserDecision;
		public abstract void FillDefaultRules();

		/// <summary>
		/// Both singletons must exist before their TypeComparers are read. Each comparer from
		/// either set then gets the same map from comparer to concrete types through
		/// InitializeAccelerator.
		/// </summary>
		public static void LoadRulesets()
		{
			// SETUP
			Occurrences.Designer.ComplexEntities.CERuleSet.InitializeSingleton();
			Occurrences.Designer.CableUnits.CURuleSet.InitializeSingleton();
			// všechny typy z obou incializačních rulesetů
			var comparers = Occurrences.Designer.ComplexEntities.CERuleSet.Instance.TypeComparers
				.Concat(Occurrences.Designer.CableUnits.CURuleSet.Instance.TypeComparers)
				.ToArray();
			// setupneme hierarchii typů pro "accelerator"
			var inheritance = comparers.Where(tc => tc.MatchType == MatchType.CHILDREN)
									   .Select(tc => tc.BaseType)
									   .GetDerivedHarnessTypes();
			// A CHILDREN comparer on a base type maps to the derived types listed for that base
			// type. Any other comparer maps to a one-element list holding its own base type.
			var typeComparerDict = comparers.Select(tc => (tc.MatchType == MatchType.CHILDREN)
															  ? Tuple.Create(tc, inheritance[tc.BaseType])
															  : Tuple.Create(tc, new List<Type> { tc.BaseType }))
											.ToDictionary();
			comparers.ForEach(tc => tc.InitializeAccelerator(typeComparerDict));
		}

		protected static void CheckLoadedRedPill(OccRuleSet instance, string ruleSetName)
		{
			RedPillMod.Assert(instance != null, "dev.user",
							  ruleSetName + " not loaded! Have you called method OccRuleSet.LoadRulesets()?", true);
		}

		protected OccRuleSet()
			: base(DefaultPrescription)
		{
			_rules = new Dictionary<TypeComparer, List<OccRuleBase>>();

		}

		/// <summary>
		/// Each given rule goes under its own ControlerComparer.
		/// </summary>
		protected OccRuleSet(IEnumerable<OccRuleOccTypeOccType> rules)
			: this()
		{
			foreach (var rule in rules)
			{
				AddRule(rule.ControlerComparer, rule);
			}
		}

		protected IEnumerable<TypeComparer> TypeComparers
		{
			get
			{
				// Controller keys plus the slave comparers of rules that are OccRuleOccTypeOccType
				// or derive from it, without duplicates. Rules tied to a relation type add only
				// their key.
				return _rules.Keys.Concat(_rules.Values.Flatten().OfType<OccRuleOccTypeOccType>().Select(rule => rule.SlaveComparer)).Distinct();
			}
		}

		#region Používejte SMART metody aneb passivní agresivní syntactic sugar
		/// <summary>
		/// Stores two rules with the same action, one under each comparer, with the controller and
		/// slave roles swapped.
		/// </summary>
		public void AddRuleBidirectional(Type controlerOccType, MatchType controlerMatch, Type slaveOccType, MatchType slaveMatch,
									RelationPrescription action)
		{
			AddRule(controlerOccType, controlerMatch, slaveOccType, slaveMatch, action);
			AddRule(slaveOccType, slaveMatch, controlerOccType, controlerMatch, action);
		}

		public void AddRule(Type controlerOccType, MatchType controlerMatch, Type slaveOccType, MatchType slaveMatch,
			RelationPrescription action)
		{
			AddRule(new TypeComparer(controlerOccType, controlerMatch), new TypeComparer(slaveOccType, slaveMatch), action);
		}

		private void AddRule(TypeComparer controlerComparer, TypeComparer slaveComparer, RelationPrescription action)
		{
			AddRule(controlerComparer, new OccRuleOccTypeOccType(controlerComparer, slaveComparer, action));
		}

		/// <summary>
		/// Pairs each rule with its key and keeps rules whose Effect equals action exactly, not by
		/// flag overlap.
		/// </summary>
		public IEnumerable<Tuple<TypeComparer, OccRuleBase>> GetRulesByPrescription(RelationPrescription action)
		{
			return _rules.SelectMany(
					kvp => kvp.Value.Select(rule => Tuple.Create(kvp.Key, rule)))
					.Where(t => t.Item2.Effect == action);
		}

		public void AddRuleMasterSlave(Type controlerOccType, MatchType controlerMatch, Type slaveOccType, MatchType slaveMatch,
									   RelationPrescription action, Func<object, object, bool> condition = null)
		{
			AddRuleMasterSlave(new TypeComparer(controlerOccType, controlerMatch), new TypeComparer(slaveOccType, slaveMatch), action, condition);
		}

		private void AddRuleMasterSlave(TypeComparer controlerComparer, TypeComparer slaveComparer, RelationPrescription action, Func<object, object, bool> condition = null)
		{
			AddRule(controlerComparer, new OccRuleMasterTypeSlaveType(controlerComparer, slaveComparer, action, condition));
		}

		public void AddRuleSlaveMaster(Type controlerOccType, MatchType controlerMatch, Type slaveOccType, MatchType slaveMatch,
									   RelationPrescription action, Func<object, object, bool> condition = null)
		{
			AddRuleSlaveMaster(new TypeComparer(controlerOccType, controlerMatch), new TypeComparer(slaveOccType, slaveMatch), action, condition);
		}

		private void AddRuleSlaveMaster(TypeComparer controlerComparer, TypeComparer slaveComparer, RelationPrescription action, Func<object, object, bool> condition = null)
		{
			AddRule(controlerComparer, new OccRuleSlaveTypeMasterType(controlerComparer, slaveComparer, action, condition));
		}

		public void AddRule(Type controlerOccType, MatchType controlerMatch, RelationType relationType, RelationPrescription action)
		{
			AddRule(new TypeComparer(controlerOccType, controlerMatch), relationType, action);
		}

		private void AddRule(TypeComparer controlerComparer, RelationType relationType, RelationPrescription action)
		{
			AddRule(controlerComparer, new OccRuleOccTypeRelType(controlerComparer, relationType, action));
		}

		public void AddRuleMasterRelation(Type controlerOccType, MatchType controlerMatch, RelationType relationType,
			RelationPrescription action)
		{
			var comp = new TypeComparer(controlerOccType, controlerMatch);
			AddRule(comp, new OccRuleMasterTypeRelationType(comp, relationType, action));
		}

		public void AddRuleSlaveRelation(Type controlerOccType, MatchType controlerMatch, RelationType relationType,
			RelationPrescription action)
		{
			var comp = new TypeComparer(controlerOccType, controlerMatch);
			AddRule(comp, new OccRuleSlaveTypeRelationType(comp, relationType, action));
		}

		#endregion

		/// <summary>
		/// The list is created on the first rule for a key. Equal rules can be added more than
		/// once.
		/// </summary>
		protected void AddRule(TypeComparer controlerOccType, OccRuleBase rule)
		{
			if (!_rules.ContainsKey(controlerOccType))
			{
				_rules.Add(controlerOccType, new List<OccRuleBase>());
			}

			_rules[controlerOccType].Add(rule);
		}

		/// <summary>
		/// Získá seznam pravidel, které se musí ověřit pro daný objekt a relaci
		/// </summary>
		public IEnumerable<OccRuleBase> GetMatchingRules(BaseOccurrence controlerOcc, IRelation relation)
		{
			// Rules are first chosen by the occurrence's type, and the same-named call on that
			// sequence then narrows them by the relation.
			return GetMatchingRules(controlerOcc).GetMatchingRules(controlerOcc, relation);
		}

		public IEnumerable<OccRuleBase> GetMatchingRules(BaseOccurrence controlerOcc)
		{
			// A null occurrence matches no rules, so Match returns false for it.
			if (controlerOcc == null)
			{
				return Enumerable.Empty<OccRuleBase>();
			}
			return GetMatchingRules(controlerOcc.GetType());
		}

		public IEnumerable<OccRuleBase> GetMatchingRules(Type controlerOccType)
		{
			// Rules from every key matching the type are joined in dictionary order.
			return _rules.Where(kvp => kvp.Key.Match(controlerOccType)).SelectMany(kvp => kvp.Value);
		}

		public override bool Match(BaseOccurrence controlerOcc, IRelation relation)
		{
			return GetMatchingRules(controlerOcc).Any(r => r.Match(controlerOcc, relation));
		}
	}

	/// <summary>
	/// An oriented type-to-type rule that applies only to relations the occurrence's organizer
	/// lists among its master relations.
	/// </summary>
	public class OccRuleSlaveTypeMasterType : OccRuleOccTypeOccTypeCondition
	{
		public OccRuleSlaveTypeMasterType(TypeComparer masterComparer, TypeComparer slaveComparer, RelationPrescription action,
			Func<object, object, bool> condition = null)
			: base(masterComparer, slaveComparer, action, condition) { }

		public override bool Match(BaseOccurrence controlerOcc, IRelation relation)
		{
			// The base type and condition check runs only after the relation is found among the
			// master relations.
			return controlerOcc.ParentOrganizer.GetMasterRelationsOcc(controlerOcc).Contains(relation) &&
				base.Match(controlerOcc, relation);
		}

		public override string ToString()
		{
			return "OccType<-OccType (oriented): [" + ControlerComparer + "] [" + SlaveComparer + "]";
		}
	}
}
