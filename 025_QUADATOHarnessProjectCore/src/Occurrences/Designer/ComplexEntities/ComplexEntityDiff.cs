/*
 * Captures a slice of one organizer's content so it can be applied to another organizer. The slice
 * holds the chosen occurrences, the occurrence-to-occurrence and occurrence-to-render relations
 * that touch them, the scene nodes directly under the source root, and the referenced library
 * entries in a private in-memory pool. CreateFull or CreateDiff fill an instance through Create,
 * and Renumber can then give the occurrences fresh IDs across both relation holders.
 * MergeToOrganizer or RemoveFromOrganizer apply the slice to a target or take it out again.
 * DisposeObjects leaves the fields null, so no other member may be used after it.
 */
using QUADATO.Harness.Graphics.Serializers;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.ComplexEntities
{
  public class ComplexEntityDiff
  {
    private List<BaseOccurrence> _occs;
    private RelationHolder2 _rels;
    /// <summary>
    /// Relations from occurrence IDs to renderable IDs; GetNodeID parses the first slave ID of an
    /// occurrence as a Guid.
    /// </summary>
    private RelationHolder2 _occ2rnd;
    private List<SceneNode> _nodes;
    private List<GUIDVer> _gvs;
    /// <summary>
    /// The part of _gvs that the target pool given to Create does not already contain; merge
    /// imports only these entries and removal takes out only these. The constructor leaves this
    /// field null.
    /// </summary>
    private List<GUIDVer> _gvsUniq;
    private ComplexEntityLibPool _libPool;

    public ComplexEntityDiff()
    {
      _occs = new List<BaseOccurrence>();
      _rels = new RelationHolder2();
      _occ2rnd = new RelationHolder2();
      _nodes = new List<SceneNode>();
      _gvs = new List<GUIDVer>();
    }

    public List<BaseOccurrence> Occurrences => _occs;
    public RelationHolder2 Relations => _rels;
    public RelationHolder2 RenderableRelations => _occ2rnd;
    public List<SceneNode> TopNodes => _nodes;
    public List<GUIDVer> LibObjectsUnique => _gvsUniq;

    /// <summary>
    /// Sets __fastDispose on each occurrence before disposing it, then disposes both relation
    /// holders and every top node.
    /// </summary>
    public void DisposeObjects()
    {
      foreach (var bo in _occs)
      {
        bo.__fastDispose = true;
        bo.Dispose();
      }
      _occs = null;
      _rels.Dispose();
      _rels = null;
      _occ2rnd.Dispose();
      _occ2rnd = null;
      foreach (var sn in _nodes)
        sn.Dispose();
      _nodes = null;
      _gvs = null;
      _libPool = null;
    }

    /// <summary>
    /// Maps each old ID to the new one from RenumberItemIgnoreRegistration in the caller's
    /// dictionary. That dictionary must not already hold any of these IDs, or Dictionary.Add
    /// throws. The map is complete before the relation holders and AfterRenumber use it, and the
    /// method returns the same dictionary.
    /// </summary>
    public Dictionary<string, string> Renumber(Dictionary<string, string> renumDict)
    {
      string id;
      foreach (var bo in _occs)
      {
        id = bo.ID;
        renumDict.Add(id, bo.RenumberItemIgnoreRegistration());
      }
      _rels.ReNumber(renumDict);
      _occ2rnd.ReNumber(renumDict);
      foreach (var bo in _occs)
        bo.AfterRenumber(renumDict);
      return renumDict;
    }

    public void MergeToOrganizer(FlexBaseOrganizer target) => MergeToOrganizer(this, target);
    public void RemoveFromOrganizer(FlexBaseOrganizer target) => RemoveFromOrganizer(this, target);

    /// <summary>
    /// Returns Guid.Empty when occ is null or has no renderable relation; a slave ID that is not a
    /// Guid string makes Guid.Parse throw.
    /// </summary>
    public Guid GetNodeID(BaseOccurrence occ)
    {
      var r = new Guid();
      if (occ != null)
      {
        var rel = _occ2rnd.GetSlaves(occ.ID).FirstOrDefault();
        if (rel != null)
          r = Guid.Parse(rel.ID);
      }
      return r;
    }

    public static void MergeToOrganizer(ComplexEntityDiff diff, FlexBaseOrganizer targetOrg)
    {
      if(diff == null || targetOrg == null)
        return;
      var td = targetOrg.GetOrganizerData();
      td.RelOcc_Occ.AddRelations(diff.Relations);
      td.RelOcc_Rend.AddRelations(diff.RenderableRelations);
      // OrderBy is stable, so the other occurrences keep their relative order. The query is lazy
      // and is sorted again by each of the two loops below.
      var orderedOccs = diff.Occurrences.OrderBy(occ => occ is OccSupportPattern ? int.MaxValue : 0); // Support Patterns last
      foreach (var bo in orderedOccs)
      {
        bo.Register();
        bo.ParentOrganizer = targetOrg;
        targetOrg.AddOccurrence(bo, bo.TreeNodeVisible);
      }
      // Second pass; it runs only after every occurrence of the diff has been registered and added
      // to the target.
      foreach (var bo in orderedOccs)
        FixParentOrganizer(bo);
      var root = ComplexEntityUtils.GetRootNode(targetOrg);
      foreach (var n in diff.TopNodes)
        root.SubNodes.Add(n);
      // Library entries are imported through the provider of the diff's private pool, not the
      // source organizer's pool.
      targetOrg.LibraryPool?.ImportLibEntities(diff.LibObjectsUnique, diff._libPool.LibraryProvider);
      // The flattened list includes each top node itself. Loaders that these nodes already own are
      // released before SetUpLoaders receives all of them, with GetNodeID mapping occurrences to
      // node Guids.
      var topNodesFlattened = diff.TopNodes.SelectMany(tn => tn.AllSubNodesWithThis()).ToArray();
      topNodesFlattened.Where(n => n.HasOwnLoader).ForEach(n => n.ReleaseOwnLoader());
      FlexComplexEntity.SetUpLoaders(targetOrg.CurrentView.LoadingContext, diff.Occurrences,
                                     targetOrg.LibraryPool, topNodesFlattened, diff.GetNodeID, SerializerLifetime.LoadingSession);
    }

    public static void RemoveFromOrganizer(ComplexEntityDiff diff, FlexBaseOrganizer targetOrg)
    {
      if(diff == null || targetOrg == null)
        return;
      using(targetOrg.SelectSet.RaiseSelChangedUsing(false, true))
      {
        foreach (var bo in diff.Occurrences)
          targetOrg.RemoveOccurrence(bo);
        var root = ComplexEntityUtils.GetRootNode(targetOrg);
        foreach (var n in diff.TopNodes)
          root.SubNodes.Remove(n);
        targetOrg.LibraryPool?.RemoveGuidVer(diff.LibObjectsUnique); // never remove shared stream objects from the pool!
      }
    }

    /// <summary>
    /// Without a destination, every source occurrence is taken, and because the target pool is null
    /// every library entry counts as unique. With a destination, occurrences it rejects are dropped
    /// and uniqueness is checked against its pool.
    /// </summary>
    public static ComplexEntityDiff CreateFull(FlexBaseOrganizer source, FlexBaseOrganizer destination = null)
    {
      IEnumerable<BaseOccurrence> occs = source.GetOrganizerOccurrences().ToArray();
      LibPoolBase tlp = null;
      if(destination != null)
      {
        occs = occs.Where(bo => destination.AcceptOccurrence(bo)).ToArray();
        tlp = destination.LibraryPool;
      }
      return Create(source, occs, tlp);
    }

    public static ComplexEntityDiff CreateDiff(FlexBaseOrganizer source, FlexBaseOrganizer target)
    {
      // Keeps only source occurrences that are absent from target and that target accepts; ToArray
      // fixes this set before Create runs.
      IEnumerable<BaseOccurrence> occs = ComplexEntityUtils.GetOccsNotInOrg(source.GetOrganizerOccurrences(), target).Where(bo => target.AcceptOccurrence(bo)).ToArray();
      return Create(source, occs, target.LibraryPool);
    }

    private static ComplexEntityDiff Create(FlexBaseOrganizer sourceOrg, IEnumerable<BaseOccurrence> occs, LibPoolBase targetLibpool = null)
    {
      var cediff = new ComplexEntityDiff();
      // Null unless the source is a FlexComplexEntity with a SceneGraphicsRenumber map. Its keys
      // and values are parsed as Guids and applied to the node IDs before the nodes are looked up.
      Dictionary<Guid, Guid> scriptRenumber = (sourceOrg as FlexComplexEntity)?.SceneGraphicsRenumber?.ToDictionary(kvp => Guid.Parse(kvp.Key), kvp => Guid.Parse(kvp.Value));
      cediff._occs = occs.ToList();
      var sOrgData = sourceOrg.GetOrganizerData();
      cediff._rels = GetOccOccRels(sOrgData.RelOcc_Occ, cediff._occs);
      cediff._occ2rnd = GetOccRndRels(sOrgData.RelOcc_Rend, cediff._occs);
      var scRoot = ComplexEntityUtils.GetRootNode(sourceOrg);
      // Keeps only nodes whose parent is the source root; deeper nodes are reached during merge
      // through AllSubNodesWithThis.
      cediff._nodes = ComplexEntityUtils.FindNodes(ComplexEntityUtils.GetNodeGUIDs(cediff._occs.GetIDs(), cediff._occ2rnd).Replace(scriptRenumber), scRoot)
                                        .Where(r => r.Parent == scRoot).ToList();
      // Library references are collected from all occurrences of the source organizer, not only
      // from the selected ones.
      cediff._gvs = sourceOrg.GetOrganzierOccurrencesGuidVers();
      // Example: with source entries A, B and C and a target pool that already holds B, the unique
      // list is A, C.
      cediff._gvsUniq = cediff._gvs.Where(gv => targetLibpool == null || !targetLibpool.ContainsEntity(gv)).ToList();
      // The private pool sits on an in-memory update file; after the entities are imported,
      // PoolToPoolCopy copies from the source pool into it.
      cediff._libPool = new ComplexEntityLibPool(new FlexContainer(FileManager.OpenUpdateMemFile()));
      cediff._libPool.ImportLibEntities(cediff._gvs, sourceOrg.LibraryPool.LibraryProvider);
      ImportDatabase.PoolToPoolCopy(sourceOrg.LibraryPool, cediff._libPool);
      return cediff;
    }

    /// <summary>
    /// This helper and GetOccRndRels differ only in the boolean they pass to GetAllRelations.
    /// </summary>
    private static RelationHolder2 GetOccOccRels(RelationHolder2 sourceHolder, IEnumerable<BaseOccurrence> occs)
    {
      return ComplexEntityUtils.GetAllRelations(sourceHolder, occs.Select(o => o.ID), true);
    }

    private static RelationHolder2 GetOccRndRels(RelationHolder2 sourceHolder, IEnumerable<BaseOccurrence> occs)
    {
      return ComplexEntityUtils.GetAllRelations(sourceHolder, occs.Select(o => o.ID), false);
    }

    /// <summary>
    /// Acts only on an OccWrapTape owned by a FlexDesigner whose graphics are loaded. Each
    /// OccBundle among its parent bundles gets RadiusOrig plus the tape thickness; for example,
    /// RadiusOrig 2.0 and thickness 0.5 give a Radius of 2.5. Because the sum starts from
    /// RadiusOrig rather than Radius, a repeated call does not add the thickness again.
    /// </summary>
    private static void FixParentOrganizer(BaseOccurrence bo)
    {
      switch (bo)
      {
        case OccWrapTape wt:
          if(wt.ParentOrganizer is FlexDesigner && wt.GraphicLoaded)
          {
            foreach (var ob in wt.GetParentBundles())
            {
              if(ob is OccBundle b)
                b.Radius = b.RadiusOrig + (float)wt.Thickness_VH.NumVal;
            }
          }
          break;
      }
    }

  }
}
