/*
 * Base for designer commands that route wires and other control paths through existing bundles. At
 * construction it builds a route graph with one edge per routable bundle. For each path,
 * PrepareRouteCommand adds temporary air edges from the path's ends to the given bundle endpoints
 * and runs A* over the graph. It then removes those edges and caches the result by endpoint pair.
 * It returns a command that adds the path to the chosen bundles and records them as used. Undo and
 * Redo replay the collected subcommands between Begin and End, then refresh the used bundles.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.DataStructures;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.HarnessPathGraph;

using OccCP = QUADATO.Harness.ProjectCore.Occurrences.Designer.OccOrientedControlPoint;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
  /// <summary>
  /// Subclasses supply msg_first and msg_next, the Next/Finish handlers and the
  /// _ShowNext/_ShowFinish flags that CreateExposedActionList reads.
  /// </summary>
  public abstract class CmdD3DRouteBase : CmdD3DBaseWithOpAction
  {
    /// <summary>
    /// Keys join the two endpoint IDs with "%", putting the one that compares greater first, so
    /// both directions of a pair share one entry. Only found routes are stored, so a failed lookup
    /// is searched again next time.
    /// </summary>
    protected Dictionary<String, Route> _routes;
    protected CmdOccMultiCmdHandler _mcmd;
    /// <summary>
    /// Used as a set: the Byte value is always 1 and is never read.
    /// </summary>
    private Dictionary<IOccBundle, Byte> _usedBundles;

    /// <summary>
    /// Holds only channel edges between routes: per-path air edges are removed right after each
    /// search.
    /// </summary>
    protected RouteGraph _routeGraph;

    protected QUADATO.Harness.Common.Actions.Action actFinish;
    protected QUADATO.Harness.Common.Actions.Action actNextStep;

    protected String msg_wires;
    protected String msg_first;
    protected String msg_next;
    protected String msg_RMB;

    protected Boolean BundleWiresConn = false;

    protected Boolean _ShowFinish;
    protected Boolean _ShowNext = false;

    /// <summary>
    /// GetChannels calls this override from the constructor, before a subclass constructor body
    /// runs, so an override must not depend on subclass fields.
    /// </summary>
    protected virtual Boolean AllowRouteToTwists { get { return true; } }

    protected OpD3DRouteBase RouteOperator
    {
      get
      {
        return GetOperator<OpD3DRouteBase>();
      }
    }

    public CmdD3DRouteBase(FlexBaseOrganizer org)
      : base(org as FlexDesigner, null)
    {
      _mcmd = new CmdOccMultiCmdHandler(org, false, true, false);
      _routes = new Dictionary<String, Route>();
      _usedBundles = new Dictionary<IOccBundle, Byte>();
      _routeGraph = InitGraph(Designer);
      msg_wires = Singleton<LRS>.Instance["Commands", "rt_choose_ent_to_route", "rt_choose_ent_to_route"];
      msg_RMB = Singleton<LRS>.Instance["Commands", "RMB_accepts", "RMB_accepts"];
      // Shown at stage 0 by UpdateDescription, with the right-mouse hint appended.
      msg_wires += " " + msg_RMB;
    }

    public override void Dispose()
    {
      if (_disposed == false && _mcmd != null)
      {
        _mcmd.Dispose();  
      }
      base.Dispose();
    }

    /// <summary>
    /// Keeps only the selected occurrences of type T and makes them the new selection, with change
    /// events muted during Clear/Add. For example, with a wire and a connector selected and T =
    /// OccWire, only the wire stays selected and is returned.
    /// </summary>
    protected List<BaseOccurrence> GetSelectedOccs<T>() where T : BaseOccurrence
    {
      List<BaseOccurrence> l = new List<BaseOccurrence>();
      foreach (BaseOccurrence b in Designer.SelectSet)
      {
        if (b is T)
        {
          l.Add(b);
        }
      }
      Designer.SelectSet.RaiseSelChanged = false;
      Designer.SelectSet.Clear();
      Designer.SelectSet.Add(l);
      Designer.SelectSet.RaiseSelChanged = true;
      return l;
    }

    /// <summary>
    /// Must be paired with End, which re-enables tree view updates and closes the scene edit.
    /// </summary>
    protected void Begin()
    {
      DisableTreeViewUpdate();
      _graphicsControl.Scene.BeginEdit();
    }

    /// <summary>
    /// Every IOccBundle in Occurrences is refreshed before EndEdit, so its geometry changes fall
    /// inside the open scene edit.
    /// </summary>
    protected void End(Boolean render = true, Boolean clearSS = true)
    {
      if (clearSS)
      {
        Designer.SelectSet.Clear();
        _graphicsControl.SelectSet.Clear();
      }
      EnableTreeViewUpdate();
      foreach (var o in Occurrences)
      {
        if (o is IOccBundle)
        {
          UpdateBundle(o as IOccBundle);
        }
      }
      _graphicsControl.Scene.EndEdit();
    }

    /// <summary>
    /// Covers only bundles recorded through AddBundleToUsed, including their master bundles.
    /// </summary>
    protected void UpdateBundles()
    {
      foreach (IOccBundle b in _usedBundles.Keys)
      {
        UpdateBundle(b);
      }
    }

    /// <summary>
    /// A forked cable is replaced by its top cable entity before updating. A plain bundle
    /// recomputes radius, colour, bend radius and end vectors. A virtual leading path refreshes the
    /// single loop that masters it. Slaved vectors are updated in every case that reaches the last
    /// line.
    /// </summary>
    public static void UpdateBundle(IOccBundle b)
    {
      if (b == null) return;
      if (b.ObjectIs<OccCableForked>())
      {
        b = ((OccCableForked)b).GetTopCableEntity() as IOccBundle;
      }
      OccBundle ob = b as OccBundle;
      if (ob != null)
      {
        ob.UpdateCPRadius2(true);
        ob.UpdateRadius(true);
        ob.UpdateColor(true);
        ob.UpdateMinBendRadius();
        ob.SetStartEndVectors(true);
      }
      else if (b is OccVirtualLeadingPath)
      {
        var loops = b.ParentOrganizer.GetMasterOccs(b as BaseOccurrence).OfType<OccLoop>().ToArray();
        if (loops.Length != 0)
        {
          // At most one loop is expected; only the first is updated.
          RedPillMod.Assert(loops.Length == 1, "developer.one", "Too many loops (>1) on the virtual leading path.");
          var loop = loops.First();
          loop.UpdateColor();
          loop.UpdateRadius();
        }
      }
      b.UpdateSlavedVectors();
    }

    public static void UpdateBundles(IEnumerable<OccControlPath> bs)
    {
      foreach (OccControlPath b in bs)
      {
        UpdateBundle(b as IOccBundle);
      }
    }

    public static void UpdateBundles(params OccControlPath[] paths)
    {
      // Without the cast, the array would bind to this params overload again and recurse.
      UpdateBundles((IEnumerable<OccControlPath>)paths);
    }

    public static void UpdateBundles(IEnumerable<OccBundle> bs)
    {
      foreach (OccBundle b in bs)
      {
        UpdateBundle(b);
      }
    }

    /// <summary>
    /// Returns null when both ends are the same point, both are pins of one connector, or no route
    /// through any bundle exists. Otherwise it returns a command that places the path through the
    /// found bundles, from beg through the route entrance and exit to end.
    /// </summary>
    protected Core.Commands.Command PrepareRouteCommand(OccControlPath path, List<OccOrientedControlPoint> bundleEPs)
    {
      OccOrientedControlPoint beg;
      OccOrientedControlPoint end;
      OccOrientedControlPoint start_p1;
      OccOrientedControlPoint start_p2;
      if(GetEndingPoints(path, out beg, out end) == false)
      {
        RedPillMod.FailByPET("Autoroute wire {0}[{1}] has wrong relation to pins".FormatMe(path.Name, path.ID));
      }
      if(beg == end || (beg is OccPin && end is OccPin && (beg as OccPin).Connector != null && (end as OccPin).Connector != null
        && (beg as OccPin).Connector == (end as OccPin).Connector))
      {
        return null;
      }
      // The air edges must stay in the graph only for this one search. Removing them, even when no
      // route is found, keeps later searches free of other paths' edges.
      var bail = AddWireEdges(_routeGraph, path, bundleEPs);
      Route bestRoute = GetBestRoute1(beg, end, out start_p1, out start_p2);
      bail.ForEach(e =>
      {
        _routeGraph.RemoveEdge(e, true);
      });
      if (bestRoute == null || bestRoute.Bundles.Count == 0)
      {
        return null;
      }
      AddBundlesToUsed(bestRoute.Bundles);
      return new CmdD3DAddWireToMultipleBundles(Designer,
        path.GetForRouting_RelationPath<OccControlPath>(), bestRoute.Bundles, beg, start_p1, start_p2, end);
    }

    /// <summary>
    /// Used only by the assertion in GetEndingPoints. A wire yields its pin graph and an AH cable
    /// its real endpoints. A cable yields its top subpart's two outer points, and anything else an
    /// empty list.
    /// </summary>
    private static List<BaseOccurrence> GetEndingPinsGraph(OccControlPath path)
    {
      OccWire wire = path as OccWire;
      if (wire != null)
      {
        return wire.GetEndingPinsGraph().ToList<BaseOccurrence>();
      }
      OccCableAH cableAH = path as OccCableAH;
      if (cableAH != null)
      {
        return cableAH.GetRealEndPoints().Cast<BaseOccurrence>().ToList();
      }
      OccCable cable = path as OccCable;
      IOccCablesSubpart subpart = cable != null ? cable.GetTopCableEntity() as IOccCablesSubpart : path as IOccCablesSubpart;
      if (subpart == null)
      {
        return new List<BaseOccurrence>(0);
      }
      return new List<BaseOccurrence>() { subpart.OuterPoint1, subpart.OuterPoint2 };
    }

    /// <summary>
    /// For a cable, the ends are taken from its top cable entity when that is a control path.
    /// </summary>
    private static Boolean GetEndingPoints<T>(OccControlPath path, out T end1, out T end2) where T : OccControlPoint
    {
      RedPillMod.Assert(GetEndingPinsGraph(path).Count == 2 || path is OccTwist, "developer.two", "Previous solution was wrong in this case - pay attention to the result");
      OccCable cable = path as OccCable;
      if (cable != null)
      {
        path = cable.GetTopCableEntity() as OccControlPath ?? path;
      }
      return path.GetEndingPoints(out end1, out end2);
    }

    /// <summary>
    /// Both outputs stay null when no route is found.
    /// </summary>
    protected Route GetBestRoute1(OccOrientedControlPoint start, OccOrientedControlPoint end, out OccOrientedControlPoint ocpstart, out OccOrientedControlPoint ocpend)
    {
      ocpstart = null;
      ocpend = null;
      var res = InnerGetBestRoute1(start, end);
      if (res != null)
      {
        GetPathEntranceAndExit(res.Bundles, start, end, out ocpstart, out ocpend);
      }
      return res;
    }

    protected Route InnerGetBestRoute1(OccOrientedControlPoint ocpstart, OccOrientedControlPoint ocpend)
    {
      Route route = null;
      // Example: with IDs 7 and 3, both (7,3) and (3,7) give "7%3".
      String rkey = (ocpstart.ID.CompareTo(ocpend.ID) >= 0) ? ocpstart.ID + "%" + ocpend.ID : ocpend.ID + "%" + ocpstart.ID;
      if (_routes.TryGetValue(rkey, out route) == false)
      {
        route = new Route();
        List<RouteGraph.Edge> path = null;
        RouteGraph.Node st = _routeGraph.GetNodeByID(ocpstart.ID);
        RouteGraph.Node en = _routeGraph.GetNodeByID(ocpend.ID);
        if (st != null && en != null)
        {
          // A missing node for either end means there is no path and no route.
          path = _routeGraph.AStarAlgorithm(st, en);
        }
        // Edges with no BundleID are dropped. A path made only of such edges is treated as no
        // route.
        if (path != null && path.Select(e => e.BundleID).WhereNotNull().Any())
        {
          // IDs that do not resolve to an IOccBundle are dropped by OfType.
          route.Bundles = path.Select(e => e.BundleID).WhereNotNull().Select(bID => _organizer.GetOccurrenceByID(bID)).OfType<IOccBundle>().ToList();
          _routes[rkey] = route;
        }
        else
        {
          route = null;
        }
      }
      return route;
    }

    private Boolean IsChildOfLoop(BaseOccurrence occ)
    {
      return _organizer.GetMasterOccsFirst(occ) is OccLoop;
    }

    /// <summary>
    /// Candidate start points come from channels not owned by a loop. The base set is oriented
    /// control points that are endpoints or endpoint leading parts and allow auto-routing. With
    /// AutoRouteUseMiddlePts, shared points and leading parts are added without the AllowAutoRoute
    /// filter. The final Distinct removes the overlap.
    /// </summary>
    protected List<OccCP> GetEntryPoints()
    {
      var bs = new List<BaseOccurrence>(GetChannels(Designer).OfType<BaseOccurrence>().ToList());

      bs.RemoveAll(IsChildOfLoop);

      IEnumerable<OccCP> suggestedStarts = bs.SelectMany(ib => Designer.GetSlavedOccsIs<OccOrientedControlPoint, OccOrientedControlPoint>(ib)).OfTypes<OccOrientedControlPoint, OccEndPoint, OccEndPointLeadingPart>().Distinct()
        .Where(cp => cp.AllowAutoRoute).ToList();

      if (Designer.Settings.AutoRouteUseMiddlePts)
      {
        suggestedStarts = suggestedStarts.Concat(bs.SelectMany(ib => Designer.GetSlavedOccsIs<OccSharedPoint, OccOrientedControlPoint>(ib)
          .Concat(Designer.GetSlavedOccsIs<OccEndPointLeadingPart, OccOrientedControlPoint>(ib))));
      }
      return suggestedStarts.Distinct().ToList();
    }

    private RouteGraph InitGraph(FlexDesigner org)
    {
      var rg = new RouteGraph();
      GetChannels(org).ForEach(b => rg.AddEdge(b));
      return rg;
    }

    /// <summary>
    /// Cable subparts and AH cables are never channels. Twists are excluded only when
    /// AllowRouteToTwists is false.
    /// </summary>
    private IEnumerable<IOccBundle> GetChannels(FlexDesigner org)
    {
      return
        org.GetOrganizerOccurrences<IOccBundle, IOccBundle>(false).Where(
          b => b.ObjectIs<IOccCablesSubpart>() == false && b.ObjectIs<OccCableAH>() == false && (AllowRouteToTwists || b.ObjectIs<OccTwist>() == false));
    }

    /// <summary>
    /// Links each path end that is not yet a graph node to bundle endpoints by straight air edges
    /// weighted 100 times their distance. Returns the added edges so the caller can remove them.
    /// </summary>
    protected List<RouteGraph.Edge> AddWireEdges(RouteGraph graph, OccControlPath path, List<OccOrientedControlPoint> bundleEndpoints)
    {
      Double airWireFac = 100;
      List<RouteGraph.Edge> res = new List<RouteGraph.Edge>();
      OccOrientedControlPoint ep1, ep2;
      GetEndingPoints(path, out ep1, out ep2);
      RedPillMod.Assert((ep1 != null) && (ep2 != null), "developer.two", "Autoroute - path has no endpoints '{0}'".FormatMe(path));
      
      RouteGraph.Node n1 = graph.GetNodeByID(ep1.ID);
      RouteGraph.Node n2 = graph.GetNodeByID(ep2.ID);
      // An end that is already a node needs no air edges of its own. When both are nodes, nothing
      // is added.
      Boolean skipP1 = n1 != null;
      Boolean skipP2 = n2 != null;
      if(skipP1 && skipP2)
      {
        return res;
      }
      // bundleEndpoints must hold no duplicates, or ToDictionary throws. If it is empty, both All
      // checks below are true and FirstOrDefault gives null, so at least one endpoint is needed.
      Dictionary<OccOrientedControlPoint, Pair<Double, Double>> dists =
        bundleEndpoints.ToDictionary(p => p, p => new Pair<Double, Double>(RouteGraph.GetDistance(ep1, p), RouteGraph.GetDistance(ep2, p)));
      // allc: every bundle endpoint lies nearer ep1. alco: every one lies nearer ep2. Ties make
      // both false.
      Boolean allc = dists.Values.All(p => p.First < p.Second);
      Boolean alco = dists.Values.All(p => p.First > p.Second);
      if (allc)
      {
        // Example: A is 1 from ep1 and 5 from ep2, B is 2 and 4. All are nearer ep1, so B, nearest
        // to ep2, gets edge B–ep2 with weight 400. A then gets A–ep1 with weight 100.
        var shortest = dists.Select(kp => new Tuple<Double, OccOrientedControlPoint>(kp.Value.Second, kp.Key)).OrderBy(n => n.Item1).FirstOrDefault();
        res.Add(_routeGraph.AddEdge(shortest.Item2, ep2, airWireFac * shortest.Item1));
        dists.Remove(shortest.Item2);
        if (skipP1 == false)
        {
          res.AddRange(dists.Select(kp => _routeGraph.AddEdge(ep1, kp.Key, airWireFac * kp.Value.First)));
        }
      }
      else if (alco)
      {
        var shortest = dists.Select(kp => new Tuple<Double, OccOrientedControlPoint>(kp.Value.First, kp.Key)).OrderBy(n => n.Item1).FirstOrDefault();
        res.Add(_routeGraph.AddEdge(shortest.Item2, ep1, airWireFac * shortest.Item1));
        dists.Remove(shortest.Item2);
        if (skipP2 == false)
        {
          res.AddRange(dists.Select(kp => _routeGraph.AddEdge(ep2, kp.Key, airWireFac * kp.Value.Second)));
        }
      }
      else
      {
        // Mixed case: each endpoint is linked to its nearer path end, with ties going to ep2. The
        // link is skipped when that end is already a node.
        res.AddRange(dists.Where(kp => kp.Value.First < kp.Value.Second ? !skipP1 : !skipP2).Select(kp => kp.Value.First < kp.Value.Second ? _routeGraph.AddEdge(ep1, kp.Key, airWireFac * kp.Value.First) : _routeGraph.AddEdge(ep2, kp.Key, airWireFac * kp.Value.Second)));
      }
      // Null results from AddEdge are filtered out.
      return res.WhereNotNull().ToList();
    }

    /// <summary>
    /// Toggling each bundle's two ends in a set cancels points shared by consecutive bundles,
    /// leaving the outer ends of the chain. For example, A–B then B–C leaves {A, C}. The bundles
    /// must form an open chain, or fewer than two points remain and First throws.
    /// </summary>
    private void GetPathEntranceAndExit(IEnumerable<IOccBundle> bundles, OccOrientedControlPoint start, OccOrientedControlPoint end,
      out OccOrientedControlPoint entrance, out OccOrientedControlPoint exit)
    {
      OccOrientedControlPoint ep1, ep2;
      HashSet<OccOrientedControlPoint> ePts = new HashSet<OccOrientedControlPoint>();
      bundles.ForEach(b =>
      {
        b.GetEndingPoints(out ep1, out ep2);
        if (ePts.Contains(ep1))
        {
          ePts.Remove(ep1);
        }
        else
        {
          ePts.Add(ep1);
        }
        if (ePts.Contains(ep2))
        {
          ePts.Remove(ep2);
        }
        else
        {
          ePts.Add(ep2);
        }
      });
      entrance = ePts.First();
      exit = ePts.Skip(1).First();
      Double disSS = GetDistance(start, entrance);
      Double disSE = GetDistance(start, exit);
      Double disES = GetDistance(end, entrance);
      Double disEE = GetDistance(end, exit);
      // HashSet order says nothing about direction, so the pair is swapped when start lies nearer
      // the exit and end nearer the entrance, or when an ID match shows the reverse.
      if (((disSE < disSS) && (disES < disEE)) || (start.ID == exit.ID) || (end.ID == entrance.ID))
      {
        ep1 = entrance;
        entrance = exit;
        exit = ep1;
      }
    }

    private Double GetDistance(OccOrientedControlPoint pt1, OccOrientedControlPoint pt2)
    {
      return Math3D.DistanceD(pt1.Center, pt2.Center);
    }

    /// <summary>
    /// Returns [p1, x, y, p2], where x and y are be1 and be2 ordered so that x is the bundle end on
    /// p1's side. An identical point fixes the order directly; otherwise distances decide.
    /// </summary>
    public static OccOrientedControlPoint[] GetSortedOrientedOcp(
      OccOrientedControlPoint p1, OccOrientedControlPoint p2,
      OccOrientedControlPoint be1, OccOrientedControlPoint be2)
    {
      OccOrientedControlPoint[] res = new OccOrientedControlPoint[4];
      res[0] = p1;
      res[3] = p2;
      if (p1 == be1) res[1] = be1;
      if (p1 == be2) res[1] = be2;
      if (p2 == be1) res[2] = be1;
      if (p2 == be2) res[2] = be2;
      if (res[1] != null)
      {
        if (res[1] == be1)
        {
          res[2] = be2;
        }
        else
        {
          res[2] = be1;
        }
      }
      if (res[2] != null)
      {
        if (res[2] == be1)
        {
          res[1] = be2;
        }
        else
        {
          res[1] = be1;
        }
      }
      // Example: p1 = 0, p2 = 10, be1 = 9, be2 = 1 on a line gives d1 = 9, d2 = 1, d3 = 1, d4 = 9.
      // D1 equals D2 and d3 < d4, so the result is [p1, be2, be1, p2].
      Vector3 v1 = new Vector3(p1.Center - be1.Center);
      Double d1 = v1.Length;
      Vector3 v2 = new Vector3(p1.Center - be2.Center);
      Double d2 = v2.Length;
      Vector3 v3 = new Vector3(p2.Center - be1.Center);
      Double d3 = v3.Length;
      Vector3 v4 = new Vector3(p2.Center - be2.Center);
      Double d4 = v4.Length;
      Double D1 = Math.Min(d1, d2);
      Double D2 = Math.Min(d3, d4);
      OccOrientedControlPoint f;
      OccOrientedControlPoint s;
      // Ties are resolved from p2's side.
      if (D1 < D2) //find starting and ending points only
      {
        if (d1 < d2)
        {
          f = be1;
          s = be2;
        }
        else
        {
          f = be2;
          s = be1;
        }
      }
      else if (d3 < d4)
      {
        f = be2;
        s = be1;
      }
      else
      {
        f = be1;
        s = be2;
      }
      // Only slots not set by an identity match take the distance-based order.
      if (res[1] == null) res[1] = f;
      if (res[2] == null) res[2] = s;
      return res;
    }

    protected void AddBundlesToUsed(IEnumerable<IOccBundle> bn)
    {
      foreach (IOccBundle b in bn)
      {
        AddBundleToUsed(b);
      }
    }

    /// <summary>
    /// The recursion has no visited check, so it relies on the master relation between bundles
    /// being acyclic.
    /// </summary>
    protected void AddBundleToUsed(IOccBundle b)
    {
      _usedBundles[b] = 1;
      foreach (OccBundle b2 in Designer.GetMasterOccsIs<OccBundle>(b as BaseOccurrence))
      {
        AddBundleToUsed(b2);
      }
    }

    protected virtual void actNextStep_Execute(object sender, EventArgs e)
    {
    }

    protected virtual void actFinish_Execute(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// The stage reported by the operator chooses the prompt in UpdateDescription.
    /// </summary>
    protected virtual void _op_StageFinished(object sender, Graphics.Operators.OpStageEventArgs e)
    {
      Stage = e.StageID;
    }

    protected override List<Core.Common.ActionControlBase> CreateExposedActionList()
    {
      List<Core.Common.ActionControlBase> res = new List<Core.Common.ActionControlBase>();
      if (_ShowNext)
      {
        res.Add(new Primitives.ActionControls.ActionControl_OK_Button(actNextStep, ACTION_GROUP_COMMAND, "Next"));
      }
      if (_ShowFinish)
      {
        res.Add(new Primitives.ActionControls.ActionControl_OK_Button(actFinish, ACTION_GROUP_COMMAND, "Fin"));
      }
      return res;
    }

    protected override void UpdateDescription()
    {
      switch (Stage)
      {
        case 0:
          SetDescription(msg_wires);
          break;
        case 1:
          SetDescription(msg_first);
          break;
        default:
          SetDescription(msg_next);
          break;
      }
    }

    /// <summary>
    /// Both actions start disabled. base.SetUpActions runs only after they are registered.
    /// </summary>
    protected override void SetUpActions()
    {
      actFinish = new QUADATO.Harness.Common.Actions.Action();
      actFinish.Name = "Finish";
      actFinish.Text = "Finish";
      actFinish.Execute += new EventHandler(actFinish_Execute);
      actFinish.Enabled = false;
      actFinish.LRSable = true;
      _actionListProvider.AddAction(actFinish);

      actNextStep = new QUADATO.Harness.Common.Actions.Action();
      actNextStep.Name = "Next";
      actNextStep.Text = "Proceed";
      actFinish.LRSable = true;
      actNextStep.ToolTipText = "Proceed to the next step";
      actNextStep.Execute += actNextStep_Execute;
      actNextStep.Enabled = false;
      _actionListProvider.AddAction(actNextStep);

      base.SetUpActions();
    }

    public override String UndoName
    {
      get
      {
        return "";
      }
      set
      {
        // nothing
      }
    }

    public override String UndoDescription
    {
      get
      {
        return "";
      }
      set
      {
        // nothing
      }
    }

    /// <summary>
    /// Base undo runs first. Inside Begin/End, the subcommands are undone and the used bundles
    /// refreshed before ADimHolder restores its old state. Rendering follows EndEdit.
    /// </summary>
    public override void Undo()
    {
      BaseUndo();
      Begin();
      _mcmd.Undo();
      UpdateBundles();
      ADimHolder.RestoreOld();
      End();
      RenderControl();
    }

    /// <summary>
    /// Lets subclasses run the inherited Undo without this class's replay of _mcmd.
    /// </summary>
    protected void BaseUndo()
    {
      base.Undo();
    }

    public override void Redo()
    {
      BaseRedo();
      Begin();
      _mcmd.Redo();
      UpdateBundles();
      ADimHolder.RestoreNew();
      End();
      RenderControl();
    }

    protected void BaseRedo()
    {
      base.Redo();
    }

    public override void Suspend()
    {
    }

    public override void Awake()
    {
    }

    /// <summary>
    /// Cancelling rolls back every collected subcommand through Undo before the base break.
    /// </summary>
    public override void Break()
    {
      Undo();
      base.Break();
    }

    /// <summary>
    /// The command's occurrences are selected before the base finish.
    /// </summary>
    public override void Finish()
    {
      this.SelectOccurrences(_occurrences);
      base.Finish();
    }
  }
}
