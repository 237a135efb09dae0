/*
 * Defines two endpoint occurrences that answer layer, orientation, relation and export queries by
 * walking the relations held in the shared organizer (_organizer). The multilayer endpoint picks a
 * master cable layer by letting each related layer vote for its related ancestors. It then builds
 * its layer list from that master's subpart structure and orients wires with the master bundle.
 * The leading-part endpoint resolves its leading part and virtual leading paths from master
 * relations, and orients wires with the leading part's rotation and the path's per-relation
 * orientation. It reacts to transform and deletion signals coming from those owners and hands its
 * representative queries to the leading part.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Graphics;

using Vector3 = QUADATO.Harness.MathLib.Vector3;
using Point3 = QUADATO.Harness.MathLib.Point3;

using QUADATO.Harness.AppCore;
using CodeGenAttributes = QUADATO.Harness.CodeGenAttributes;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
  /// <summary>
  /// Multilayer endpoint occurrence.
  /// </summary>
  [Serializable, SerializedClass("o3_mlpt")]
  public class OccMultiLayerEndPoint : OccEndPoint
  {
    public OccMultiLayerEndPoint()
      : base()
    {

    }

    public OccMultiLayerEndPoint(FlexBaseOrganizer organizer)
      : base(organizer)
    {
    }

    public override bool IsExportable
    {
      get { return true; }
    }

    /// <summary>
    /// A wire gets a direction only when the master layer is a bundle other than the wire itself;
    /// in every other case the zero vector is returned, including when no master exists.
    /// </summary>
    public override Vector3 GetOrientationForWire(OccControlPath wire)
    {
      IOccCablesSubpart master = GetMasterSubentity();
      if (master != wire && master is IOccBundle bundle)
      {
        return bundle.GetOrientation(this);
      }
      else
      {
        return Vector3.Zero;
      }
    }

    /// <summary>
    /// Keeps only the cable layers that are control paths, in the order GetAllCableLayers produces
    /// them.
    /// </summary>
    public override IEnumerable<IControlPath> GetAllPaths()
    {
      return GetAllCableLayers().FindAll(bo => bo.ObjectIs<IControlPath>()).ConvertAll<IControlPath>(Utils.ConvertAs<IControlPath>);
    }

    /// <summary>
    /// Hidden layers are those reached only through the master's subpart structure, not directly
    /// related to this endpoint. Example: related layers {A, B} with structure also holding C gives
    /// [C], because the master and every directly related layer are removed again here.
    /// </summary>
    public List<OccControlPath>GetAllHiddenCableLayers()
    {
      var layers = GetAllCableLayers().OfType<OccControlPath>().ToList();
      foreach (OccControlPath layer in _organizer.GetMasterOccsIs<IOccCablesSubpart, IOccCablesSubpart>(this).OfType<OccControlPath>())
      {
        if (layers.Contains(layer))
        {
          layers.Remove(layer);
        }
      }
      return layers;
    }

    /// <summary>
    /// Get all cable layers related to specific multilayer endpoint.
    /// </summary>
    /// <returns></returns>
    public List<IOccCablesSubpart> GetAllCableLayers()
    {
      // With no related layers there is no master, so the result is an empty list.
      var master = GetMasterSubentity();

      if (master == null)
        return new List<IOccCablesSubpart>();

      var layers = new List<IOccCablesSubpart>();
      layers.Add(master);

      //remove unnecessary branches
      var structure = master.GetSubpartsStructure();

      // Each directly related layer other than the master is passed to RemoveRecursive on the
      // master's structure, so the later pass over the structure does not add it again, and it is
      // appended right after the master.
      foreach (IOccCablesSubpart slave in _organizer.GetMasterOccsIs<IOccCablesSubpart, IOccCablesSubpart>(this))
      {
        if (slave != master)
        {
          structure.RemoveRecursive(slave);

          if (!layers.Contains(slave))
            layers.Add(slave);
        }
      }

      //add remaining layers;
      foreach (var layer in structure.Values.SelectMany(l => l).Concat(structure.Keys).Distinct())
      {
        // The final order is the master first, then directly related layers in organizer order,
        // then what is left of the structure (values flattened, then keys); Distinct plus the
        // Contains check keep each layer once.
        if (!layers.Contains(layer))
          layers.Add(layer);
      }

      return layers;
    }

    /// <summary>
    /// Gets master subentity.
    /// </summary>
    /// <returns></returns>
    public IOccCablesSubpart GetMasterSubentity()
    {
      // Every directly related layer starts at zero votes, and Dictionary.Add throws if the
      // organizer yields the same layer twice.
      var votingDict = new Dictionary<IOccCablesSubpart, int>();

      //start with slaves
      foreach (var slave in _organizer.GetMasterOccsIs<IOccCablesSubpart, IOccCablesSubpart>(this))
      {
        votingDict.Add(slave, 0);
      }

      //vote
      foreach (IOccCablesSubpart layer in new List<IOccCablesSubpart>(votingDict.Keys))
      {
        var parentLayer = layer;

        // Walks the whole parent chain until GetParentEntity returns null, giving one vote to each
        // ancestor that is itself related. Example: related A, B, C with A parent of B and B
        // parent of C: C votes for B and A, B votes for A, so A=2, B=1, C=0.
        while ((parentLayer = parentLayer.GetParentEntity()) != null)
        {
          if (votingDict.ContainsKey(parentLayer))
          {
            votingDict[parentLayer]++;
          }
        }
      }

      //fetch master layer
      IOccCablesSubpart master = null;
      foreach (var pair in votingDict)
      {
        // The comparison is strict, so on equal votes the entry met first in enumeration stays
        // master; an empty dictionary leaves master null.
        if (master == null || pair.Value > votingDict[master])
        {
          master = pair.Key;
        }
      }

      return master;
    }

    private List<IOccCablesSubpart> GetLayersBetween(IOccCablesSubpart slave, IOccCablesSubpart master)
    {
      if (master == null || slave == null)
        return new List <IOccCablesSubpart>(); ;

      IOccCablesSubpart parent = slave;
      List<IOccCablesSubpart> layers = new List<IOccCablesSubpart>();
      layers.Add(slave);
      while (parent != null)
      {
        parent = parent.GetParentEntity(); //parent of slave

        if (parent == master) //if parent of current is the master one, break
        {
          break;
        }

        layers.Add(parent);
      }
      //INVALID CASE (probably) doesn't have to be handled
      if (parent != null)
      {
        layers.Add(parent); //adding master layer
      }
      else
      {
        return new List<IOccCablesSubpart>();
      }
      return layers;
    }
  }

    /// <summary>
    /// End point of leading path.
    /// </summary>
    [Serializable, SerializedClass("o3_eptlp")]
    [QUADATO.Harness.CodeGenAttributes.ApiClass(ApiName = "OccWsLeadingPartEndPoint", DocumentSelection = QUADATO.Harness.CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Workspace)]
    [QUADATO.Harness.CodeGenAttributes.ApiClass(ApiName = "OccWdLeadingPartEndPoint", DocumentSelection = QUADATO.Harness.CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Workdesk)]
    public class OccEndPointLeadingPart : OccEndPoint, ITransformRelatedObjects, ITypedGraphOcc<R3DEndPoint>, IEndPointLeadingPart
    {
     

      /// <summary>
      /// Persisted under the "rndid" key.
      /// </summary>
      [Serialized("rndid")]
      public string OriginalRenderableID = "";


      /// <summary>
      /// Looked up through the organizer on every access, with no caching: the first master
      /// occurrence that is an OccLeadingPart, or null when none is related.
      /// </summary>
      public OccLeadingPart LeadingPart
      {
          get
          { 
                return this._organizer.GetMasterOccsFirstIs<OccLeadingPart>(this) as OccLeadingPart;
          }
      }

      #region constructors

      public OccEndPointLeadingPart() : base()
      {

      }

      public OccEndPointLeadingPart(FlexBaseOrganizer organizer) : base(organizer)
      {

      }

      #endregion

      /// <summary>
      /// Yields exactly one item, the leading part, which may be null.
      /// </summary>
      public IEnumerable<BaseOccurrence> GetTransformableOccurrences()
      {
            yield return LeadingPart;
      }

      /// <summary>
      /// Without an organizer the endpoint has no leading paths; otherwise these are the virtual
      /// leading paths that are masters of this endpoint.
      /// </summary>
      public IEnumerable<OccVirtualLeadingPath> GetLeadingPaths()
      {
          if (_organizer == null)
              return Enumerable.Empty<OccVirtualLeadingPath>();

          return _organizer.GetMasterOccs<OccVirtualLeadingPath, OccVirtualLeadingPath>(this);
      }

      /// <summary>
      /// Scans this endpoint's master relations and returns the Order of the first one whose master
      /// is the given path (matched by ID), or -1 if none matches. GetOrientationForWire uses this
      /// value as an index into the path's Orientations.
      /// </summary>
      public int GetRelationOrder(OccVirtualLeadingPath vlp)
      {
          foreach (var relation in _organizer.GetMasterRelationsOcc(ID, false))
          {
              var master = _organizer.GetOccurrenceByRel(relation) as OccVirtualLeadingPath;

              if (master == null)
                  continue;

              if (master.ID == vlp.ID)
                  return relation.Order;
          }

          return -1;
      }

      /// <summary>
      /// Returns the first endpoint slaved to the path that is not this one, or null when there is
      /// none or no organizer.
      /// </summary>
      public OccEndPointLeadingPart GetOpositePoint(OccVirtualLeadingPath path)
      {
          if (_organizer == null)
              return null;

          foreach (OccEndPointLeadingPart eplp in _organizer.GetSlavedOccs<OccEndPointLeadingPart,OccEndPointLeadingPart>(path))
              if (eplp.ID != _ID)
                  return eplp;

          return null;
      }

      /// <summary>
      /// Gathers the endpoints slaved to each master leading path and then drops this endpoint. No
      /// deduplication is done, so an endpoint that shares two paths with this one appears twice.
      /// </summary>
      public List<OccEndPointLeadingPart> GetOpositePoints()
      {
          if (_organizer == null)
              return new List<OccEndPointLeadingPart>();

          var occs = new List<OccEndPointLeadingPart>();

          foreach (OccVirtualLeadingPath vlp in _organizer.GetMasterOccs<OccVirtualLeadingPath, OccVirtualLeadingPath>(this))
              occs.AddRange(_organizer.GetSlavedOccs<OccEndPointLeadingPart, OccEndPointLeadingPart>(vlp));

          List<OccEndPointLeadingPart> filtered = new List<OccEndPointLeadingPart>();

          foreach (OccEndPointLeadingPart eplp in occs)
              if (eplp.ID != _ID)
                  filtered.Add(eplp);

          return filtered;
      }

      /// <summary>
      /// True when at least one bundle owning the wire's routing relation path is also one of this
      /// endpoint's leading paths.
      /// </summary>
      public bool IsInLeadingPath(OccControlPath path)
      {
          List<IOccBundle> wireOwningBundles = _organizer.GetMasterOccsIs<IOccBundle, IOccBundle>(OccControlPath.GetForRouting_RelationPath(path)).ToList();
          IEnumerable<IOccBundle> occs = wireOwningBundles.Intersect(GetLeadingPaths());
          return occs.Any();
      }

      public override bool IsExportable	
	{
        get { return true; }
	}

      public override List<string> ElOptionsIDs
      {
          get {
              if (_organizer != null)
              {
                  IEnumerable<BaseOccurrence> lenghts = _organizer.GetMasterOccs<IFlexibleLength, BaseOccurrence>(this);
                  Dictionary<string, string> globalOptions = new Dictionary<string, string>();
                  foreach (BaseOccurrence lenbo0 in lenghts.Concat(_organizer.GetMasterOccsIs<OccLeadingPart, BaseOccurrence>(this)))
                  {
                       if (lenbo0.ElOptionsIDs.Count == 0)
                       {
                           globalOptions.Clear();
                           break;
                       }
                      foreach (string s in lenbo0.ElOptionsIDs)
                      {
                          if (!globalOptions.ContainsKey(s))
                              globalOptions.Add(s,s);
                      }


                      List<string> strings = new List<string>();
                      strings.AddRange(globalOptions.Values);
                      return strings;

                  }

              }

              return new List<string>();

          }
          set {
              base.ElOptionsIDs = value;
          }
      }

      /// <summary>
      /// Anything the base hides stays hidden; translation, rotation and the lock replacement are
      /// also hidden here, and everything else is shown.
      /// </summary>
      public override bool ShowProperty(string name)
      {
        if (!base.ShowProperty(name))
          return false;

        switch (name)
        {
          case nameof(Translation_VH):
          case nameof(Rotation_VH):
          case nameof(LockedToConnector):    //Replacement for DPH attribute "Locked"
            return false;

          default:
              return true;
        }

      }
	
      /// <summary>
      /// The main renderable's first child is returned, or null when there is no renderable or it
      /// has no children.
      /// </summary>
      public override IRenderable GetSpecialRenderable()
      {
          //grandparenting fix (for legacy documents)
          IRenderable eQP = GetRenderable();

          if (eQP == null)
              return null;

          foreach (IRenderable r in eQP.Children)
              return r;

          return null;
      }

        /// <summary>
        /// A leading path counts only when it is both a master of this endpoint and a
        /// GeometryReference master of the wire's routing path. The first such path found in this
        /// endpoint's leading-path order decides the result; otherwise the base orientation is
        /// used.
        /// </summary>
        public override Vector3 GetOrientationForWire(OccControlPath wire)
        {
            IEnumerable<OccVirtualLeadingPath> lps = this.GetLeadingPaths();

            List<OccVirtualLeadingPath> relations = new List<OccVirtualLeadingPath>();

            foreach (var relation in _organizer.GetMasterRelationsOcc(OccControlPath.GetForRouting_RelationPath(wire).ID, false))
            {
                // The cast yields null for masters that are not virtual leading paths, and those
                // nulls never match an entry of lps.
                if (relation.Type == RelationType.GeometryReference)
                    relations.Add(_organizer.GetOccurrenceByRel(relation) as OccVirtualLeadingPath);
            }

            Matrix4 identity = Matrix4.Identity;

            if (LeadingPart != null)
            {
                identity = LeadingPart.Transform.Matrix;
            }

            // Clearing the translation leaves only the linear part of the leading part's
            // transform, so it turns the direction vector without shifting it.
            identity.Translation = Vector3.Zero;

            foreach (OccVirtualLeadingPath lp in lps)
            {
                if (relations.Contains(lp))
                {
                    // This endpoint's relation order on the path selects which stored orientation
                    // to use, and that orientation is then carried into the leading part's frame.
                    Vector3 o = identity * lp.Orientations[this.GetRelationOrder(lp)];
                    return o;
                }
            }

            return base.GetOrientationForWire(wire);
        }
        /// <summary>
        /// The radius is not recomputed and setvalue is ignored; the current Radius is returned as
        /// is.
        /// </summary>
        public override float UpdateRadius(bool setvalue)
        {
            return this.Radius;
        }

      public override float UpdateRadius2(bool setvalue)
      {          
          // Only endpoints whose leading part is a loop use the base radius computation; all
          // others keep the fixed radius.
          if (_organizer.GetMasterOccsFirst<OccLoop>(this) != null)
              return base.UpdateRadius2(setvalue);
          else
              return UpdateRadius(setvalue);
      }

      /// <summary>
      /// Translation, rotation or scale coming from the leading part goes to HandleTransformations.
      /// Deletion of the leading part or a virtual leading path, or of a control path when the
      /// leading part is a loop, queues this endpoint's own deletion and passes BeingDeleted on.
      /// Deletion of any other control path only invalidates the relation and refreshes the radius.
      /// </summary>
      public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue,
                                                                out RelationAction outAction, out object outData, bool useSnapshot)
        {
            // Defaults for every other signal: no commands, propagation continues, and the action
            // becomes Nothing.
            var allDCI = new List<DynamicCommandItem>();
            outData = null;
            outContinue = true;
            outAction = RelationAction.Nothing;
            outForcedInvoker = null;

            if (action == RelationAction.Translation || action == RelationAction.Rotation || action == RelationAction.Scale)
                if (prevInvoker is OccLeadingPart)
                {
                    allDCI = this.HandleTransformations(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
                    return allDCI;
                }

            if (action == RelationAction.BeingDeleted)
            {
                if (prevInvoker is OccLeadingPart ||
                    prevInvoker is OccVirtualLeadingPath ||
                    (prevInvoker is OccControlPath && LeadingPart is OccLoop))
                {
                    var dci = new DynamicCommandItem(this, DynamicCommands.BeingDeletedCommand);
                    outContinue = true;
                    outAction = RelationAction.BeingDeleted;
                    outData = null;
                    allDCI.Add(dci);
                }
                else if (prevInvoker is OccControlPath)
                {
                    _organizer.SetRelationsValidity(prevInvoker as BaseOccurrence, this, false);
                    UpdateRadius(true);
                }
            }
            return allDCI;
        }

        public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data,
                                out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
        {
            if (action == RelationAction.Translation)
            {
                // Only translation stores a snapshot, holding translation, rotation, scale and the
                // full matrix in the custom storage; other actions still pass their action on
                // unchanged.
                this._internalCustomStorage = new TransformSnapshot(this.Translation, this.Rotation, this.Scale, this.Transform.Matrix);
            }

            outData = null;
            outAction = action;
            outForcedInvoker = null;
            outContinue = true;
        }

        public override void UpdateStyle(bool tryKeepRndColor = true)
        {
            //intentionally empty
        }

        /// <summary>
        /// No control-point renderable is built for this endpoint type.
        /// </summary>
        protected override R3DControlPoint CreateRenderable(Point3 center, float radius)
        {
          return null;
        }

      public override void UpdateTreeviewVisibilityRels(bool updateTreeview)
      {
        foreach (var r in this.GetAllPaths())
        {
          // Passes true to SetRelationsVisibility only for virtual leading paths and false for
          // every other path, then reloads the treeview entry once at the end.
          _organizer.SetRelationsVisibility(r as BaseOccurrence, this, Utils.IsTypeof<OccVirtualLeadingPath>(r), false);
        }

        _organizer.ReloadOccInTreeview(this, updateTreeview);
      }

      public override BaseOccurrence GetComplexEntityRepresentative()
      {
          // Complex-entity and assembly queries both resolve to the leading part.
          return LeadingPart;
      }

      public override BaseOccurrence GetCableUnitRepresentative()
      {
            // Returns null when no leading part is related.
            return LeadingPart?.GetCableUnitRepresentative();
      }

        public override BaseOccurrence GetAssemblyRepresentative()
        {
            return LeadingPart;
        }

        public R3DEndPointLib ToTypedRenderable()
        {
            // Built on GetSpecialRenderable, so the result is the main renderable's first child
            // when that child is an R3DEndPointLib, and null otherwise.
            return GetSpecialRenderable() as R3DEndPointLib;
        }
    }
}
