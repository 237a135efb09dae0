/*
 * Replaces a leading part occurrence in a harness design with a part loaded from the library,
 * moving clips, wires and bundles from the old part's points to same-named points on the new part.
 * TestOcc loads a temporary copy of the candidate part and checks that each clip carrying wires
 * and each bundle end point has a same-named counterpart. It also uses findMapping to check that
 * each wire's end points and virtual path can be matched, and then removes the copy. Replace
 * renames the new part and reconnects clips, wires and bundles in that order, using the same
 * findMapping results. It then moves attached parts and properties and queues deletion of the old
 * part.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Actuator.Commands.CommonOcc;

namespace QUADATO.Harness.Actuator.Commands.Designer.Replace
{
  /// <summary>
  /// Base class for Leading part or Clip point
  /// </summary>
  public abstract class CmdD3DReplaceLPBase<T, LibT> : CmdD3DReplaceBaseWithGraphics<OccLeadingPart, LibT>
      where T : OccLeadingPart
      where LibT : LibEntity
  {
    /// <summary>
    /// Wraps the single category in a one-element array for _category; the second constructor also
    /// hands the part to be replaced to the base.
    /// </summary>
    public CmdD3DReplaceLPBase( FlexBaseOrganizer org, BookmarkList bmk, CategoryType cat )
      : base(org, bmk)
    {
      _category = new CategoryType[] { cat };
    }

    public CmdD3DReplaceLPBase( FlexBaseOrganizer org, BookmarkList bmk, T partToReplace, CategoryType cat )
      : base(org, bmk, partToReplace)
    {
      _category = new CategoryType[] { cat };
    }

    /// <summary>
    /// A selected T is returned as is; a selected clip point or end point returns its owning
    /// LeadingPart if that is a T; any other selection yields null.
    /// </summary>
    protected override OccLeadingPart GetItemFromSeleSet( BaseOccurrence what )
    {
      T lp = what as T;
      if (lp == null)
      {
        if (what is OccPointLeadingPart)
        {
          return (what as OccPointLeadingPart).LeadingPart as T;
        }
        if (what is OccEndPointLeadingPart)
        {
          return (what as OccEndPointLeadingPart).LeadingPart as T;
        }
      }
      return lp;
    }

    /// <summary>
    /// Fills caller-owned dictionaries: usedEPLP and usedVLP are keyed by each wire routed through
    /// a virtual path of lp1, EPMap maps lp1 end points to lp2 end points, and VLPmapping maps old
    /// to new virtual paths. It returns false with a localized errmsg at the first wire that cannot
    /// be matched.
    /// </summary>
    bool findMapping( OccLeadingPart lp1, OccLeadingPart lp2,
                      Dictionary<OccControlPath, List<OccControlPoint>> usedEPLP, Dictionary<OccControlPoint, OccControlPoint> EPMap,
                      Dictionary<OccControlPath, OccVirtualLeadingPath> usedVLP, Dictionary<OccVirtualLeadingPath, OccVirtualLeadingPath> VLPmapping, out string errmsg )
    {
      errmsg = "";

      // 1. Save Strom mapping
      foreach (OccVirtualLeadingPath vlp in lp1.LeadingPaths)
      {
        // Every wire slaved to one virtual path shares that path's end point list; virtual paths
        // without wires add nothing.
        List<OccControlPath> ocs = _organizer.GetSlavedOccsIs<OccControlPath, OccControlPath>(vlp);
        if (ocs.Count > 0)
        {
          // Step 3 reads elements 0 and 1 of this list as the two ends of the wire's path.
          List<OccControlPoint> usedEndPoints = new List<OccControlPoint>(vlp.GetEndPoints().OfType<OccControlPoint>());
          foreach (var oc in ocs)
          {
            usedEPLP[oc] = usedEndPoints;
            usedVLP[oc] = vlp;
          }
        }
      }

      // 2. Get End mapping by name
      foreach (OccControlPoint end1 in lp1.LeadingEndPoints)
      {
        foreach (OccControlPoint end2 in lp2.LeadingEndPoints)
        {
          // Names are compared after ToUpper, so "ep1" matches "EP1"; if several lp2 points match
          // one name, the last one found wins.
          if (end1.Name.ToUpper() == end2.Name.ToUpper())
          {
            EPMap[end1] = end2;
          }
        }
      }

      // 3. Get virtual path mapping
      foreach (var kv in usedEPLP)
      {
        OccControlPoint epn = null;
        OccControlPoint epo = null;

        // TryGetValue leaves null when the old end point has no same-named counterpart.
        EPMap.TryGetValue(kv.Value[0], out epn);
        EPMap.TryGetValue(kv.Value[1], out epo);

        if (epn == null || epo == null)
        {
          string missingpnts = "";
          // Both missing names are concatenated, e.g. " 'A' 'B'", to fill the single {0}
          // placeholder.
          if (epn == null) { missingpnts = " '" + kv.Value[0].Name + "'"; }
          if (epo == null) { missingpnts = missingpnts + " '" + kv.Value[1].Name + "'"; }

          errmsg = LRS.Instance["Commands", "replace_LP_no_EP_by_name", "Cannot replace leading part - missing end point(s) {0}"].FormatMe(missingpnts);
          return false;
        }

        // Several wires can share one old virtual path, so the search for its new path runs only
        // once per old path.
        if (!VLPmapping.ContainsKey(usedVLP[kv.Key]))
        {
          OccVirtualLeadingPath corrpath = null;
          foreach (OccVirtualLeadingPath vp in lp2.LeadingPaths)
          {
            var pnts = vp.GetEndPoints();
            // The first new path whose end points contain both mapped points is taken, whichever
            // order they appear in.
            if (pnts.Contains(epn as OccEndPointLeadingPart) &&
                pnts.Contains(epo as OccEndPointLeadingPart))
            {
              corrpath = vp;
              break;
            }
          }
          if (corrpath == null)
          {
            errmsg = LRS.Instance["Commands", "replace_LP_no_path", "Cannot replace leading part - no path between end points '{0}' and '{1}'"].FormatMe(epn.Name, epo.Name);
            return false;
          }
          VLPmapping[usedVLP[kv.Key]] = corrpath;
        }
      }

      return true;
    }


    /// <summary>
    /// Returns true only when the candidate part can take over every clip, wire and bundle
    /// connection of the selected part; the reason for a refusal is left in _fail_message.
    /// </summary>
    protected override bool TestOcc( BaseOccurrence what )
    {
      var lrs = LRS.Instance;
      T lp = what as T;
      if (lp == null)
      {
        return false;
      }

      // Tree view updates stay disabled while the temporary occurrence is created and its
      // relations set up.
      base.DisableTreeViewUpdate();

      // The candidate is built from the library by PartGuidVer without a link, only for
      // comparison.
      SortedOccsLeadingPart sorOcc = _organizer.OccurrenceFactory.CreateOccurrenceFromLibrary(PartGuidVer.GUID, PartGuidVer.Version, _organizer, false, LinkType.None) as SortedOccsLeadingPart;
      if (sorOcc == null)
      {
        RedPillMod.FailByPET("failed to load occurrence for replace");
        return false;
      }
      RelationsContructor.SetupLeadingPart(_organizer, sorOcc, true);
      var newLP = sorOcc.Occurrence as OccLeadingPart;
      newLP.LoadGraphics();
      base.EnableTreeViewUpdate();

      string MissingName = "";
      _fail_message = null;

      Dictionary<OccPointLeadingPart, IEnumerable<OccControlPath>> newCLIPs = new Dictionary<OccPointLeadingPart, IEnumerable<OccControlPath>>();
      // Only clips with at least one master wire need a counterpart on the new part.
      foreach (OccPointLeadingPart clip in _organizer.GetSlavedOccs<OccPointLeadingPart, OccPointLeadingPart>(lp))
      {
        var wires = _organizer.GetMasterOccsIs<OccControlPath, OccControlPath>(clip);
        if (wires.Any())
        {
          newCLIPs[clip] = wires;
        }
      }
      var newCLIPsss = _organizer.GetSlavedOccs<OccPointLeadingPart, OccPointLeadingPart>(newLP);

      // The flag starts true and is ANDed per clip; MissingName keeps the last unmatched clip, so
      // the message names just one.
      bool atLeastOneClip = true;
      foreach (var clips in newCLIPs)
      {
        bool gotIt = false;
        foreach (var cnCLIP in newCLIPsss)
        {
          if (cnCLIP.Name.ToUpper() == clips.Key.Name.ToUpper())
          {
            gotIt = true;
            break;
          }
        }
        if (!gotIt)
        {
          MissingName = clips.Key.Name;
        }
        atLeastOneClip = atLeastOneClip && gotIt;
      }

      if (!atLeastOneClip)
      {
        _fail_message = LRS.Instance["Commands", "replace_LP_no_CLIP_by_name", "Cannot replace leading part - missing Clip point '{0}'"].FormatMe(MissingName);
      }

          // Graphics loading is finalized whether or not the clip check failed, before the
          // temporary part is removed.
          newLP.FinalizeLoadGraphic();

          Dictionary<OccControlPoint, OccControlPoint> EPMap = new Dictionary<OccControlPoint, OccControlPoint>();

          // Wire mapping is only tried when the clip check passed; findMapping's errmsg comes back
          // through MissingName.
          if (_fail_message == null)
          {
            Dictionary<OccControlPath, List<OccControlPoint>> usedEPLP = new Dictionary<OccControlPath, List<OccControlPoint>>();
            Dictionary<OccControlPath, OccVirtualLeadingPath> usedVLP = new Dictionary<OccControlPath, OccVirtualLeadingPath>();
            Dictionary<OccVirtualLeadingPath, OccVirtualLeadingPath> VLPmapping = new Dictionary<OccVirtualLeadingPath, OccVirtualLeadingPath>();

            if (!findMapping(lp, newLP, usedEPLP, EPMap, usedVLP, VLPmapping, out MissingName))
            {
              _fail_message = MissingName;
            }
          }

          if (_fail_message == null)
          {
            Dictionary<OccBundle, List<OccControlPoint>> BundleToCommonPoints = new Dictionary<OccBundle, List<OccControlPoint>>();

            // Every old end point attached to a bundle must appear in EPMap, even if no wire runs
            // through it.
            foreach (OccEndPointLeadingPart end in lp.LeadingEndPoints)
            {
              foreach (OccBundle masterBundle in _organizer.GetMasterOccsIs<OccBundle, OccBundle>(end))
              {
                if (!BundleToCommonPoints.ContainsKey(masterBundle))
                {
                  BundleToCommonPoints[masterBundle] = new List<OccControlPoint>();
                }
                BundleToCommonPoints[masterBundle].Add(end);
              }
            }

            foreach (var kv in BundleToCommonPoints)
            {
              foreach (var point in kv.Value)
              {
                if (!EPMap.ContainsKey(point))
                {
                  _fail_message = LRS.Instance["Commands", "replace_LP_no_EP_by_name", "Cannot replace leading part - missing end point '{0}'"].FormatMe(point.Name);
                }
              }
            }
          }

          // The temporary occurrences are removed from the organizer and disposed, so the check
          // leaves the design unchanged.
          sorOcc.ForEach( bo => _organizer.RemoveOccurrence(bo) );
          sorOcc.Dispose(true);

      return (_fail_message == null);
    }

    protected override void SetUpRelationsAndAttParts( SortedOccurrences occs )
    {
      // Sets up the leading part's relations the same way TestOcc does for its temporary copy.
      RelationsContructor.SetupLeadingPart(_organizer, occs as SortedOccsLeadingPart, true);
    }

    protected override void AfterSetUpRelationsAndAttParts( SortedOccurrences occs )
    {
      (occs.Occurrence as OccLeadingPart).ClearRenderableData();
      // After cached renderable data is cleared, graphics are attached to the current scene for
      // the whole tree of slaved graphic occurrences.
      RecurseGraphics(occs.Occurrence);
    }



    /// <summary>
    /// The dictionary indexers below throw if a mapping is absent, so this relies on TestOcc having
    /// accepted the same pair of parts.
    /// </summary>
    protected override void Replace( SortedOccurrences oldParts, SortedOccurrences newParts, CmdOccMultiCmdHandler cmd = null, int index = -1 )
    {
      // now do the replacement
      var lpC1 = oldParts.Occurrence as OccLeadingPart;
      // The new part takes the old part's name.
      var lpC2 = newParts.Occurrence as OccLeadingPart;

      // rename c2 to c1
      lpC2.Name = lpC1.Name;

      Dictionary<OccBundle, List<OccControlPoint>> BundleToCommonPoints = new Dictionary<OccBundle, List<OccControlPoint>>();
      Dictionary<OccPointLeadingPart, LinkedList<OccControlPath>> oldCLIPs = new Dictionary<OccPointLeadingPart, LinkedList<OccControlPath>>();

      // Each clip with wires is later swapped, on every one of its wires, for the new clip with
      // the same name ignoring case; unmatched clips are left as they are.
      foreach (OccPointLeadingPart clip in _organizer.GetSlavedOccs<OccPointLeadingPart, OccPointLeadingPart>(lpC1).Evaluate())
      {
        var wires = _organizer.GetMasterOccsIs<OccControlPath, OccControlPath>(clip).ToLinkedList();
        if (wires.Any())
        {
          oldCLIPs[clip] = wires;
        }
      }

      var newCLIPsss = _organizer.GetSlavedOccs<OccPointLeadingPart, OccPointLeadingPart>(lpC2).Evaluate();
      foreach (var cliptoReplace in oldCLIPs)
      {
        foreach (var cnCLIP in newCLIPsss)
        {
          if (cnCLIP.Name.ToUpper() == cliptoReplace.Key.Name.ToUpper())
          {
            foreach (var wire in cliptoReplace.Value)
            {
              ReplaceCtrPoint(cliptoReplace.Key, cnCLIP, wire);
            }
            break;
          }
        }
      }

      var NEWmappingdsag = new Dictionary<OccControlPath, List<OccControlPoint>>();
      var NEWVLPmapping = new Dictionary<OccControlPath, OccVirtualLeadingPath>();
      var NEWVLP = new Dictionary<OccVirtualLeadingPath, OccVirtualLeadingPath>();
      var NEWEPMap = new Dictionary<OccControlPoint, OccControlPoint>();

      string msg;

      // The result and message are ignored here, since TestOcc already ran the same check.
      findMapping(lpC1, lpC2, NEWmappingdsag, NEWEPMap, NEWVLPmapping, NEWVLP, out msg);

      foreach (var des in NEWmappingdsag)
      {
        // Passes the wire's two old ends, their mapped new ends, the old virtual path, and the new
        // path matched to it.
        replaceInWire(des.Key, des.Value[0], des.Value[1], NEWEPMap[des.Value[0]], NEWEPMap[des.Value[1]], NEWVLPmapping[des.Key], NEWVLP[NEWVLPmapping[des.Key]]);
      }

      // Groups the old end points by each bundle they belong to, so every bundle can be rebound to
      // the mapped new points.
      foreach (OccControlPoint end in lpC1.LeadingEndPoints)
      {
        foreach (OccBundle masterBundle in _organizer.GetMasterOccsIs<OccBundle, OccBundle>(end))
        {
          if (!BundleToCommonPoints.ContainsKey(masterBundle))
          {
            BundleToCommonPoints[masterBundle] = new List<OccControlPoint>();
          }
          BundleToCommonPoints[masterBundle].Add(end);
        }
      }

      foreach (var kvpair in BundleToCommonPoints)
      {
        foreach (var point in kvpair.Value)
        {
          ReplaceCtrPoint(point, NEWEPMap[point], kvpair.Key);
        }
      }

      // Attached parts, harness and cable-unit relations, and user-defined properties move from
      // the old part to the new one; the link dialog flag is passed inverted.
      CmdD3DRePlaceBase_Deprecated<OccLeadingPart>.MoveAttachedParts(_organizer as FlexDesigner, lpC1, lpC2, !_showLinkDialog);
      CmdD3DRePlaceBase_Deprecated<OccLeadingPart>.CopyHarnessAndCableUnitRelationsAndProperties(lpC1, lpC2);
      CmdD3DRePlaceBase_Deprecated<OccLeadingPart>.MergeUserDefinedProperties(lpC1.Properties, lpC2.Properties, lpC1, lpC2);

      _createdEntity = lpC2;

      // Deletion of the old part is added to the multi-command when one is given; without cmd the
      // old part is not deleted here.
      cmd?.AddCommand(new CmdDeleteOcc(_organizer, lpC1), true);
    }

    /// <summary>
    /// Depth-first: only graphic occurrences get graphics attached, and only their children are
    /// visited.
    /// </summary>
    private void RecurseGraphics( BaseOccurrence parent )
    {
      foreach (var name in parent.ParentOrganizer.GetSlavedOccs(parent))
      {
        if (name is BaseGraphOccWsp)
        {
          (name as BaseGraphOccWsp).AttachGraphics(_organizer.CurrentView.Scene);
          RecurseGraphics(name);
        }
      }
    }

    /// <summary>
    /// Reports the new point as rotated, listing the cylinders that touch it, so the path
    /// recomputes its geometry around that point.
    /// </summary>
    private void UpdatePath( OccControlPath path, OccControlPoint cp )
    {
      OccControlPath.ActionData data1 = new OccControlPath.ActionData()
      {
        action = RelationAction.Rotation,
        controlPointID = cp.ID,
        cylinderIndices = path.Indexer.GetCylsOfPoint(cp.ID, true)
      };

      path.OnControlPointRotated(data1);
    }

    /// <summary>
    /// Replaces cp1 with cp2 on the path: the relation is moved and the indexer IDs swapped, so cp2
    /// takes cp1's position in the point order before the path is updated.
    /// </summary>
    private void ReplaceCtrPoint( OccControlPoint cp1, OccControlPoint cp2, OccControlPath path )
    {
      //try to work like designers dont forget keep same index
      var cyl = path.GetCylinderbyControlPoint(cp1);
      _organizer.RemoveOccRelations(path, cp1);

      _organizer.AddOccOccRelation(path, cp2, RelationType.ControlPathControlPoint, 0, RelationActionDefaults.ControlPoint, false);

      path.SwapIndexerIDs(cp1.ID, cp2.ID);
      UpdatePath(path, cp2);
    }

    /// <summary>
    /// Moves wire w from old virtual path vp1 to vp2 as a BundleWire relation, then swaps each old
    /// end point the wire has a cylinder at for its mapped new point.
    /// </summary>
    private void replaceInWire( OccControlPath w, OccControlPoint lp1ep1, OccControlPoint lp1ep2, OccControlPoint lp2ep1, OccControlPoint lp2ep2, OccVirtualLeadingPath vp1, OccVirtualLeadingPath vp2 )
    {
      if (w == null) { return; }
      // The cylinders are looked up before any relation changes; a null result means the wire does
      // not reach that end point, and that end is skipped.
      R3DPolycylinderBendChecking StartCylP = w.GetCylinderbyControlPoint(lp1ep1);
      R3DPolycylinderBendChecking EndCylP = w.GetCylinderbyControlPoint(lp1ep2);

      _organizer.RemoveOccRelations(vp1, w);
      _organizer.AddOccOccRelation(vp2, w, RelationType.BundleWire, 0, RelationActionDefaults.BundleWire, true);

      BaseOccurrence toR = w;

      // For a forked cable, the point swap is applied to its top cable entity rather than the fork
      // itself.
      if (w is OccCableForked)
      {
        toR = (w as OccCableForked).GetTopCableEntity() as OccControlPath;
      }

      if (StartCylP != null)
      {
        ReplaceCtrPoint(lp1ep1, lp2ep1, toR as OccControlPath);
      }
      if (EndCylP != null)
      {
        ReplaceCtrPoint(lp1ep2, lp2ep2, toR as OccControlPath);
      }
    }
  }
}
