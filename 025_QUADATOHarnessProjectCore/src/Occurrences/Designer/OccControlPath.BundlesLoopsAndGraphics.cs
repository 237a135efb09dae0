/*
 * Walks point segments up to a given distance, spreads electrical option ids through crossing
 * bundle hierarchies, and collects parent and child bundles and loops for a control path. It also
 * sums lengths over bundle chains and manages polycylinder renderables and active dimensions. Most
 * queries go through _organizer, or a point's ParentOrganizer, with GetMasterOccs* for parents and
 * GetSlavedOccs* for children. GetForRouting_RelationPath chooses the occurrence whose relations
 * are queried. Graphics members depend on _graphicLoaded: GetSpecialRenderables leaves highlight
 * renderables out, and AfterFullLoaded disposes them once polycylinder handlers are attached.
 * Filter uses AddToCMDDict to group commands by item before it prunes them.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Reports;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// This is mandatory parent for every MultiGraphicOcc that has paths made of 
    /// points and have control points (Bundle, cable, virtual leading path) 
    /// </summary> 
    public abstract partial class OccControlPath : BaseMultiGraphOcc, IControlPath
    {
        #region Public methods

        /// <summary>
        /// Returns segments points so that (at least) the given distance is enveloped (if possible) 
        /// starting at the startindex. Start point of a segment is the end point of the previous
        /// if not at positive/negative infinity.
        /// </summary>
        public static IEnumerable<IPoint3> GetInterpolatedPoints(List<List<IPoint3>> segments, int startIndex, float distance, bool ascending)
        {
            // An out-of-range start index yields an empty sequence instead of throwing, so callers
            // can pass an index one past either end.
            if (startIndex < 0 || startIndex >= segments.Count)
            {
                yield break;
            }

            IEnumerable<IPoint3> points;
            if (ascending)
            {
                // Ascending takes the segments from startIndex to the end, flattened in order. For
                // example, with four segments and startIndex 1, it takes segments 1, 2 and 3.
                points = segments.GetRange(startIndex, segments.Count - startIndex).SelectMany(pl => pl);
            }
            else
            {
                // Descending takes only the segments before startIndex and reverses both their
                // order and the points inside each. For startIndex 2 that is segment 1 reversed,
                // then segment 0 reversed; for startIndex 0 the sequence is empty.
                points = segments.GetRange(0, startIndex).AsEnumerable().Reverse().SelectMany(pl => pl.AsEnumerable().Reverse());
            }

            IEnumerator<IPoint3> en = points.GetEnumerator();
            en.MoveNext();
            double allDistances = 0d;

            IPoint3 p1 = en.Current;
            // The null check keeps the first yield from emitting a point when the flattened
            // sequence has nothing to start from.
            if (p1 != null)
            {
                yield return p1;
            }

            // The distance is tested before the next point is taken, so the point that first
            // reaches the distance is still returned. With distance 5 and steps of 3 and 3, three
            // points are yielded and the sum is 6. A distance of zero or less yields only the
            // first point.
            while (allDistances < distance && en.MoveNext())
            {
                IPoint3 p2 = en.Current;
                RedPillMod.Assert(p1 != null && p2 != null, "john.doe", "GetInterpolatedPoints - points is null!", true, false, false);
                // Where a segment starts at the previous segment's end point, the repeated point
                // adds a step of zero length.
                allDistances += Math3D.Distance(p1, p2);

                yield return p2;
                p1 = p2;
            }
        }

        /// <summary>
        /// Safe how to get first element in static Dictionary
        /// </summary>
        public static KeyValuePair<string,int> GetFirstPair(Dictionary<string, int> dict)
        {
            // Returns the first pair the dictionary enumerates. An empty dictionary gives a
            // fallback pair instead of an exception.
            foreach (KeyValuePair<string, int> item in dict)
            {
                return item;
            }
            return new KeyValuePair<string, int>("", 0);
        }

        /// <summary>
        /// Used when 'Install an element start' command is used upon a bundle.
        /// Possibly onto its control point if user pressed 'Install element on point' in context menu :-)
        /// </summary>
        protected void PropagateElOptionInBundlesHierarchy(ExchElOptions value)
        {
            // Each crossing occurrence is mapped to the hierarchy master whose options are
            // rewritten. For a control path that is the path itself, for a virtual leading path it
            // is its LeadingPart, and any other type is skipped.
            foreach (BaseOccurrence crossed in GetAllCrossingBundles())
            {
                BaseOccurrence crossedHierMaster = crossed as OccControlPath;
                if (crossedHierMaster == null)
                {
                    if (!(crossed is OccVirtualLeadingPath)) { continue; }
                    crossedHierMaster = (crossed as OccVirtualLeadingPath).LeadingPart;
                }

                // An empty incoming option set clears the master's options and skips the merging
                // below.
                if (value.ElOptionsIds.Count == 0)
                {
                    crossedHierMaster.ElOptionsIDs = new List<string>();
                    continue;
                }
                // The clone keeps the master's own options from changing while the union of its
                // old ids and the new ids is built.
                ExchElOptions crossing = crossedHierMaster.ElOptions.Clone() as ExchElOptions;
                crossing.AddOptions(value.ElOptionsIds);

                #region Declare Former Specific Options

                // Collects the ids the master held before that are not part of the new value.
                // These are candidates for removal.
                List<string> formerSpecOpts = new List<string>();
                foreach (string elOptId in crossing.ElOptionsIds)
                {
                    if(!value.ElOptionsIds.Contains(elOptId))
                    {
                        formerSpecOpts.Add(elOptId);
                    }
                }

                #endregion

                #region Remove EL Options from other slaves

                // In this section, options are initalized for other slaves than the initial bundle slave
                // and are removed from the options to be propagated at the end!
                bool blankAlternativeFound = false;
                ExchElOptions sumBundleOthersEx = new ExchElOptions(new List<string>(), this); ;
                // Looks at every other slave of the master except this path. Their options are
                // kept on the master so that each of them stays covered.
                foreach (OccControlPath bundle in _organizer.GetSlavedOccsIs<OccControlPath, OccControlPath>(crossedHierMaster) )
                {
                    if (bundle != this)
                    {
                        // If any other slave has no options, the master is reset to an empty list
                        // and no merge is written for it.
                        if (bundle.ElOptionsIDs.Count == 0)
                        {
                            blankAlternativeFound = true;
                            break;
                        }

                        sumBundleOthersEx.AddOptions(bundle.ElOptionsIDs);
                        crossing.AddOptions(bundle.ElOptionsIDs); //for next step - there is no meaning in settiong empty list into other bundles which will be emptied anyway
                    }
                }

                if (blankAlternativeFound) //MantisID: 36202
                {
                    crossedHierMaster.ElOptionsIDs = new List<string>(); //something makes lists in other slaves crossing, just reset bot to blank
                    continue;
                }

                // A former id is dropped only when no other slave still uses it. Example: master
                // {A,B}, value {C}, other slave {B} gives crossing {A,B,C} and formers {A,B}. Only
                // A is removed, leaving {B,C}.
                ExchElOptions sumFormersExceptOthers = new ExchElOptions(new List<string>(), this); //remove other alternatives to check what remains
                foreach (string elOptId in formerSpecOpts)
                {
                    if (!sumBundleOthersEx.ElOptionsIds.Contains(elOptId))
                    {
                        sumFormersExceptOthers.ElOptionsIds.Add(elOptId);
                    }
                }

                //Clear bundle from all obsolete options
                foreach (string elOptId in sumFormersExceptOthers.ElOptionsIds)
                {
                    crossing.ElOptionsIds.Remove(elOptId);
                }

                #endregion

                //Option from all others (formrly non specific removed)            
                crossedHierMaster.ElOptionsIDs = crossing.ElOptionsIds;
            }
        }

        /// <summary>
        /// Builds a depth-first list of every control path slaved under parentPath, with each child
        /// followed directly by its own descendants.
        /// </summary>
        protected List<OccControlPath> GetBundleContentIntern(OccControlPath parentPath)
        {
            List<OccControlPath> returnList = new List<OccControlPath>();

            foreach (OccControlPath bundle in _organizer.GetSlavedOccsIs<OccControlPath, OccControlPath>(parentPath))
            {
                returnList.Add(bundle);
                returnList.AddRange(GetBundleContentIntern(bundle));
            }
            return returnList;
        }

        protected virtual void AddRelationInternal(BaseOccurrence cp)
        {
            // Registers the occurrences enumerated from cp as control points of this path before
            // linking cp to this path's parent harness.
            RelationsContructor.AddControlPoints(_organizer, this, cp.Enumerate());
            RelationsContructor.CreateHarnessRelation(cp, GetParentHarness());
        }

        public virtual IEnumerable<OccControlPath> GetChildPathsFromPoint(OccControlPoint cp)
        {
            // Child paths come from OccRelation slaves mapped through
            // GetForRouting_CylinderHolder. They are kept only if they are also masters of cp, so
            // the result is the children that pass through that point.
            return _organizer
                .GetSlavedOccsIs<OccControlPath, OccControlPath>(this, RelationType.OccRelation)
                .Select(path => { return GetForRouting_CylinderHolder(path); })
                .Intersect(_organizer.GetMasterOccsIs<OccControlPath, OccControlPath>(cp));
        }

        internal virtual List<T> GetParentBundlesFromPoint<T>(OccControlPoint cp, bool onlyValid) where T : IOccBundle
        {
            // The instance overload passes this path to the static lookup.
            return GetParentBundlesFromPoint<T>(this, cp, onlyValid);
        }

        public static List<T> GetParentBundlesFromPoint<T>(OccControlPath path, OccControlPoint cp, bool onlyValid) where T : IOccBundle
        {
            // A null point gives an empty list, so callers can test emptiness without a null
            // check.
            if (cp == null)
            {
                return new List<T>();               
            }
            FlexBaseOrganizer org = cp.ParentOrganizer;
            IEnumerable<BaseOccurrence> myB = org.GetMasterOccs(path);
            // When the routing relation path differs from the path, its masters are added too, so
            // bundles that hold it, such as the one carrying a cable, also count as parents.
            OccControlPath occPath = GetForRouting_RelationPath(path);
            if (occPath == null)
            {
                return new List<T>();
            }

            if (occPath != path) //add also parent my - cable
            {
                myB = myB.Concat(org.GetMasterOccs(occPath));
            }

            // A bundle is returned only if it is a master of cp and also a master of the path or
            // its relation path. Invalid relations are let through only when onlyValid is false.
            return org.GetMasterRelationsOcc(cp.ID, false).
                Where(rel => { return rel.IsValid || !onlyValid; }).
                Select(rel => { return org.GetOccurrenceByRel(rel); }).
                WhereNotNull().
                Where(b => { return myB.Contains(b); }).OfType<T>().
                ToList();
        }

        /// <summary>
        /// It is allowed to set point visibility in current bundle only when it is master bundle.
        /// </summary>
        public bool IsMasterBundleOnPoint(OccControlPoint cp)
        {
            // Occurrences that are not bundles are never master bundles on a point.
            return this is IOccBundle ? IsMasterBundleOnPoint((IOccBundle)this, cp) : false;
        }

        public static bool IsMasterBundleOnPoint(IOccBundle path, OccControlPoint cp)
        {
            // A bundle is the master on a point when no valid parent bundle holding that point is
            // found above it.
            return path is OccControlPath occPath && occPath.GetParentIBundlesFromPoint<IOccBundle>(cp, true).IsEmpty<IOccBundle>();
        }

        public FlexColor GetColorBroken()
        {
            // The broken-state color is derived from Color_Major by the polycylinder highlight
            // color rule.
            return R3DPolycylinderHighlight.GetHighlightColor(Color_Major);
        }

        /// <summary>
        /// Actualize whole chain of bundles (including cable, if slaved)
        /// </summary>
        protected virtual void UpdateMasterBundleRadius()
        {
            // Without an organizer no relations can be read, so nothing is updated.
            if (_organizer == null)
            {
                return;
            }
            // Updates this path's own control point radii first, then the radius and control point
            // radii of each bundle holding the relation path. Last, it updates the loops reached
            // through virtual leading paths.
            UpdateCPRadius(true);
            foreach (OccBundle bundle in _organizer.GetMasterOccsIs<OccBundle>(GetForRouting_RelationPath(this)))
            {
                bundle.UpdateRadius(true);
                bundle.UpdateCPRadius(true);
            }
            foreach (OccVirtualLeadingPath vlp in _organizer.GetMasterOccsIs<OccVirtualLeadingPath>(GetForRouting_RelationPath(this)))
            {
                OccLoop loop = vlp.MasterLoop;
                loop?.UpdateRadius();
            }
        }

        public void InitFixedLengthAndAnnotation(Cable libEnt)
        {
            // With no current project, visibility falls back to Never, so no length annotation is
            // shown.
            _lengthAnnotation = GetLengthAnnotation(FlexProject.CurrentProject?.Settings.LengthAnnotationsVisibility ?? LengthAnnotationsVisibility.Never, libEnt);
        }

        private bool GetLengthAnnotation(LengthAnnotationsVisibility visibility, Cable libEnt)
        {
            switch (visibility)
            {
                case LengthAnnotationsVisibility.Always:
                    return true;
                case LengthAnnotationsVisibility.FixedLengthsOnly:
                    // In FixedLengthsOnly mode the annotation depends on the library cable
                    // carrying a fixed length value.
                    return GetHasFixedLengthFromLib(libEnt); //fixed length has to be presented in catalog for sure
                case LengthAnnotationsVisibility.Never:
                default:
                    return false;
            }
        }

        private bool GetHasFixedLengthFromLib(Cable libEnt)
        {
            // Only cables can report a fixed length. A null library entity, or a missing or empty
            // value string, counts as no fixed length.
            if (this is OccCable)
            {
                return !string.IsNullOrEmpty(libEnt?.FixedLength?.ValueHolder?.StrVal);
            }

            return false;
        }

        /// <summary>
        /// The two flags allow refreshing only radius or only color across all loops.
        /// </summary>
        public void UpdateLoops(bool updateColor = true, bool updateRadius = true)
        {
            foreach (OccLoop loop in GetLoops())
            {
                if (updateRadius)
                {
                    loop.UpdateRadius();
                }
                if (updateColor)
                {
                    loop.UpdateColor();
                }
            }
        }

        public IEnumerable<OccLoop> GetLoops()
        {
            // Loops are found through virtual leading paths that hold this path's relation path.
            // Leading paths with no MasterLoop are skipped, and the results are produced lazily.
            foreach (OccVirtualLeadingPath vlp in _organizer.GetMasterOccsIs<OccVirtualLeadingPath>(GetForRouting_RelationPath(this)))
            {
                OccLoop loopOcc;
                if ((loopOcc = vlp.MasterLoop) != null)
                {
                    yield return loopOcc;
                }
            }
        }

        /// <summary>
        /// Gets length of whole bundle chain
        /// </summary>
        /// <param name="point1ID">point1 ID</param>
        /// <param name="point2ID">point2 ID</param>
        private float GetLengthByTopBundles(string point1ID, string point2ID, IEnumerable<IOccBundle> parentBundles = null)
        {
            // When no bundles are given, every parent bundle is searched. The first bundle with a
            // valid positive length between the two points wins, and -1 means none had one.
            parentBundles = parentBundles ?? this.GetAllParentBundles();
            foreach (var bundle in parentBundles)
            {
                float dist = bundle.GetLengthBetweenControlPointsReal(point1ID, point2ID);
                if (dist.IsValid() && dist > 0f)
                {
                    return dist;
                }
            }
            return -1f;
        }

        private IEnumerable<BaseOccurrence> GetAllBundles(BaseOccurrence controlPath)
        {
            // Walks up the master chain one level at a time, adding each level of parent bundles
            // until a level has no masters.
            var org = controlPath.ParentOrganizer;
            var allBundles = new List<BaseOccurrence>();
            var parentBundles = new List<BaseOccurrence>(org.GetMasterOccsIs<IOccBundle, IOccBundle>(controlPath).OfType<BaseOccurrence>());
            while (parentBundles.Count > 0)
            {
                allBundles.AddRange(parentBundles);
                parentBundles = parentBundles
                    .SelectMany((bundle) => { return org.GetMasterOccsIs<IOccBundle, IOccBundle>(bundle); })
                    .OfType<BaseOccurrence>().ToList();
            }
            return allBundles;
        }

        /// <summary>
        /// length of the path - only for one level (bundle in bundle)
        /// </summary>
        public float GetLengthByBundles(List<string> points, IEnumerable<BaseOccurrence> allBundles, LengthEvaluationCache cache)
        {
            float len = 0;
            // An input that is already a list is reused instead of copied.
            List<BaseOccurrence> all = allBundles as List<BaseOccurrence> ?? allBundles.ToList();
            // The upper bound of Count - 1 covers every pair of consecutive points.
            for (int i = 0; i < points.Count - 1; i++)
            {
                // For each pair of consecutive points, each bundle the cache reports as holding
                // both points adds its measured length. For points [P1,P2,P3] with lengths 2 and
                // 3, the result is 5.
                for (int j = all.Count - 1; j >= 0; j--)
                {
                    BaseOccurrence ct = all[j];
                    if (cache.HasControlPoints(ct, points[i], points[i + 1]))
                    {
                        float o = (ct as OccControlPath)?.GetLengthBetweenControlPointsReal(points[i], points[i + 1]) ?? -1f;
                        // A length of zero or less is accepted only when the cache marks that pair
                        // as a correct zero length; otherwise the whole result becomes -1.
                        if (o > 0 || cache.IsZeroLengthCorrect(points[i], points[i + 1]))
                        {
                            len += o;
                        }
                        else
                        {
                            return -1f;
                        }
                    }
                }
            }

            return len;
        }

        private List<OccControlPoint> GetControlPointsOfBundle(IOccBundle bundle)
        {
            // Control point ids are resolved through the bundle's organizer. Ids that resolve to
            // nothing or to another type are dropped.
            return bundle.GetAllControlPoints().Select(id => bundle.ParentOrganizer.GetOccurrenceByID(id)).WhereNotNull().OfType<OccControlPoint>().ToList();
        }

        /// <summary>
        /// Counts as visible only when graphics are loaded and at least one polycylinder renderable
        /// exists.
        /// </summary>
        internal virtual bool AlgorithmVisible() => GraphicLoaded && GetPolycylinders().Any();

        public override List<IRenderable> GetSpecialRenderables()
        {
            List<IRenderable> specRenderables = new List<IRenderable>();
            // Before graphics load the list is empty, so polycylinder queries built on it also
            // return nothing.
            if (_graphicLoaded)
            {
                // Add all non-highlight renderables to the list
                foreach (IRenderable rend in BaseGetSpecialRenderables())
                {
                    // Highlight polycylinders are filtered out, so callers only see the
                    // renderables used for drawing.
                    if (!(rend is R3DPolycylinderHighlight))
                    {
                        specRenderables.Add(rend);
                    }
                }
            }
            return specRenderables;
        }

        private IEnumerable<IRenderable> BaseGetSpecialRenderables()
        {
            // Gives access to the unfiltered base list, which the override above hides highlights
            // from, so AfterFullLoaded can find and dispose them.
            return base.GetSpecialRenderables();
        }

        public override void AfterFullLoaded(bool graphicsLoaded)
        {
            base.AfterFullLoaded(graphicsLoaded);
            if (_graphicLoaded)
            {
                // The color is set up again after loading because it may not be set on an
                // occurrence loaded from the database.
                InitColor(false); // update the color accordingly, in case we are running from the DB (where the color is probably not set)
                // Each polycylinder gets a geometry-updated handler before the highlight
                // renderables are disposed.
                GetPolycylinders().ForEach(GeometryUpdatedHandlerAttach);
                // Remove all highlight renderables from the original list
                foreach (R3DPolycylinderHighlight rend in BaseGetSpecialRenderables().OfType<R3DPolycylinderHighlight>().ToArray())
                {
                    // The ToArray snapshot means disposal runs over a fixed set of highlight
                    // renderables.
                    rend.Dispose();
                }
            }
        }

        public override void AttachGraphics(IRenderable parent = null)
        {
            base.AttachGraphics(parent);
            // The indexer is validated only after the base class has attached the graphics.
            Indexer?.ValidateAll();
        }

        /// <summary>
        /// Returns all cylinders with control points
        /// </summary>
        public List<R3DPolycylinderBendChecking> GetPolycylinders()
        {
            // This should be a strongly typed list (only R3DPolycylinders allowed)
            return GetSpecialRenderables().OfType<R3DPolycylinderBendChecking>().ToList();
        }

        public List<string> GetPolycylinderIDs()
        {
            // Ids come from the indexer, not from the renderables, so they are available even
            // without loaded graphics; with no indexer the list is empty.
            if (Indexer != null)
            {
                return Indexer.GetCylinders();
            }
            return new List<string>();
        }

        /// <summary>
        /// Polycylinders cannot be composite shapes any longer, therefore we count the number of cylinders, not polycylinders
        /// </summary>
        public int GetPolycylinderCount()
        {
            // Counts polycylinder renderables, so it is 0 until graphics are loaded.
            return GetPolycylinders().Count;
        }

        protected override void OnEditingEnded()
        {
            base.OnEditingEnded();
            // Start and end vectors are recalculated once the base has finished editing.
            SetStartEndVectors(false);
        }

        protected override IEnumerable<BaseOccurrence> GetOccurrencesForHighlight()
        {
            // Unless the organizer is a designer whose ShowWholePath setting is on, only the loops
            // are highlighted.
            if (!((ParentOrganizer as FlexDesigner)?.Settings?.ShowWholePath ?? false))
            {
                return GetLoops();
            }

            List<BaseOccurrence> highlightOccurrences = new List<BaseOccurrence>();
            highlightOccurrences.AddRange(GetAllHighlightBundles());
            highlightOccurrences.AddRange(GetLoops());
            // With whole-path highlighting, bundles and loops are returned together. If there are
            // none of either, it falls back to the base selection.
            if (!highlightOccurrences.IsEmpty())
            {
                return highlightOccurrences;
            }
            else
            {
                return base.GetOccurrencesForHighlight();
            }
        }

        /// <summary>
        /// For deleting from list dynamic commands items, which are subject of deleted items
        /// For path, in which it's asked to multiply deleting of one and that second item
        /// is create new bundle - delete new bundle also and cmd items for new bundle too.
        /// </summary>
        public virtual List<DynamicCommandItem> Filter(List<DynamicCommandItem> cmdList, List<string> occsToRemove)
        {
            // The dictionary groups the kept commands by their item. The string list removes
            // duplicate transfer commands that share the same item and bundle.
            Dictionary<BaseOccurrence, List<DynamicCommandItem>> cmdDict = new Dictionary<BaseOccurrence, List<DynamicCommandItem>>();
            List<string> addedBundlesToRem = new List<string>();

            foreach (DynamicCommandItem item in cmdList)
            {
                if (item.Command == DynamicCommands.TransferBundleContent)
                {
                    OccBundle.TransferOutData tData = (OccBundle.TransferOutData)item.Data;
                    // The key joins the item's ID and the target bundle's ID. A second transfer
                    // from item X to bundle B is dropped, while X to C is kept.
                    string s = ((BaseOccurrence)item.Item).ID.ToString() + "-" + tData.Bundle.ID;
                    if (!addedBundlesToRem.Contains(s))
                    {
                        addedBundlesToRem.Add(s);
                        AddToCMDDict(cmdDict, item);
                    }
                }
                else
                {
                    AddToCMDDict(cmdDict, item);
                }

            }
            foreach (KeyValuePair<BaseOccurrence, List<DynamicCommandItem>> dci in cmdDict)
            {
                // Gathers, for each item, the distinct bundle IDs its transfer commands target.
                List<DynamicCommandItem> tcmd = dci.Value.FindAll(I => I.Command == DynamicCommands.TransferBundleContent);
                List<string> remBundles = new List<string>();
                foreach (DynamicCommandItem item in tcmd)
                {
                    string iIndex = ((OccBundle.TransferOutData)item.Data).Bundle.ID;
                    if (!remBundles.Contains(iIndex))
                    {
                        remBundles.Add(iIndex);
                    }
                }
                // Reconnect commands whose parent bundle is a transfer target of the same item are
                // removed, because the transfer already covers that bundle.
                dci.Value.RemoveAll((dcti) => dcti.Command == DynamicCommands.ReconnectPathToNewOcc && remBundles.Contains(((ReconnectData)dcti.Data).ParentBundleID));
            }
            // Keeps the original command order and returns only the commands still held in their
            // item's group.
            return cmdList.FindAll((l) => { var occ = (BaseOccurrence)l.Item; return cmdDict.ContainsKey(occ) && cmdDict[occ].Contains(l); });
        }
        protected void AddToCMDDict(Dictionary<BaseOccurrence, List<DynamicCommandItem>> cmdDict, DynamicCommandItem dci)
        {
            // Creates the item's list on first use so that commands can be appended without a
            // separate existence check.
            if (!cmdDict.ContainsKey((BaseOccurrence)dci.Item))
            {
                cmdDict.Add((BaseOccurrence)dci.Item, new List<DynamicCommandItem>());
            }
            cmdDict[(BaseOccurrence)dci.Item].Add(dci);
        }

        protected virtual IEnumerable<OccControlPoint> GetPointsForDimensions(string cylID)
        {
            // Ids that do not resolve to a control point are dropped by OfType.
            return GetControlPointIDs(cylID).Select(id => SelfControler<BaseOccurrence>.FindInstance(id)).OfType<OccControlPoint>(); //no invalid cps
        }

        public IEnumerable<OccActiveDimensionBase> CreateActiveDimensions()
        {
            // Creates one dimension for each pair of consecutive points in every cylinder. Four
            // points give three dimensions, and fewer than two give none.
            foreach (string polyCylID in GetPolycylinderIDs())
            {
                List<OccControlPoint> cps = GetPointsForDimensions(polyCylID).ToList();

                for (int i = 0; i < cps.Count - 1; i++)
                {
                    OccActiveDimensionBase dim = OccActiveDimensionControlPath.CreateDimension(ParentOrganizer, this, cps[i], cps[i + 1]);
                    // Each new dimension takes this path's current visibility.
                    dim.Visible = Visible;
                    yield return dim;
                }
            }
        }

        public void DestroyActiveDimensions()
        {
            // Disposes every dimension slaved to this path through the PATH_DIMENSION relation.
            foreach(var dim in GetActiveDimensions())
            {
                dim.Dispose();
            }
        }

        public IEnumerable<OccActiveDimensionBase> GetActiveDimensions()
        {
            return _organizer.GetSlavedOccs(this, RelationType.PATH_DIMENSION).OfType<OccActiveDimensionBase>();
        }

        public IEnumerable<OccActiveDimensionBase> UpdateCreateActiveDimensions()
        {
            IEnumerable<OccActiveDimensionBase> ret = Enumerable.Empty<OccActiveDimensionBase>();

            // Reads cylinders and their points directly from the indexer, calls UpdateDimensions
            // for each cylinder, and chains their results into one sequence.
            foreach (string polyCylID in Indexer.GetCylinders())
            {
                List<OccControlPoint> points = BaseOccurrence.FindOccurrences<OccControlPoint>(Indexer.GetPointsOfCyl(polyCylID, true));

                ret = ret.Concat(OccActiveDimensionControlPath.UpdateDimensions(points, this, true));
            }

            return ret;
        }

        public float GetDimensionDistance(OccActiveDimensionBase dim)
        {
            // The distance is the path's diameter for any dimension, so a radius of 4 gives 8.
            return Radius * 2f;
        }
        #endregion
    }
}
