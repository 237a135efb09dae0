using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Reflection;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Relations;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules
{
    /// <summary>
    /// A rule decides whether it applies to a controller occurrence and one of its relations;
    /// Effect is what the solver does with the related occurrence.
    /// </summary>
    public abstract class OccRuleBase
    {
        private readonly RelationPrescription _effect;
        public abstract bool Match(BaseOccurrence controlerOcc, IRelation relation);
        protected OccRuleBase(RelationPrescription effect)
        {
            _effect = effect;
        }

        public RelationPrescription Effect => _effect;
    }

    #region OccRuleOccTypeBase
    public abstract class OccRuleOccTypeBase : OccRuleBase
    {
        private readonly TypeComparer _controlerComparer;

        protected OccRuleOccTypeBase(TypeComparer controlerComparer, RelationPrescription action) : base(action)
        {
            this._controlerComparer = controlerComparer;
        }

        public TypeComparer ControlerComparer => _controlerComparer;

        /// <summary>
        /// Compares the runtime type of the controller, so derived classes match or not depending
        /// on the comparer's match type.
        /// </summary>
        protected bool MatchControler(Type controlerType)
        {
            return _controlerComparer.Match(controlerType);
        }
    }
    #endregion

    #region OccRuleOccTypeOccType

    /// <summary>
    /// Occ Rule is used to link two occurrences in one rule. It is oriented, due to the Components names are definded
    /// as "controler" and "slave".
    /// It is needed in a situation, when first occurrence defines the presence of the second one. Acts only one way.
    /// </summary>
    public class OccRuleMasterTypeSlaveType : OccRuleOccTypeOccTypeCondition
    {
        public OccRuleMasterTypeSlaveType(TypeComparer controlerComparer, TypeComparer slaveComparer, RelationPrescription action, Func<object, object, bool> condition = null) :
            base(controlerComparer, slaveComparer, action, condition)
        {
        }

        public override bool Match(BaseOccurrence controlerOcc, IRelation relation)
        {
            // The orientation check runs first, so the type and condition checks are skipped for
            // relations where the controller is not the master.
            IEnumerable<IRelation> rel = controlerOcc.ParentOrganizer.GetSlaveRelationsOcc(controlerOcc);
            return rel.Contains(relation) && base.Match(controlerOcc, relation);
        }

        #region ToString()
        public override string ToString()
        {
            return "OccType->OccType (oriented): [" + ControlerComparer.ToString() + "] [" + SlaveComparer.ToString() + "]";
        }
        #endregion
    }

    /// <summary>
    /// Occ Rule is used to link two occurrences in one rule. It is not oriented, due to the Components names are
    /// just definded as "controler" and "slave" only by chance, and are meant in a pair.
    /// It is needed in a situation, when first occurrence is closely bound to the second one. Acts both ways.
    /// </summary>
    public class OccRuleOccTypeOccTypeCondition : OccRuleOccTypeOccType
    {
        private readonly Func<object, object, bool> _condition;

        public OccRuleOccTypeOccTypeCondition(TypeComparer controlerComparer, TypeComparer slaveComparer, RelationPrescription action, Func<object, object, bool> condition) :
            base(controlerComparer, slaveComparer, action)
        {
            _condition = condition;
        }

        public override bool Match(BaseOccurrence controlerOcc, IRelation relation)
        {
            // The slave is taken from the relation itself; it is null when the relation object is
            // not a BaseOccurrence, and the condition receives that null.
            BaseOccurrence slaveOcc = relation.GetObject() as BaseOccurrence;
            // A null condition means the type match alone decides; the condition is only invoked
            // after the types match.
            return base.Match(controlerOcc, relation) && 
                    (_condition == null || _condition.Invoke(controlerOcc, slaveOcc));
        }

        #region ToString()
        public override string ToString()
        {
            return "OccType<->OccType (conditioned): [" + ControlerComparer.ToString() + "] [" + SlaveComparer.ToString() + "]";
        }
        #endregion
    }

    #endregion

    #region OccRuleOccTypeRelType
    /// <summary>
    /// Occ Rule between OccurrenceType and Relation Type. Checking the derivations of the controler occurrence and compare
    /// the type of the relation which is attached. If types are same then return true.
    /// </summary>
    public class OccRuleOccTypeRelType : OccRuleOccTypeBase
    {
        protected RelationType _relType;

        public OccRuleOccTypeRelType(TypeComparer controlerComparer, RelationType relationType, RelationPrescription action) :
                base(controlerComparer, action)
        {
            _relType = relationType;
        }

        public OccRuleOccTypeRelType(Type controlerOccType, MatchType controlerMatch, RelationType relationType, RelationPrescription action) :
            this(new TypeComparer(controlerOccType, controlerMatch), relationType, action)
        {
        }

        public override bool Match(BaseOccurrence controlerOcc, IRelation relation)
        {
            // Null controller or relation yields false rather than throwing.
            return controlerOcc != null && MatchControler(controlerOcc.GetType()) && relation != null && relation.Type == _relType;
        }

        #region ToString()
        public override string ToString()
        {
            return "OccType<->RelationType : [" + ControlerComparer.ToString() + "] " + _relType.ToString();
        }
        #endregion
    }
    #endregion

    #region OccRuleOccType
    public class OccRuleOccTypeOccType : OccRuleOccTypeBase
    {
        private readonly TypeComparer _slaveComparer;

        public OccRuleOccTypeOccType(TypeComparer controlerComparer, TypeComparer slaveComparer, RelationPrescription action) :
            base(controlerComparer, action)
        {
            _slaveComparer = slaveComparer;
        }

        public OccRuleOccTypeOccType(Type controlerOccType, MatchType controlerMatch, Type slaveOccType, MatchType slaveMatch, RelationPrescription action) :
            this(new TypeComparer(controlerOccType, controlerMatch), new TypeComparer(slaveOccType, slaveMatch), action)
        {
        }

        public TypeComparer SlaveComparer => _slaveComparer;

        public override bool Match(BaseOccurrence controlerOcc, IRelation relation)
        {
            // Unlike the relation-type rule, a null controller with a non-null relation throws
            // here, because ParentOrganizer is read before the null check.
            object slave = relation != null ? controlerOcc.ParentOrganizer.GetOccurrenceByRel(relation) : null;
            // False when the organizer finds no occurrence for the relation.
            return controlerOcc != null && MatchControler(controlerOcc.GetType()) && slave != null && 
                    _slaveComparer.Match(slave.GetType());
        }

        #region ToString()
        public override string ToString()
        {
            return "OccType<->OccType : [" + ControlerComparer.ToString() + "] [" + _slaveComparer.ToString() + "]";
        }
        #endregion
    }
    #endregion
}
