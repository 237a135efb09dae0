/*
 * Exports a designer as a zip archive, keeps the view camera near the scene, finds a control-point
 * path by depth-first search, counts wires for licence limits, applies the length add-on and lists
 * the wires on a pin that are not connected there. ExportDesigner writes the designer file and its
 * used library items into a new temp folder, closes the designer, zips the folder and deletes it.
 * RepairCamera and FindContainingRegionForCamera share the current view's top-level renderables.
 * GetNotConnectedWireList may check its result against GetNotConnectedWireList_HpD24.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Tools;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore
{

    public abstract partial class FlexDesigner : FlexBaseDesigner
    {
        #region API functions

        /// <summary>
        /// Only a designer that is not open can be exported. Whether Write succeeds or throws, the
        /// finally block restores the designer's ID and closes it. An exception from Write still
        /// propagates after that block, so the zip and temp cleanup below are then skipped.
        /// </summary>
        [APIMacroFunction(APIMacroFunctionAttribute.APIMacroFunctionStatus.Published)]
        public void ExportDesigner(string path)
        {
            if (IsOpened)
                return;

            ReadFullOnBackground();

            GUIDVerList guidVerList = FlexProject.CurrentProject.GetListOfUsedLibraryItems(this);
            // Each export gets its own temp folder named by a new GUID in "N" form (32 hex digits,
            // no hyphens), so parallel or repeated exports do not share files.
            string tempPath = FlexIOBase.BuildPath(FlexIOBase.GetTempDir(), Guid.NewGuid().ToString("N"));

            string libPath = FlexIOBase.BuildPath(tempPath, "Lib");
            FlexIOBase.CreateDir(libPath);

            string oldect = ID;
            MutateData(false);
            Project.ChangeOrganizerID(oldect, ID, Name);

            try
            {
                // Write reports a failure by returning false, which is not checked here. The finally
                // block still copies library parts and restores the designer state, and the archive
                // is built from whatever is in the temp folder.
                Write(FlexIOBase.BuildPath(tempPath, FlexIOBase.GetFileName(this.Path)));
            }
            finally
            {
                // Library files missing from the pool are skipped without error, and files already
                // in Lib are overwritten.
                foreach (GUIDVerClass usedItem in guidVerList)
                {
                    string sourcePath = FlexIOBase.BuildPath(FlexProject.CurrentProject.LibraryPool.DataPath, usedItem + ".hxlp");
                    string destinationPath = FlexIOBase.BuildPath(libPath, usedItem + ".hxlp");
                    if (FlexIOBase.FileExists(sourcePath))
                        FlexIOBase.CopyFile(sourcePath, destinationPath, OVER_MODE.OVERWRITE, false);
                }

                // The import database is cut down to the used library items and saved next to them
                // as export.hx.
                if (LibraryPool != null)
                {
                    ImportDatabase Db = LibraryPool.LoadImportDatabase();
                    Db.Filter(guidVerList.Select(i => (GUIDVer)i));
                    Db.SaveTo(FlexIOBase.BuildPath(libPath, "export.hx"));
                }

                oldect = ID;
                MutateData(true);
                Project.ChangeOrganizerID(oldect, ID, Name);

                CurrentView?.Dispose();
                CurrentView = null;

                bool isOpenAsReadOnly = IsOpenAsReadOnly;

                IsOpenAsReadOnly = false;
                IsOpened = false;
                DisposeData();
                Release();

                if (!isOpenAsReadOnly) 
                    DeleteBackup();
            }

            FlexProject.CurrentProject.CloseAllUsedDocuments();

            // The archive holds the written designer file and the Lib folder with its .hxlp files
            // and export.hx.
            Zipper.ZipFolder(tempPath, path);

            // Read-only flags are cleared so DeleteDir can remove the copied files. A file that
            // fails is ignored.
            foreach (string file in FlexIOBase.GetFiles(tempPath, true))
            {
                try { FlexIOBase.SetReadonly(file, false); }
                catch (Exception) { }
            }

            //uklidit tempPath
            try
            {
                // A failed cleanup leaves the temp folder in place but does not fail the export.
                if (FlexIOBase.DirExists(tempPath))
                    FlexIOBase.DeleteDir(tempPath, true, false);
            }
            catch (Exception) { }
        }
        #endregion

        /// <summary>
        /// Moves the camera back toward the scene when its target lies far from the combined
        /// bounding sphere of the scene's top-level renderables.
        /// </summary>
        public void RepairCamera()
        {
            // The flag is set only once valid scene bounds exist, so calls made while the scene is
            // empty try again later.
            if (_cameraRepaired)
                return;

            if (CurrentView == null || Camera == null)
                return;
            // Starts invalid and grows by each valid child sphere, so null or unbounded
            // renderables do not affect it.
            Sphere sceneBounds = Sphere.Invalid;
            foreach (IRenderable renderable in CurrentView.Scene.Children)
                if (renderable != null)
                {
                    Sphere renderableSphere = renderable.BoundingSphere;
                    if (renderableSphere.IsValid())
                        sceneBounds.Add(renderableSphere);
                }
            if (sceneBounds.IsValid())
            {
                // The repair counts as done even when no move turns out to be needed.
                _cameraRepaired = true;
                Vector3 direction = Camera.Target - sceneBounds.center;
                // The threshold is twice the radius but at least 10: radius 3 gives 10, radius 20
                // gives 40. A target closer than that is left alone.
                if (direction.Length < Math.Max(sceneBounds.radius * 2f, 10f))
                    return;

                Log.WriteVerbose("Camera too far away from scene. Attempting repair.");
                if (FindContainingRegionForCamera(out Vector3 cameraPosition, ref sceneBounds))
                {
                    // Target and position move by the same offset, so the viewing direction and
                    // distance stay the same.
                    direction = (Vector3)(Camera.Target - cameraPosition);
                    Camera.Target = (Point3)cameraPosition;
                    Camera.Position -= direction;
                    return;
                }

                // The target is pulled along the line to the centre until it is one radius away.
                // At distance 100 and radius 5, newDirection is 0.95·direction, and target and
                // position both move 95 units.
                float origDist = direction.Length;
                float newDist = sceneBounds.radius;
                Vector3 newDirection = direction * (origDist - newDist) / origDist;
                Camera.Target -= newDirection;
                Camera.Position -= newDirection;
            }
        }

        /// <summary>
        /// Looks for a part of the scene that holds the camera target: the smallest bounding
        /// sphere of a top-level renderable that contains it. When found, its centre is where the
        /// target goes and <paramref name="sceneBounds"/> becomes that sphere.
        /// </summary>
        private bool FindContainingRegionForCamera(out Vector3 cameraPosition, ref Sphere sceneBounds)
        {
            cameraPosition = Vector3.Zero;
            Sphere best = Sphere.Invalid;
            foreach (IRenderable renderable in CurrentView.Scene.Children)
            {
                if (renderable == null)
                    continue;
                Sphere sphere = renderable.BoundingSphere;
                // The smallest containing sphere wins. On equal radii the first one found is kept.
                if (sphere.IsValid() && sphere.Contains(Camera.Target) && (!best.IsValid() || sphere.radius < best.radius))
                    best = sphere;
            }
            if (!best.IsValid())
                return false;
            cameraPosition = (Vector3)best.center;
            sceneBounds = best;
            return true;
        }

        /// <summary>
        /// Returns null when the designer has no project.
        /// </summary>
        public FlexVariant GetVariant()
        {
            return Project?.GetVariant(this);
        }

        /// <summary>
        /// Depth-first search from startPoint over neighbours given by
        /// NeighbourPointsByTopBundles(controlPath). It yields the first chain found from start to
        /// an end point, in neighbour order, which is not always the shortest. Stopper points are
        /// never entered, and nothing is yielded when no end point can be reached.
        /// </summary>
        public IEnumerable<OccControlPoint> FindPath(BaseOccurrence controlPath, OccControlPoint startPoint, IEnumerable<OccControlPoint> stopperPoints, IEnumerable<OccControlPoint> endPoints)
        {
            if (startPoint == null || endPoints == null)
                yield break;
            if (!endPoints.Any())
                yield break;
            OccurrenceIDComparer oidComparer = new OccurrenceIDComparer();
            // stopperPoints must not be null: the HashSet constructor throws on it when
            // enumeration starts.
            var stopperPoints3D = new HashSet<OccControlPoint>(stopperPoints, oidComparer);

            var endPoints3D  = new HashSet<OccControlPoint>(endPoints, oidComparer);
            // Each entry holds a point, the points it must not step back to, and its neighbours
            // not yet tried.
            var visitedNodes = new Stack<Tuple<OccControlPoint, HashSet<OccControlPoint>, List<OccControlPoint>>>();

            //zacatecni neighbours bez stopper 3D konců 
            HashSet<OccControlPoint> neighbours = startPoint.NeighbourPointsByTopBundles(controlPath).ToHashSet(oidComparer);
            if (neighbours == null)
                yield break;
            if (neighbours.Count == 0)
                yield break;

            // Remove stopper points
            neighbours.RemoveWhere(cPoint => stopperPoints3D.Contains(cPoint));
            if (neighbours == null )
                yield break;
            if (neighbours.Count < 1)
                yield break;

            // The start's exclusion set is seeded with the stopper points, and every child copies
            // its parent's set plus the parent. Stoppers are thus excluded at every depth, not
            // only next to the start.
            visitedNodes.Push(new Tuple<OccControlPoint, HashSet<OccControlPoint>, List<OccControlPoint>>(startPoint, new HashSet<OccControlPoint>(stopperPoints3D, oidComparer), neighbours.ToList()));
            var currentNode = visitedNodes.Peek();
            // The loop ends when the top of the stack is an end point or every branch is used up.
            // If startPoint is itself an end point, only it is yielded.
            while (!endPoints3D.Contains(currentNode.Item1) && visitedNodes.Count > 0)
            {
                if (currentNode.Item3.Count > 0)
                {
                    List<OccControlPoint> newNeighbours = currentNode.Item3[0].NeighbourPointsByTopBundles(controlPath).ToList();

                    // Only points on the current stack are excluded, so a point dropped on one
                    // branch can be reached again through another.
                    newNeighbours = newNeighbours
                       .Where(cpoint => cpoint.ID != currentNode.Item1.ID                           // kterej neni currentNode
                                     && !currentNode.Item2.Contains(cpoint)                               // a neni predchudce
                                     && !visitedNodes.Any(visitedNode => visitedNode.Item1.ID == cpoint.ID) // a neni z nejakyh malejch prehotovaku co byly a ty nema cenu zkouset
                       ).ToList();

                    var newNode = new Tuple<OccControlPoint, HashSet<OccControlPoint>, List<OccControlPoint>>(currentNode.Item3[0], new HashSet<OccControlPoint>(currentNode.Item2) { currentNode.Item1 }, newNeighbours);
                    // The tried neighbour is removed so that backtracking to this node goes on
                    // with the next one.
                    currentNode.Item3.RemoveAt(0);
                    visitedNodes.Push(newNode);
                }
                else
                {
                    // A node with no untried neighbours is a dead end and is removed.
                    visitedNodes.Pop();
                }

                // When the stack empties, currentNode keeps the last popped node and the Count
                // check ends the loop.
                if (visitedNodes.Count > 0)
                    currentNode = visitedNodes.Peek();
            }

            // After a hit the stack holds exactly the chain from start to end point. After
            // exhaustion it is empty and nothing is yielded.
            foreach (var visitedNode in visitedNodes.ToInverseOrder())
            {
                yield return visitedNode.Item1;
            }
        }

        #region Designer override event handlers

        /// <summary>
        /// Raises BeforeSaveAs with empty event args. Derived designers can override it to add work
        /// around the event.
        /// </summary>
        public virtual void OnBeforeSaveAs()
        {
            BeforeSaveAs?.Invoke(this, new System.EventArgs());
        }

        public virtual void OnAfterSaveAs()
        {
            AfterSaveAs?.Invoke(this, new System.EventArgs());
        }

        #endregion

        #region Designer stats

        /// <summary>
        /// Counts organizer occurrences whose exact runtime type is a harness workspace type or
        /// OccBundle. Wires count only when independent.
        /// </summary>
        public int GetCountableObjects()
        {
            int count = 0;

            List<Type> workspaceTypes = GetWorkspaceTypesForHarness();
                workspaceTypes.Add(typeof(OccBundle));

            foreach (BaseOccurrence occ in GetOrganizerOccurrences())
            {
                // Type matching is exact, so a subclass of a listed type is not counted unless it
                // is listed too.
                if (!workspaceTypes.Contains(occ.GetType()))
                    continue;

                if (occ.IsTypeof<OccWire>() && !(occ as OccWire).Independent)
                    continue;

                ++count;
            }

            return count;
        }

        /// <summary>
        /// Returns false and shows the licence message when a limited licence's wire cap is
        /// exceeded. Reaching the cap exactly (100 or 300) is allowed. The 100 limit is checked
        /// first, so only one tier applies.
        /// </summary>
        public bool VerifyLicensingOptions()
        {
            if (Lamparna.Instance.IsLimited100())
            {
                int cnt = GetWireCount();
                if (cnt > 100)
                {
                    FlexMessageBox.Info("LC_100_MSG_MaxOcc");
                    return false;
                }
            }
            else if (Lamparna.Instance.IsLimited300())
            {
                int cnt = GetWireCount();
                if (cnt > 300)
                {
                    FlexMessageBox.Info("LC_300_MSG_MaxOcc");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Counts OCC wires from actual document.
        /// </summary>
        /// <returns></returns>
        public int GetWireCount()
        {
            int cnt = 0;
            foreach (BaseOccurrence currentObject in GetOrganizerOccurrences())
            {
                // Exact type matches only. A cable counts once, however many wires it holds.
                if (currentObject.GetType() == typeof(OccWire)
                 || currentObject.GetType() == typeof(OccCable)
                 || currentObject.GetType() == typeof(OccFlatCable)
                 || currentObject.GetType() == typeof(OccCableForked))
                    cnt++;
            }
            return cnt;
        }
        #endregion

        #region AddOnLen

        /// <summary>
        /// Lengthens a partial wire length by the add-on percentage of the first tier whose
        /// UpToLenth is at least the whole wire's length. With the add-on off, or no tier large
        /// enough, the length is returned unchanged.
        /// </summary>
        public float RecomputeLength(float origPartialLen, float wholeWireLen)
        {
            float percentAdd = 0.0f;
            if (DesignerData.Settings.GlobalAddOn.UseAddOnLengt == true)
            {
                SortedList<float, DesignerSettings.GlobalAddOnLength> settings = new SortedList<float, DesignerSettings.GlobalAddOnLength>(new FloatComparer());
                foreach (DesignerSettings.GlobalAddOnLength item in DesignerData.Settings.GlobalAddOn.AddOnLengthes)
                {
                    // Tiers are sorted by threshold. Two tiers that FloatComparer reports as equal
                    // make SortedList.Add throw.
                    settings.Add(item.UpToLenth, item);
                }

                for (int i = 0; i < settings.Count; i++)
                {
                    if (settings.Values[i].UpToLenth >= wholeWireLen)
                    {
                        percentAdd = settings.Values[i].AddOnLength;
                        break;
                    }
                }                
            }

            // Tiers 1000→2% and 5000→1% with whole length 1500 pick 1%, so a partial length 300
            // becomes 303.
            return origPartialLen + origPartialLen * (percentAdd / 100.0f);
        }

        #endregion

        public List<IOccWire> GetNotConnectedWireList(BaseOccurrence metaPin, bool replaceTransferOccs = true, bool redpillCheck = true)
        {
            var result = new List<IOccWire>();

            // IDs of metaPin's virtual pins, plus its connection partners when it is a connection
            // pin. A pin listed under both relations would make Add throw on the repeated key.
            var metaPinDict = new Dictionary<string, IOccPin>();
            List <BaseOccurrence> metaPinsPins;
            if (metaPin is OccConnectionPin)
            {
                metaPinsPins = GetSlavedOccs(metaPin, RelationType.ConnectionPartner);
                metaPinsPins.AddRange(GetSlavedOccs(metaPin, RelationType.VirtualPin));
            }
            else
                metaPinsPins = GetSlavedOccs(metaPin, RelationType.VirtualPin);
            foreach (var pin in metaPinsPins)
                metaPinDict.Add(pin.ID, pin as IOccPin);

            // normal wires
            foreach (var wire in GetMasterOccsIs<IOccWire>(metaPin))
            {
                List<BaseOccurrence> slavedVirtualPins;
                // For connection pins, every wire pin counts except connection pins, super pins
                // and special components. Otherwise only virtual pins count.
                if (metaPin is OccConnectionPin)
                {
                    slavedVirtualPins = new List<BaseOccurrence>();
                    foreach (BaseOccurrence pin in wire.ParentOrganizer.GetSlavedOccsIs<IOccPin, BaseOccurrence>(wire as BaseOccurrence))
                        if (!(pin is OccConnectionPin) && !(pin is OccSuperPin) && !(pin is OccSpecialComponentBase))
                            slavedVirtualPins.Add(pin);
                }
                else
                    slavedVirtualPins = wire.ParentOrganizer.GetSlavedOccsIs<OccVirtualPin, BaseOccurrence>(wire as BaseOccurrence);

                if (slavedVirtualPins.Count == 0)
                    result.Add(wire);
                else if (slavedVirtualPins.Count == 1)
                {
                    if (!metaPinDict.ContainsKey(slavedVirtualPins[0].ID))
                        result.Add(wire);
                }
            }

            // simple cables
            foreach (OccCable cable in GetMasterOccsIs<OccCable>(metaPin))
            {
                foreach (OccVirtualWire wire in cable.GetWires())
                {
                    // Wires already taken from an earlier pass are skipped, so each is checked
                    // once.
                    if (result.Contains(wire))
                        continue;

                    List<BaseOccurrence> slavedPins = cable.ParentOrganizer.GetSlavedOccsIs<IOccPin>(wire).Cast<BaseOccurrence>().ToList();
                    if (slavedPins.Count == 0)
                        result.Add(wire);
                    else if (slavedPins.Count == 1)
                    {
                        if (!metaPinDict.ContainsKey(slavedPins[0].ID))
                            result.Add(wire);
                    }
                }
            }

            foreach (OccCablesSubpartGraph subpartGraph in GetMasterOccsIs<OccCablesSubpartGraph>(metaPin))
            {
                foreach (IOccWire wire in subpartGraph.GetWires())
                {
                    if (result.Contains(wire))
                        continue;

                    List<BaseOccurrence> slavedPins = new List<BaseOccurrence>();
                    foreach (BaseOccurrence bo in subpartGraph.ParentOrganizer.GetSlavedOccsIs<IOccPin>(wire as BaseOccurrence))
                    {
                        // Only these four pin kinds count toward the 0/1 rule for subpart-graph
                        // wires.
                        if (bo.IsTypeof<OccPin>() || bo.IsTypeof<OccDummyPin>() || bo.IsTypeof<OccVirtualPin>() || bo.IsTypeof<OccDummyPinVirtual>())
                            slavedPins.Add(bo);
                    }

                    if (slavedPins.Count == 0)
                        result.Add(wire);
                    else if (slavedPins.Count == 1)
                    {
                        if (!metaPinDict.ContainsKey(slavedPins[0].ID))
                            result.Add(wire);
                    }
                }
            }

            foreach (OccFlatCable fc in GetMasterOccsIs<OccFlatCable>(metaPin))
            {
                foreach (IOccWire iw in fc.Wires)
                {
                    // A flat-cable wire is added when its first or second node is slaved to
                    // metaPin, so each wire must have at least two nodes.
                    IList<OccNode> fcNodes = iw.GetNodes();
                    var slavedNodes = GetSlavedOccsIs<OccNode, OccNode>(metaPin);
                    if (slavedNodes.Contains(fcNodes[0]) || slavedNodes.Contains(fcNodes[1]))
                        result.Add(iw);
                }
            }

            if (redpillCheck && RedPillMod.IsActive)
            {
                var oldResult = GetNotConnectedWireList_HpD24(metaPin);
                bool resultEquals = oldResult.Count == result.Count;
                if (resultEquals)
                {
                    // The check runs before shield replacement and Distinct, and compares as
                    // multisets. Lists [a, a, b] and [a, b, b] have the same count but fail on the
                    // multiplicity of a.
                    var lookup1 = oldResult.ToLookup(w => w);
                    foreach (var g in result.ToLookup(iw => iw))
                    {
                        resultEquals = lookup1.Contains(g.Key) && lookup1[g.Key].CountIs(g.Count());
                        if (!resultEquals)
                            break;
                    }
                }

                RedPillMod.Assert(resultEquals, "alex.tester", "GetNotConnectedWireList gives suspicious result");
            }

            if (replaceTransferOccs)
            {
                //ze signalu se udela vodic (a pak taky zajisti, ze se vyloucil)
                for (int i = result.Count - 1; i >= 0; i--)
                {
                    if (result[i] is OccShieldWire sw)
                    {
                        // A shield wire is dropped when metaPin is one of its shield's outer
                        // points. Otherwise the whole shield takes its place.
                        if (sw.ParentShield.GetOuterPoints().Contains(metaPin)) //pokud je na nem propojeno
                            result.RemoveAt(i);
                        else
                            result[i] = sw.ParentShield;
                    }
                }
            }

            // Distinct merges duplicates, such as two shield wires replaced by the same shield.
            return result.Distinct().ToList();
        }

        /// <summary>
        /// The wires of metaPin's slaved nodes, with nulls removed. GetNotConnectedWireList
        /// compares its own result against this list.
        /// </summary>
        public List<IOccWire> GetNotConnectedWireList_HpD24(BaseOccurrence metaPin)
        {
            return GetSlavedOccsIs<OccNode>(metaPin).Select(n => n.GetWire()).WhereNotNull().ToList();
        }

        /// <summary>
        /// The base designer always reports active dimensions as disabled. Derived designers can
        /// override this.
        /// </summary>
        public virtual bool ActiveDimensionsEnabled(BaseOccurrence occ)
        {
            return false;
        }
    }
}
