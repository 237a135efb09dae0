/*
 * Holds the data model for cable wiring and structure. CableConnectorMapping stores two end
 * connector references and a list of rows, each tying a pin on the first connector and a pin on
 * the second to a wire ID. ListEntity is a generic, self-typed tree node with a generated GUID ID;
 * its Add, InsertAt and Remove keep parent links in step with child lists, and AfterDeserialize
 * restores the links. CableEntity builds on it with per-child-type holding rules, recursive
 * cloning, and an outside-diameter calculation that feeds child diameters into a bundle algorithm.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Serialization.Interfaces;


namespace QUADATO.Harness.Core.LibEntities
{
    /// <summary>
    /// Persisted as the cable_cnn_mapping blob that CableBase saves and loads; the Serialized tags
    /// name each stored field.
    /// </summary>
    [SerializedClass("cbl_mapping")]
    public class CableConnectorMapping : IUpdatableReportable<CableConnectorMappingEntity>, IReportable<CableConnectorMappingEntity>
    {
        /// <summary>
        /// Public fields, so CableBase can pass them by ref to TryUpdateLinkedEntity and set them
        /// to null in CheckMapping.
        /// </summary>
        [Serialized("cnn1")]
        public GUIDVerClass Cnn1;
        [Serialized("cnn2")]
        public GUIDVerClass Cnn2;

        /// <summary>
        /// Rows are added through AddEmptyItem and removed from outside through Entities, as
        /// CableBase.CheckMapping does.
        /// </summary>
        [Serialized("ents")]
        List<CableConnectorMappingEntity> _entities;

        #region CTORs
        public CableConnectorMapping()
        {
            _entities = new List<CableConnectorMappingEntity>();
        }

        public CableConnectorMapping( GUIDVerClass c1,GUIDVerClass c2):this()
        {
            Cnn1 = c1;
            Cnn2 = c2;
        }
        #endregion

        public List<CableConnectorMappingEntity> Entities { get { return _entities; } }

        /// <summary>
        /// Linear scan using ordinal string equality; true as soon as any row references the wire
        /// ID.
        /// </summary>
        public bool ContainsWire(string id)
        {
            foreach (CableConnectorMappingEntity pin in _entities)
                if (pin.ID_Wire == id)
                    return true;
            return false;
        }

        #region ___WRITING___

        public void Delete(CableConnectorMappingEntity what)
        {
        }

        //IUpdatable
        public CableConnectorMappingEntity AddEmptyItem()
        {
            // The row is appended before it is returned, so callers fill it in place. Its IDs
            // start null and NotConnected starts false. No DataChanged event is raised here.
            var retVal = new CableConnectorMappingEntity();
            _entities.Add(retVal);
            return retVal;
        }

        #endregion

        #region ___IUPDATABLEREPORTINTERFACE___

        public event EventHandler DataChanged;

        /// <summary>
        /// The event fires only when a caller invokes this method; the writing methods in this
        /// class do not invoke it.
        /// </summary>
        public void OnDataChange()
        {
            if (DataChanged != null)
                DataChanged(this, EventArgs.Empty);
        }

        public System.Collections.Generic.IEnumerable<CableConnectorMappingEntity> Iterator
        {
            get { return _entities; }
        }

        public int Count
        {
            get { return _entities.Count; }
        }
        #endregion
    }

    /// <summary>
    /// One mapping row: a pin ID on each connector and the wire between them. Rows marked
    /// NotConnected, or with an empty pin ID, are kept by CheckMapping's pruning.
    /// </summary>
    [SerializedClass("cbl_mapp_ent")]
    public class CableConnectorMappingEntity
    {
        [Serialized("p1")]
        public string ID_P1;
        [Serialized("p2")]
        public string ID_P2;
        [Serialized("w")]
        public string ID_Wire;
        [Serialized("nc")]
        public bool NotConnected;
        public CableConnectorMappingEntity()
        { }
        public CableConnectorMappingEntity(string p1, string p2, string w)
        {
            this.ID_P1 = p1;
            this.ID_P2 = p2;
            this.ID_Wire = w;
        }
    }

    /// <summary>
    /// "Infrastructure" class for implementing "trees" such as structures and cable wires.
    /// </summary>
    public class ListEntity<S> : ITreeEntityDescriptor<S>, ITreeEntity<S>, IIDentifiable, IParentOf<S>, IChildOf<S>, INameable, IFlexSerializable, ICustomSerializable
        where S : ListEntity<S>
    {
        #region Fields

        /// <summary>
        /// Serialized child list. Parent links are not stored and are rebuilt in AfterDeserialize.
        /// </summary>
        [Serialized("children")]
        protected List<S> _children;

        /// <summary>
        /// Generated as a GUID string by the constructor. A clone gets a new one unless it is told
        /// to preserve IDs.
        /// </summary>
        [Serialized("id", true)]
        protected string _ID; // Entity ID

        [Serialized("name")]
        protected string _Name; // Entity name

        /// <summary>
        /// Not serialized; AfterDeserialize restores it from the parent's child list.
        /// </summary>
        [NonSerialized]
        protected S _Parent;

        #endregion

        #region Constructor(s)

        public ListEntity()
        {
            _children = new List<S>();
            _ID = QUADATO.Harness.MathLib.Utils.GuidUtils.GenerateGUID();
            _Name = "";
        }
        public ListEntity(S parent)
            : this()
        {
            _Parent = parent;
        }
        #endregion

        #region Public methods & properties

        /// <summary>
        /// Appends the child and makes this node its parent. The child is not taken out of a
        /// previous parent's list, so moving a node needs Remove on the old parent first.
        /// </summary>
        public void Add(S what)
        {
            _children.Add(what);
            // The cast succeeds when this node's runtime type is an S, which the self-referencing
            // constraint expects of derived classes.
            what._Parent = (S)this;
        }

        public void AddRange(IEnumerable<S> list)
        {
            foreach (var item in list)
            {
                this.Add(item);
            }
        }

        /// <summary>
        /// Same parent handling as Add. List.Insert accepts an index from 0 through ChildCount.
        /// </summary>
        public void InsertAt(int index, S what)
        {
            _children.Insert(index, what);
            what._Parent = (S)this;
        }

        /// <summary>
        /// The parent link is reset even when the item was not in this list.
        /// </summary>
        public void Remove(S what)
        {
            _children.Remove(what);
            what._Parent = default(S);
        }

        public void Clear()
        {
        }

        /// <summary>
        /// Clears to children of the children of the current ENTITY
        /// </summary>
        /// <param name="l"></param>
        private void RecClear(IEnumerable<S> l)
        {
            foreach (var e in l)
                RecClear(e._children);
            foreach (var item in _children)
            {
                item._Parent = default(S);
            }
            _children.Clear();
        }
        /// <summary>
        /// Follows List indexing, so an index outside 0 through ChildCount - 1 throws.
        /// </summary>
        public S this[int idx]
        {
            get { return _children[idx]; }
        }
        [Browsable(false)]
        public int ChildCount
        {
            get { return _children.Count; }
        }
        [Browsable(false)]
        public IEnumerable<S> Children
        {
            get { return _children; }
        }
        public string ID
        {
            get { return _ID; }
        }
        [Editable(Name = "pgnName",
            Description = "pgdName", Category = "pgcProperties")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        [Browsable(false)]
        public virtual S Parent
        {
            get
            {
                return _Parent;
            }
        }
        #region ___ITreeEntityDescriptor___
        [Browsable(false)]
        public virtual bool  TreeNodeVisible
        {
            get
            {
                return (true);
            }
            set
            {
                return;
            }
        }
        [Browsable(false)]
        public virtual bool Visible
        {
            get
            {
                return (true);
            }
            set
            {
                return;
            }
        }
        /// <summary>
        /// Goes through the virtual Visible setter, so the effect depends on a subclass override;
        /// in the base class, Visible stays true.
        /// </summary>
        public void SetVisibility(bool visible, object caller)
        {
            this.Visible = visible;
        }

        public event EventHandler VisibleChanged;

        protected void OnVisibleChanged()
        {
            if (VisibleChanged != null)
            {
                VisibleChanged(this, EventArgs.Empty);
            }
        }
        #endregion
        #region ___SERIALIZATION___
        public void BeforeDeserialize()
        {
            
        }

        public void BeforeSerialize()
        {
            
        }

        public void AfterSerialize()
        {
            
        }

        /// <summary>
        /// Relinks only the direct children of this node.
        /// </summary>
        public void AfterDeserialize()
        {
            foreach (var child in _children)
                child._Parent = (S)this;
        }
        #endregion
        #endregion


        /// <summary>
        /// Every field is serialized, whatever its name.
        /// </summary>
        public bool ShouldSerialize(string fieldName)
        {
            return true;
        }
    }

    /// <summary>
    /// Represents the base entity of a cable structure.
    /// This class defines or introduces the basics of a cable entity.
    /// </summary>
    [SerializedClass("cbl_ent")]
    public abstract class CableEntity : ListEntity<CableEntity>
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public CableEntity()
            : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">Parent entity</param>
        public CableEntity(CableEntity parent)
            : base(parent)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public CableEntity(string name)
            : base()
        {
            _Name = name;
        }

        /// <summary>
        /// Override this to prevent holding Insulator objects
        /// </summary>
        public virtual bool CanHoldInsulator()
        {
            return true;
        }

        /// <summary>
        /// Override this to prevent holding Wire objects
        /// </summary>
        public virtual bool CanHoldWire()
        {
            return true;
        }

        /// <summary>
        /// Override this to prevent holding Shield objects
        /// </summary>
        public virtual bool CanHoldShield()
        {
            return true;
        }

        /// <summary>
        /// Override this to prevent holding Twist objects
        /// </summary>
        public virtual bool CanHoldTwist()
        {
            return true;
        }

        /// <summary>
        /// Override this to prevent holding Relief objects
        /// </summary>
        public virtual bool CanHoldRelief()
        {
            return true;
        }

        /// <summary>
        /// Override this to specify the object types that may be held as children inside this entity.
        /// </summary>
        public bool CanHoldChildren(CableEntity e)
        {
            // Tests run in the order shown, and any entity type not listed here is accepted.
            if (e is CableEntInsulator)
                return CanHoldInsulator();
            if (e is CableEntTwist)
                return CanHoldTwist();
            if (e is CableEntWire)
                return CanHoldWire();
            if (e is CableEntShield)
                return CanHoldShield();
            if (e is CableEntRelief)
                return CanHoldRelief();
            return true;
        }

        public void ReplaceChildrenList(IEnumerable<CableEntity> children)
        {
            // Replaces the list wholesale, unlike Add: the new children's parent links are not
            // set, and the old children's links are not cleared.
            _children = new List<CableEntity>(children);
        }
        public CableEntity Clone(bool preserveIDs)
        {
            // Activator.CreateInstance needs a public parameterless constructor on the runtime
            // type. The new instance gets a fresh GUID from the ListEntity constructor, and
            // FillClone overwrites it only when preserveIDs is true.
            var ceClone = (CableEntity)Activator.CreateInstance(this.GetType());
            FillClone(ceClone, preserveIDs);
            return ceClone;
        }

        #region ___INTERFACE___ (SERIALIZATION)

        #region Needed for shallow cloning

        protected virtual void FillClone(CableEntity ceClone, bool preserveIDs)
        {
            // Fill properties
            ceClone._Name = this._Name;
            // The clone shares the source's parent, although that parent's child list does not
            // contain the clone. Children are cloned recursively and re-parented to the clone
            // through Add.
            ceClone._Parent = this._Parent;
            if (preserveIDs)
                ceClone._ID = this._ID;
            foreach (CableEntity ce in this._children)
            {
                ceClone.Add(ce.Clone(preserveIDs));
            }
        }

        #endregion

        #endregion
        public float ComputeOutsideDiameter()
        {
            // Collects one diameter per direct child. A wire gives its outer diameter. An
            // insulator gives twice its thickness plus its own children's diameter. A shield gives
            // its children's diameter, passed through its float overload when it acts as a wire. A
            // twist gives its children's diameter. Other child types are skipped. Example: an
            // insulator 0.5 thick around content measuring 2.0 contributes 3.0.
            var d = new List<float>();
            
            foreach (var c in Children)
            {
                if (c is CableEntWire)
                {
                    d.Add((float)(c as CableEntWire).OutDiameter_VH.NumVal);
                }
                else if (c is CableEntInsulator)
                {
                    d.Add((float)(c as CableEntInsulator).Thickness_VH.NumVal * 2f + c.ComputeOutsideDiameter());
                }
                else if (c is CableEntShield)
                {
                    var c1 = (c as CableEntShield);
                    var d1 = c.ComputeOutsideDiameter();
                    if (c1.ActAsWire)
                    {
                        d.Add(c1.ComputeOutsideDiameter(d1));
                    }
                    else
                    {
                        d.Add(d1);
                    }
                }
                else if (c is CableEntTwist)
                {
                    d.Add(c.ComputeOutsideDiameter());
                }
            }
            // The collected values go to BundleDiameter.GetBundleRadius with BDA_SMARTSOLVE, and
            // the result is returned unchanged. An entity with no qualifying children passes an
            // empty array.
            return MathLib.Algorithms.BundleDiameter.GetBundleRadius(MathLib.Algorithms.BundleDiamAlg.BDA_SMARTSOLVE, d.ToArray());

        }
    }
}
