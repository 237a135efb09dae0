using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.ProjectCore.Organization.EndingInfos;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.CodeGenAttributes;
using CoreUtils = QUADATO.Harness.Core.Utils.Utils;
using static QUADATO.Harness.ProjectCore.Extensions;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    [ApiIgnoreProperties(
        IgnoredPropertiesHpdNames = new[] {"Exportable3D", "Supplier", "Manufacturer", "InBom", "P8Exportable", "HasFixedLength", "PG_StripColor", "HasSnap", "HasLengthAnnotation", "RequiredFixedLength"}
    )]
    public abstract class OccCablesSubpartGraph : OccControlPath, IFlexibleLength, IOccCablesSubpart, IOccBundle
    {
        [NonSerialized] protected IOccCable __cable;
        private OccControlPoint __outer1;
        private OccControlPoint __outer2;


        protected abstract float GetRadius();
        

        public OccCablesSubpartGraph()
        {
            _independent = false;
            _type = OCC_TYPE.wCABLESUBPART;
        }

        public OccCablesSubpartGraph(FlexBaseOrganizer organizer)
            : base(organizer)
        {
            _independent = false;
            _type = OCC_TYPE.wCABLESUBPART;
        }

        #region Properties

        #region Overrides

        [Editable(
            Name = "pgnLibraryName",
            Description = "pgdLibraryName",
            Category = "pgcGeneral",
            ReadOnly = true)]
        public override string LibraryName
        {
            get
            {
                return GetLibSubEntity()?.Name;
            }
        }

        public override float MinBendCoeficient
        {
            get
            {
                return GetTopCable() is OccCable oc ? oc.MinBendCoeficient : 0;
            }
        }

        protected override FlexColor Color_Major
        {
            get
            {
                if (RapidPrototype)
                {
                    return base.Color_Major;
                }

                return GetColor();
            }
            set { base.Color_Major = value; }
        }

        protected override bool ColorIsReadOnly
        {
            get { return !RapidPrototype; }
        }

        #endregion

        #region Api

        #region Properties

        [ApiProperty(ApiName = "CableLength", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/CableLength/*", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        [Editable(
            Name = "pgnCableLength",
            Description = "pgdCableLength",
            Category = "pgcGeneral",
            UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder CableLength_VH
        {
            get
            {
                var cable = GetTopCable();
                return cable?.Length_VH ?? new ValueHolder(0d);
            }
        }

        [Editable(
            Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlAddRPLatentWire, QUADATO.Harness.Designer",
            Name = "pgnEditor",
            Description = "pgdEditor",
            Category = "pgcGeneral")]
        public OccCablesSubpartGraph AddRPLatentWire
        {
            get { return this; }
            set {}
        }
        
        /// <summary>
        /// First control point of this subpart.
        ///
        /// This differ from the concept of the first "real" (shortest) end of the subpart path but it's needed for the accesor/defining path recurssion.
        /// This cannot for sure handle the wire subpart in branch path and the subpart in branch defining path and many other cases.
        /// </summary>
        public OccControlPoint OuterPoint1
        {
            get
            {
                // Outer points are computed lazily and cached; ResetOuterPointsRecursive clears
                // them after any edit of control points, so a stale value survives only if the
                // path changes some other way.
                if (__outer1 == null)
                    SortBoundingPoints();
                return __outer1;
            }
        }

        /// <summary>
        /// Second control point of this subpart.
        ///
        /// This differ from the concept of the second "real" (longest) end of the subpart path but it's needed for the accesor/defining path recurssion.
        /// This cannot for sure handle the wire subpart in branch path and the subpart in branch defining path and many other cases.
        /// </summary>
        public OccControlPoint OuterPoint2
        {
            get
            {
                if (__outer2 == null)
                    SortBoundingPoints();
                return __outer2;
            }
        }

        /// <summary>
        /// First inner point of the parent subpart.
        ///
        /// Do not destinguish the first "real" (shortest) and second "real" (longest) end of the subpart path.
        /// </summary>
        public OccControlPoint InnerPoint1
        {
            get
            {
                var parent = GetParentEntity();

                // A top subpart has no parent, so both inner points are null; code below relies on
                // that null to tell the top apart from nested parts.
                return parent == null ? null : parent.OuterPoint1;
            }
        }

        /// <summary>
        /// Second inner point of the parent subpart.
        ///
        /// Do not destinguish the first "real" (shortest) and second "real" (longest) end of the subpart path.
        /// </summary>
        public OccControlPoint InnerPoint2
        {
            get
            {
                var parent = GetParentEntity();

                return parent == null ? null : parent.OuterPoint2;
            }
        }

        // Ugly to write and compare but sadly this method is key to the first and second "real" end decision
        internal void SortBoundingPoints()
        {
            // Top subparts take their ends from the path itself: the end whose node is an
            // OccNodeStart becomes OuterPoint1, so point 1 always follows the start node and not
            // the path order.
            if (IsTopEntity())
            {
                GetRealEndPoints(out var p1, out var p2);
                var n1 = OccNode.GetNode(this, p1);
                if (n1 is OccNodeStart)
                {
                    __outer1 = p1;
                    __outer2 = p2;
                }
                else
                {
                    __outer1 = p2;
                    __outer2 = p1;
                }
            }
            else
            {
                // Non-top subparts start from the parent's outer points and then walk their own
                // cylinders outward; each end stays at the parent point until a cylinder ending on
                // it is found.
                __outer1 = InnerPoint1;
                __outer2 = InnerPoint2;
                // Cylinders already crossed by the leading-part hop are recorded here so the outer
                // loop does not resolve the same cylinder again from the other end.
                var used_cylinders = new HashSet<string>();
                var ids = this.GetPolycylinderIDs();
                bool did1 = false, did2 = false;
                foreach (var id in ids)
                {
                    // Both ends resolved; the remaining cylinders cannot change the result.
                    if (did1 && did2)
                        break;
                    if (used_cylinders.Contains(id))
                        continue;
                    var cyl_cpts = this.GetControlPoints(id);
                    // A cylinder is tried for end 1 first; only if it does not end on the first
                    // inner point is it tried for end 2, so one cylinder never resolves both ends.
                    if (!did1 && ResolveOuterPoint(ref __outer1, InnerPoint1, cyl_cpts, used_cylinders))
                        did1 = true;
                    else if (!did2 && ResolveOuterPoint(ref __outer2, InnerPoint2, cyl_cpts, used_cylinders))
                        did2 = true;
                }
            }

            // Returns false when the search point is not the first or last point of the cylinder,
            // leaving outerPoint untouched; returns true once an end is taken, even if no leading
            // part moves it further.
            bool ResolveOuterPoint(ref OccControlPoint outerPoint, OccControlPoint searchStartCp, List<OccControlPoint> cylinderControlPoints, HashSet<string> usedCylinders)
            {
                // IndexOf gives -1 when the point is absent, which falls into the false branch
                // below. A single-point cylinder matches index 0 and yields that same point.
                var cylId_Position = cylinderControlPoints.IndexOf(searchStartCp);
                // hope we got endpoint
                if (cylId_Position == 0)
                    outerPoint = cylinderControlPoints.Last();
                else if (cylId_Position == cylinderControlPoints.Count - 1)
                    outerPoint = cylinderControlPoints.First();
                else // didn't hope we got endpoint
                    return false;

                // terminal points almost always has leading part
                foreach (var leadingPart in outerPoint.GetMasterPaths().OfType<OccVirtualLeadingPath>())
                {
                    // The point is moved across each virtual leading path it is master of, to the
                    // opposite end, as is done for the cylinder above.
                    var leadingEndPoints = leadingPart.GetEndPoints().ToList();
                    cylId_Position = leadingEndPoints.IndexOf(outerPoint);
                    if (cylId_Position == 0)
                        outerPoint = leadingEndPoints.Last();
                    else if (cylId_Position == leadingEndPoints.Count - 1)
                        outerPoint = leadingEndPoints.First();
                    else
                        continue;
                    // end point of lead. part belongs to master path (layer/sheath) lying from edge to edge so
                    // find the way there and try search the other side for the outer point

                    // find cyl for edge point just taken
                    var outerPointPolyCylId = string.Empty;
                    // Only the first cylinder reported for the point is used; any further
                    // cylinders holding the same point are ignored.
                    foreach (var cpcyl in Indexer.GetCylsOfPoint(outerPoint.ID, true))
                    {
                        outerPointPolyCylId = cpcyl.Key;
                        break;
                    }

                    // With no cylinder found, the loop moves on to the next leading path with the
                    // point already moved.
                    if (outerPointPolyCylId.IsNotNullOrEmpty())
                    {
                        usedCylinders.Add(outerPointPolyCylId);
                        // The recursive result is ignored; a failed step leaves outerPoint at the
                        // leading-part end, and this call still returns true.
                        ResolveOuterPoint(ref outerPoint, outerPoint, this.GetControlPoints(outerPointPolyCylId), usedCylinders);
                        break;
                    }
                }
                return true;
            }
        }
        #region debug

        [Editable(Name = "StripLen Start", Category = "DEBUG", ReadOnly = true, LRSable = false)]
        public float DBG_StripLenS => GetStripLength(OuterPoint1);

        [Editable(Name = "StripLen End", Category = "DEBUG", ReadOnly = true, LRSable = false)]
        public float DBG_StripLenE => GetStripLength(OuterPoint2);

        [Editable(Name = "SideLen Start", Category = "DEBUG", ReadOnly = true, LRSable = false)]
        public float DBG_SideLenS => GetSideLength(InnerPoint1);

        [Editable(Name = "SideLen End", Category = "DEBUG", ReadOnly = true, LRSable = false)]
        public float DBG_SideLenE => GetSideLength(InnerPoint2);

        [Editable(Name = "SideLen-Graph Start", Category = "DEBUG", ReadOnly = true, LRSable = false)]
        public bool DBG_SideLenGraph_start => IsSLG(this, true);

        [Editable(Name = "SideLen-Graph End", Category = "DEBUG", ReadOnly = true, LRSable = false)]
        public bool DBG_SideLenGraph_end => IsSLG(this, false);

        public static bool IsSLG(BaseOccurrence oc, bool start)
        {
            OccNode node;
            if (start) 
                node = oc.ParentOrganizer.GetSlavedOccsFirstIs<OccNodeStart>(oc) as OccNode;
            else
                node = oc.ParentOrganizer.GetSlavedOccsFirstIs<OccNodeEnd>(oc) as OccNode;
            return node.IsStripLenGraphical;
        }

        [Editable(Name = "OuterPoint Start", Category = "DEBUG", ReadOnly = true, LRSable = false)]
        public string DBG_OuterPointStart => OuterPoint1.ToStringEx("NULL");

        [Editable(Name = "OuterPoint End", Category = "DEBUG", ReadOnly = true, LRSable = false)]
        public string DBG_OuterPointEnd => OuterPoint2.ToStringEx("NULL");

        [Editable(Name = "InnerPoint Start", Category = "DEBUG", ReadOnly = true, LRSable = false)]
        public string DBG_InnerPointStart => InnerPoint1.ToStringEx("NULL");

        [Editable(Name = "InnerPoint End", Category = "DEBUG", ReadOnly = true, LRSable = false)]
        public string DBG_InnerPointEnd => InnerPoint2.ToStringEx("NULL");

        


        #endregion //debugers

        #region Non - we need it, this is good

        [Editable(
            Name = "pgnP8Exportable",
            Description = "pgdP8Exportable",
            Category = "pgcAdvanced")]
        public override bool P8Exportable
        {
            get { return base.P8Exportable; }
            set
            {
                GetNodes().ForEach(delegate(OccNode node) { node.P8Exportable = value; });
                base.P8Exportable = value;
            }
        }



        /// <summary>
        /// Always return true when called on OccCableSubpart
        /// </summary>
        /// 
        public override bool IsPartofCable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// determines wether cableSubpart is Bundled anywhere. Implementation depends on whether subpart is Top of its parent subpart.
        /// </summary>
        public override bool IsBundledAnywhere
        {
            get
            {
                if (IsTopEntity())
                {
                    return GetTopCable() is OccCable oc && oc.IsBundledAnywhere;
                }
                else
                {
                    return base.IsBundledAnywhere;
                }
            }
        }


        /// <summary>
        /// Dialog editor for harness selection
        /// </summary>
        [Editable(
            Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlAddToHarness, QUADATO.Harness.Designer", 
            Name = "pgnHarness",
            Description = "pgdHarness",
            Category = "pgcGeneral")]
        public override BaseOccurrence PG_Harness
        {
            get
            {
                return ((BaseOccurrence)GetTopCable()).PG_Harness;
            }
            set
            {}
        }

        [Editable(
            Name = "pgnCableUnit",
            Description = "pgdCableUnit",
            Category = "pgcGeneral")]
        public override string PG_CableUnit
        {
            get { return ((BaseOccurrence)GetTopCable()).PG_CableUnit; }
        }

        [Editable(
            Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ctrlElectricalOptions",
            Name = "pgnElOptions",
            Description = "pgdElOptions",
            Category = "pgcAdvanced")]
        public override ExchElOptions ElOptions
        {
            get
            {
                return ((BaseOccurrence)GetTopCable()).ElOptions;
            }
            set
            {}
        }

        public override List<string> ElOptionsIDs
        {
            get
            {
                return (GetTopCable() as BaseOccurrence)?.ElOptionsIDs ?? new List<string>();
            }
            set
            {
                base.ElOptionsIDs = value;
            }
        }

        #endregion //good

        #endregion //prop

        #region Methods

        public override List<string> GetAllControlPoints()
        {
            return GetAllControlPoints(this);
        }

        #endregion //method
        #endregion //api

        #endregion //control path. but not neccesary

        #region Additional

        /// <summary>
        /// Gets or sets the Radius of the cable subpart
        /// </summary>
        public override float Radius
        {
            get
            {
                return GetRadius();
            }
            set { }
        }
        protected float baseRadius
        {
            get
            {
                return base.Radius;
            }
            set
            {
                base.Radius = value;
            }
        }

        #endregion //additional


        #region Overrides

        public override bool ShowProperty(string name)
        {
            // This is checked before the base so the cable unit is shown on the top subpart
            // regardless of what the base decides.
            if ("PG_CableUnit" == name) return IsTopEntity();
            if (name == "P8Exportable") return false;

            if (!base.ShowProperty(name)) return false;

            // On a nested subpart this property falls through to true at the end.
            if ("AddRPLatentWire" == name && IsTopEntity()) return RapidPrototype;

            if ("PG_Harness" == name) return IsTopEntity();

            if ("ElOptions" == name) return IsTopEntity();

            if ("HasFixedLength" == name) return false;

            if ("HasFixedLength_RO" == name) return false;

            if ("RequiredFixedLength" == name) return false;

            if ("HasCustomFixedLengthTolerance" == name) return false;

            if ("FixedLengthTolerance" == name) return false;

            if ("HasLengthAnnotation" == name) return false;

            if ("PG_SupplierID" == name) return false;

            if ("PG_ManufacturerID" == name) return false;

            if ("InBom" == name) return false;

            if ("LeadTime" == name) return false;

            if ("ManufacturingColor" == name) return false;

            if ("ManufacturingColor_RP" == name) return false;

            if ("Temperature" == name) return false;

            if ("MinimumOrderQuantity" == name) return false;

            if ("ERPNumber" == name) return false;

            if ("LeadTime_RP" == name) return false;

            if ("Temperature_RP" == name) return false;

            if ("MinimumOrderQuantity_RP" == name) return false;

            return true;
        }

        public override void UpdateMinBendRadius() { }

        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action,
            RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData,
            bool useSnapshot)
        {
            outData = null;
            outAction = action;
            outContinue = true;
            outForcedInvoker = forcedInvoker;
            var result = new List<DynamicCommandItem>();

            //RemoveFromParent Layer
            if (action == RelationAction.RemoveFromParent)
            {
                // The && binds before ||: a forked-cable invoker always applies, while a subpart
                // invoker applies only outside rapid prototyping or when it is this part's direct
                // parent.
                if (prevInvoker is OccCableForked || prevInvoker is IOccCablesSubpart
                        && (!RapidPrototype || GetParentEntity() == prevInvoker))
                {
                    // Latent-wire deactivation is let through to the checks below, not cut short
                    // here.
                    if (!(data is OccLatentWire.DynCmdDeactivateData))
                    {
                        result.Add(new DynamicCommandItem(this, DynamicCommands.RemoveFromParent, false));
                        outAction = RelationAction.RemoveFromParent;
                        outContinue = true;
                        return result;
                    }
                }
            }
            if (prevInvoker is IOccPin && action == RelationAction.RemoveFromParent)
            {
                result.Add(new DynamicCommandItem(this, DynamicCommands.RemoveFromParent, false));
                outAction = RelationAction.RemoveFromParent;
                outContinue = true;
                return result;
            }

            //RemoveFromParent Layer
            if (action == RelationAction.RemoveFromParent && prevInvoker.ObjectIs<OccMultiLayerEndPoint>())
            {
                foreach (var hiddenCableLayer in ((OccMultiLayerEndPoint) prevInvoker).GetAllHiddenCableLayers())
                {
                    // Show and hide are queued together for each hidden layer, so the multi-layer
                    // end-point detail is rebuilt.
                    result.Add(new DynamicCommandItem(hiddenCableLayer, DynamicCommands.ShowMultiLayerEndPointDetail, null));
                    result.Add(new DynamicCommandItem(hiddenCableLayer, DynamicCommands.HideMultiLayerEndPointDetail, null));
                }
            }
            //RemoveFromParent Layer 2
            else if (action == RelationAction.RemoveFromParent && prevInvoker.ObjectIs<OccEndPointLeadingPart>())
            {
                result.Add(new DynamicCommandItem(this, DynamicCommands.ShowMultiLayerEndPointDetail, null));
                result.Add(new DynamicCommandItem(this, DynamicCommands.HideMultiLayerEndPointDetail, null));
            }

            result.AddRange(base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder,
                data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot));

            return result;
        }

        /// <summary>
        /// Gets or sets the Visible flag and sets the Visible flag for all its slaved CS.
        /// </summary>
        public override bool Visible
        {
            set
            {
                base.Visible = value;
                // Visibility goes down only one level here; each inner subpart passes it on
                // further if it overrides the setter likewise.
                PropagateVisibility(GetSubparts(false).OfType<BaseOccurrence>(), value);
            }
            get
            {
                return base.Visible;
            }
        }


        /// <summary>
        /// Gets or sets the user's Visible flag and sets the user's Visible flag for all its slaved CS.
        /// </summary>
        public override bool VisibleByUser
        {
            set
            {
                base.VisibleByUser = value;
                PropagateVisibleByUser(GetSubparts(false).OfType<BaseOccurrence>(), value);
            }
            get
            {
                return base.VisibleByUser;
            }
        }

        public override bool IsInBundle(string bundleID)
        {
            if (IsTopEntity())
            {
                foreach (var rel in _organizer.GetMasterRelationsOcc(GetTopCable().ID, false))
                {
                    // Bundle membership of the top subpart is taken from the relations of the
                    // whole cable, not only its own.
                    if (rel.IsValid && _organizer.GetOccurrenceByRel(rel).ID == bundleID)
                        return true;
                }
            }

            return base.IsInBundle(bundleID);
        }

        public override IEnumerable<outT> GetParentIBundles<outT>()
        {
            if (IsTopEntity())
                return _organizer.GetMasterOccsIs<IOccBundle>(GetTopCable() as BaseOccurrence).OfType<outT>();
            else
                return base.GetParentIBundles<outT>();
        }

        public override IEnumerable<outT> GetParentIBundlesFromPoint<outT>(OccControlPoint cp, bool onlyValid = false)
        {
            return GetParentIBundlesFromPoint<outT>(this, cp, onlyValid);
        }

        public static IEnumerable<outT> GetParentIBundlesFromPoint<outT>(IOccCablesSubpart subpart, OccControlPoint cp, bool onlyValid = false)
        {
            // base
            var san = subpart as OccControlPath;
            if (san != null)
            {
                var res = OccControlPath.GetParentIBundlesFromPoint<outT>(san, cp, onlyValid).ToArray();
                if (res.Any())
                    return res;
            }

            // slave-over-SHEATH search
            var cylsh = subpart.GetParentEntity() as OccCablesSubpartGraph;
            // A point where the parent sheath hides this part falls back to the parent's bundles.
            if (cylsh != null && cylsh.IsHiddenOnControlPoint(cp))
                return cylsh.GetParentIBundlesFromPoint<outT>(cp, onlyValid);

            return Enumerable.Empty<outT>();
        }

        #endregion //overrides
    

        #region UI

        #region Control point indexer handling
        /// <summary>
        /// Yields visual subpaths from the <paramref name="cp"/> going down the image of subpart structure.
        /// </summary>
        /// <param name="cp">The control point from were the mobile treatment will descend the subpart structure.</param>
        /// <returns>Yields visual subpaths from the <paramref name="cp"/> going down the image of subpart structure.</returns>
        public override IEnumerable<OccControlPath> GetChildPathsFromPoint(OccControlPoint cp)
        {
            return base.GetChildPathsFromPoint(cp)
                .Concat(GetSubparts(false)
                .OfType<OccCablesSubpartGraph>()
                .Where((OccCablesSubpartGraph sl) => sl.IsHiddenOnControlPoint(cp))
                .SelectMany((OccCablesSubpartGraph sl) => sl.GetChildPathsFromPoint(cp)));
        }

        public override void InsertControlPointAndRelations(int index, string cpID, string pCylID)
        {
            // The control points are inserted before the reset, so lazily resolved ends are worked
            // out from the new points.
            base.InsertControlPointAndRelations(index, cpID, pCylID);
            ResetOuterPointsRecursive();
        }

        /// <summary>
        /// Removes the specified control point and its enclosing poly-CS from control path.
        /// <remarks>
        /// If the specified control point is actually "the leaf" control point then the cyl is not removed.
        /// If the specified control point is used only with one cyl them "the leaf" control point is also removed.
        /// In other cases the whole aforementioned cyl is removed.
        /// </remarks>
        /// </summary>
        /// <param name="cpID">The Id of the control point to remove.</param>
        /// <returns>Key has polyCS Id and value has its index in the path that was removed due to its cpID. Return null if cpID path removal goes wrong.</returns>
        /// <exception cref="UIException">If some problem with corner control point is (has more than two polygons etc.)</exception>
        public override Dictionary<string, int> RemoveControlPoint(string cpID)
        {
            // Here the reset comes before the removal, because the cached points may be the ones
            // being removed.
            ResetOuterPointsRecursive();
            return base.RemoveControlPoint(cpID);
        }

        public override void SwapIndexerIDs(string ptFromID, string ptToID)
        {
            base.SwapIndexerIDs(ptFromID, ptToID);
            ResetOuterPointsRecursive();
        }
        #endregion

        internal override List<T> GetParentBundlesFromPoint<T>(OccControlPoint cp, bool onlyValid)
        {
            return GetParentBundlesFromPoint<T>(this, cp, onlyValid);
        }

        /// <summary>
        /// Gets the parent paths that contains the specified <paramref name="cp"/>
        /// </summary>
        /// <remarks>
        /// While the specified <paramref name="cpath"/> is hidden on <paramref name="cp"/> (its OuterPoints are the same as its InnerPoints) the search continues with its parent.
        /// </remarks>
        /// <param name="cpath">The subpart to start the search from.</param>
        /// <param name="cp">A control point.</param>
        /// <param name="onlyValid">If true then only valid relations will be taken into consideration to make a decision.</param>
        /// <returns>List of parent paths/bundles that contain the specified <paramref name="cp"/>.</returns>
        internal static List<T> GetParentBundlesFromPoint<T>(IOccCablesSubpart cpath, OccControlPoint cp, bool onlyValid)
            where T : IOccBundle
        {
            var result = new List<T>();

            // The search climbs to the parent only while the current subpart is hidden on cp and
            // nothing has been found yet; each subpart reached is queried first.
            while (cpath is OccControlPath ocp)
            {
                result = OccControlPath.GetParentBundlesFromPoint<T>(ocp, cp, onlyValid);
                if (result.Count > 0 || !(cpath is OccCablesSubpartGraph cspg && cspg.IsHiddenOnControlPoint(cp)))
                    break;
                cpath = cpath.GetParentEntity();
            }

            return result;
        }

        /// <summary>
        /// Removes commands for Visual paths for Show/Hide and Add/Remove Wire where all its inner structure is above.
        /// </summary>
        /// <param name="cmdList">List of dynamic commands.</param>
        /// <param name="occsToRemove">List of occ IDs to remove from the <paramref name="cmdList"/>.</param>
        /// <returns>The currated list of dynamic commands <paramref name="cmdList"/>.</returns>
        public override List<DynamicCommandItem> Filter(List<DynamicCommandItem> cmdList, List<string> occsToRemove)
        {
            //Filter Base
            var result = base.Filter(cmdList, occsToRemove);

            //Filter Additional
            var occ2r = new List<string>(occsToRemove);
            // Items already queued for removal are added, so their show/hide detail commands are
            // dropped as well.
            occ2r.AddRange(
                result
                .Where(dc => dc.Command == DynamicCommands.RemoveFromParent)
                .Select(dc => (dc.Item as BaseOccurrence).ID)
                );
            occ2r = occ2r.Distinct().ToList();
            return result
                .Where(dc => !((dc.Command == DynamicCommands.ShowMultiLayerEndPointDetail ||
                    dc.Command == DynamicCommands.HideMultiLayerEndPointDetail) &&
                    dc.Item.ObjectIs<BaseOccurrence>() &&
                    occ2r.Contains((dc.Item as BaseOccurrence).ID)
                    )).ToList();
        }

        public override bool RapidPrototype
        {
            get
            {
                return GetTopCable() is BaseGraphOccWsp gowsp && gowsp.RapidPrototype;
            }
            set
            {
            }
        }
        #endregion //UI


        #region Control Path

        #region Custom Method

        protected override IEnumerable<OccControlPoint> GetPointsForDimensions(string cylID)
        {
            var result = base.GetPointsForDimensions(cylID);
            var cpFirst = result.FirstOrDefault();
            var parent = GetParentEntity() as BaseOccurrence;
            var parentInner1Node = InnerPoint1 != null ? OccNode.GetNode(parent, InnerPoint1) : null;
            var parentInner2Node = InnerPoint2 != null ? OccNode.GetNode(parent, InnerPoint2) : null;
            if (
                // is not eq null
                cpFirst != null &&
                // first has eq cp to inner 1 and node of inner 1 is node start, or has eq cp to inner 2 and node of inner 2 is node start
                ((cpFirst == InnerPoint1 && parentInner1Node != null && parentInner1Node.ObjectIs<OccNodeStart>()) ||
                    cpFirst == InnerPoint2 && parentInner2Node != null && parentInner2Node.ObjectIs<OccNodeStart>())
               )
                return result.Reverse();
            return result;
        }
        #endregion //custom

        #region ref: OccControlPath

        public override float ComputeGlobalAddonLength(float computedPartialLen)
        {
            // The partial length is scaled against the top cable's raw length, so every subpart of
            // one cable uses the same reference.
            return Designer.RecomputeLength(computedPartialLen, GetTopCable().RawLength_VH.NumVal.ToSingle());
        }

        #endregion //ref

        #region ref : IOccurrence
        public override SortedOccurrences GetStructure()
        {
            var nodes = GetNodes();
            return new SortedOccsCableSubpart
            {
                // Attributes of this OCC
                Occurrence = this,
                //
                // Nodes
                StartNode = nodes.OfType<OccNodeStart>().FirstOrDefault(),
                EndNode = nodes.OfType<OccNodeEnd>().FirstOrDefault(),
                ControlPoints = GetControlPointsStructure(),
#pragma warning disable 618
                Dimensions = GetActiveDimensions().Select(ad => (SortedOccurrences)ad).ToList(),
#pragma warning restore 618
                // Subordered
                Subordered = GetSubparts(false).Cast<BaseOccurrence>().Select(sp => sp.GetStructure()).ToList(),
                // Linked
                Linked = GetLinkedStructure(),
            };
        }
        #endregion //ref

        #region ref: ILibraryPart
        public override IEnumerable<ControlPathEndingInfo> GetEndingInfos()
        {
            // These nodes are dereferenced without a null check, so a subpart missing its start or
            // end node fails here.
            var first_endNode = this.GetStartNode();
            var last_endNode = this.GetEndNode();

            yield return new OrientedPathEndingInfo(this, first_endNode, first_endNode.GetConnectedCPoint());
            yield return new OrientedPathEndingInfo(this, last_endNode, last_endNode.GetConnectedCPoint());
        }

        public override List<GUIDVerClass> GetUsedLibObjects()
        {
            return GetTopCable()?.GetUsedLibObjects() ?? new List<GUIDVerClass>(0);
        }

        #endregion //ref
        #endregion //design

        #region IOccBundle

        public override BaseOccurrence GetCableUnitRepresentative()
        {
            return GetTopCable() as BaseOccurrence;
        }

        public override BaseOccurrence GetAssemblyRepresentative()
        {
            return GetTopCable() as BaseOccurrence;
        }

        public IOccCable GetTopCable()
        {
            // The top cable is looked up once and cached in a non-serialized field; it is not
            // reset when the structure changes.
            return __cable ?? (__cable = OccCablesSubpart.GetTopCable(this));
        }

        public IEnumerable<BaseOccurrence> GetRoutedPaths()
        {
            return new BaseOccurrence[0];
        }

        public IEnumerable<BaseOccurrence> GetAllRoutedPaths()
        {
            return this.IBundleGetAllRoutedPaths();
        }

        public Vector3 GetOrientation(OccControlPoint cp)
        {
            return OccBundle.GetOrientation(this, cp);
        }

        public IEnumerable<BaseOccurrence> GetEndingPins()
        {
            // Pins are cached under "endPins"; virtual pins also bring their super pin and special
            // component, each added once.
            if (Cache_TryGetValueAs("endPins", out List<BaseOccurrence> pins))
            {
                return pins;
            }

            pins = new List<BaseOccurrence>();
            foreach (var sp in _organizer.GetSlavedOccsIs<IOccPin>(this))
            {
                pins.Add(sp as BaseOccurrence);
                if (sp.ObjectIs<OccVirtualPin>())
                {
                    var superPin = sp.SuperPin;
                    if (superPin != null && !pins.Contains(superPin))
                    {
                        pins.Add(superPin);
                    }
                    var specComp = sp.SpecialComponent;
                    if (specComp != null && !pins.Contains(specComp))
                    {
                        pins.Add(specComp);
                    }
                }
            }

            pins.AddRange(this.GetParentEndingPins());

            Cache_Put("endPins", pins);
            return pins;
        }
        #endregion //IOccBundle

        #region IOccCablesSubpart

        /// <summary>
        /// Gets the StripLength of the point if set, otherwise gets length to the connected point that has StripLength.<br/>
        /// To resolve connected subparts. First resolves the connected parents, then returns the length from point to "inner" point being subtracted
        /// the len from this subpart.
        /// </summary>
        /// <param name="atPoint">The connection point the measurement should be based on.</param>
        /// <returns>Return the StripLength based on the connection <paramref name="atPoint"/>.</returns>
        public float GetStripLength(OccControlPoint atPoint)
        {
            return GetStripLength(this, atPoint);
        }

        /// <summary>
        /// Gets the side length for connections.
        /// </summary>
        /// <param name="fromPoint">The starting point to measure from.</param>
        /// <returns>Returns side length measured from the point.</returns>
        public float GetSideLength(OccControlPoint fromPoint)
        {
            return GetSideLength(this, fromPoint);
        }

        /// <summary>
        /// Gets all structure-wires of the subpart.
        /// </summary>
        /// <returns>List of IOccWires that are "inside" the structure of the subpart.</returns>
        public List<IOccWire> GetWires()
        {
            return RecurseSlaves<IOccWire>(this);
        }

        /// <summary>
        /// Gets the list of control points at the ends of the subpart.
        /// </summary>
        /// <returns>List of control points at the ends of the subpart.</returns>
        public List<OccControlPoint> GetOuterPoints()
        {
            return GetOuterPoints(this);
        }

        /// <summary>
        /// Get all IOccCablesParts nodes used by this subpart.
        /// </summary>
        public List<OccNode> GetNodes()
        {
            return _organizer != null ? _organizer.GetSlavedOccsIs<OccNode, OccNode>(this) : new List<OccNode>();
        }

        /// <summary>
        /// gets specified node
        /// </summary>
        /// <param name="pin"></param>
        /// <returns></returns>
        [Obsolete("Use OccNode.GetNode(OccControlPath, OccControlPoint) instead", true)]
        public OccNode GetNode(IOccPin pin)
        {
            var cp = pin as OccControlPoint;
            if (cp == null)
            {
                if (pin is OccVirtualPin) 
                    cp = (pin as OccVirtualPin).PinHolder as OccControlPoint;
                else cp = _organizer.GetMasterOccsFirstIs<OccControlPoint>(pin as BaseOccurrence) as OccControlPoint;
            }
            return OccNode.GetNode(this, cp);
        }

        /// <summary>
        /// Gets whether this subpart is hidden on control point. Hidden means that outer points and inner points are equal.
        /// </summary>
        /// <param name="cp"></param>
        /// <returns></returns>
        public bool IsHiddenOnControlPoint(OccControlPoint cp)
        {
            if (cp == null) return false;
            return cp == OuterPoint1 && cp == InnerPoint1
                || cp == OuterPoint2 && cp == InnerPoint2;
        }

        public virtual float GetStripLengthAtNode(OccNode atNode)
        {
            // A missing node or one without a strip length counts as 0.
            return atNode?.StripLength != null ? atNode.StripLength.NumVal.ToSingle() : 0;
        }
        #endregion //subpart

        #region Internal Helper items

        #region General

        private List<T> RecurseSlaves<T>(BaseOccurrence parent) where T : class
        {
            var result = new List<T>();

            foreach (var slave in _organizer.GetSlavedOccs(parent))
            {
                if (slave is T)
                {
                    result.Add(slave as T);
                }

                result.AddRange(RecurseSlaves<T>(slave));
            }

            // Encapsulated occurrences are dropped after the recursion, but their slaves that
            // match T have already been added.
            result.RemoveAll(oc => oc is BaseEncapsulatedOcc);

            return result;
        }

        public void ResetOuterPointsRecursive()
        {
            // Inner subparts resolve their ends from this part's outer points, so they must be
            // reset as well.
            ResetOuterPoints();
            GetSubparts(false).OfType<OccCablesSubpartGraph>()
                .ForEach(delegate(OccCablesSubpartGraph iocsp) { iocsp.ResetOuterPointsRecursive(); });
        }

        private void ResetOuterPoints()
        {
            __outer1 = null;
            __outer2 = null;
        }
        #endregion //general

        #region Hierarchy

        /// <summary>
        /// Gets the StripLength of the point if set, otherwise gets length to the connected point that has StripLength.
        /// <para>To resolve connected subparts. First resolves the connected parents, then returns the length from point to "inner"
        /// point being subtracted the len from this subpart.</para>
        /// </summary>
        /// <param name="subpart">subpart</param>
        /// <param name="atPoint">The connection point the measurement should be based on.</param>
        /// <returns>Return the StripLength based on the connection <paramref name="atPoint"/>.</returns>
        public static float GetStripLength(IOccCablesSubpart subpart, OccControlPoint atPoint)
        {
            #region Get found values / cable subtraction
            OccNode node;
            float result = 0;

            // if node is entered and
            node = OccNode.GetNode(subpart as OccControlPath, atPoint);
            // A node whose strip length is entered by the user ends the search; only graphically
            // derived strip lengths are worked out from the structure.
            if (node != null && !node.IsStripLenGraphical)
            {
                // do not search for connections, just return StripLength
                return subpart.GetStripLengthAtNode(node);
            }

            var parentEntity = subpart.GetParentEntity();
            if (parentEntity != null)
            {
                var innerPoint = GetMatchingInnerPoint(subpart, atPoint);

                var addonLength = (subpart as OccControlPath)?.GetAddOnAndConnectionLength(GetMatchingOuterPoint(subpart, innerPoint)) ?? 0;
                // Strip length is inherited from the parent at the matching inner point, less this
                // part's length from inner to outer point and its add-on and connection length.
                // Example: parent strip 50, partial 12, add-on 3 gives 35.
                result = GetStripLength(parentEntity, innerPoint) - GetPartialLength(subpart, innerPoint) - addonLength;
            }
            else
            {
                // At the top, strip length is the longest side length of the slaved parts at the
                // matching outer point.
                result = GetSlavedSideLength(subpart, GetMatchingOuterPoint(subpart, atPoint));
            }
            #endregion //cable subtraction

            return result;
        }

        /// <summary>
        /// Gets the side length for connections.
        /// <para>The ret.val = partial length of the subpart from <paramref name="fromPoint"/> plus the StripLength of the node on the matching outer point
        /// for cables, otherwise plus the side length of the slaved subparts.</para>
        /// </summary>
        /// <param name="subpart">subpart</param>
        /// <param name="fromPoint">The starting point to measure from.</param>
        /// <returns>Returns side length measured from the point.</returns>
        public static float GetSideLength(IOccCablesSubpart subpart, OccControlPoint fromPoint)
        {
            if (subpart.IsTopEntity())
            {
                // The top subpart returns -1 as a marker rather than a length, so callers that add
                // it would count the top's own length twice otherwise.
                return -1; // DO not wrongly make a duplicity length of this and this + this compensation
            }

            var outerPoint = GetMatchingOuterPoint(subpart, fromPoint);
            // The side length is this part's length out to its outer point plus the node strip
            // length for an OccCable top, or else the longest slaved side length.
            float result = GetPartialLength(subpart, outerPoint);
            if (subpart.GetTopCable().IsTypeof<OccCable>())
            {
                var node = OccNode.GetNode(subpart as OccControlPath, outerPoint);
                if (node != null)
                {
                    // StripLength is read without a null check here, unlike GetStripLengthAtNode.
                    result += (float)node.StripLength.NumVal;
                }
            }
            else
            {
                result += GetSlavedSideLength(subpart, outerPoint);
            }

            return result;
        }

        public static float GetSlavedSideLength(IOccCablesSubpart parentLayer, OccControlPoint borderPoint)
        {
            // The add-on and connection length is the starting floor; each inner subpart can only
            // raise it, since the largest side length wins.
            float slaveLayerLen = 0;

            if (parentLayer.ObjectIs<OccControlPath>())
            {
                slaveLayerLen = (parentLayer as OccControlPath).GetAddOnAndConnectionLength(borderPoint);
            }

            foreach (var cableSubpart in parentLayer.GetSubparts(false))
            {
                slaveLayerLen = Math.Max(cableSubpart.GetSideLength(borderPoint), slaveLayerLen);
            }

            return slaveLayerLen;
        }

        public static float GetPartialLength(IOccCablesSubpart subpart, OccControlPoint fromPoint)
        {
            if (subpart.IsTopEntity())
            {
                // Same -1 marker as in GetSideLength; the top subpart has no inner point to
                // measure from.
                return -1; // DO not wrongly make a duplicity length of this and this + this compensation
            }

            var csp = subpart as OccControlPath;
            var outerPoint = GetMatchingOuterPoint(subpart, fromPoint);
            var innerPoint = GetMatchingInnerPoint(subpart, fromPoint);

            float cablePartsLengthFromlBorderPoint = 0.0f;
            // When either point cannot be matched to this part, the partial length is 0.
            if (outerPoint != null && innerPoint != null)
            {
                cablePartsLengthFromlBorderPoint += (float)csp.GetLengthBetweenControlPointsRealBundled(outerPoint.ID, innerPoint.ID);
            }
            return cablePartsLengthFromlBorderPoint;
        }

        /// <summary>
        /// Gets outer point matching the inner point.
        /// </summary>
        /// <param name="subpart">sp</param>
        /// <param name="cp">Any inner or outer control point.</param>
        /// <returns>Returns matching  outer point accordign to the match specifed by inner point.</returns>
        public static OccControlPoint GetMatchingOuterPoint(IOccCablesSubpart subpart, OccControlPoint cp)
        {
            if (cp == null) return null;

            OccControlPoint top1;
            // The outer point is returned when cp is either the outer or the inner point of the
            // same side; side 1 is checked first, so a point equal to both sides maps to side 1.
            if ((top1 = subpart.OuterPoint1) == cp || cp == subpart.InnerPoint1)
            {
                return top1;
            }
            else if ((top1 = subpart.OuterPoint2) == cp || cp == subpart.InnerPoint2)
            {
                return top1;
            }

            return null;
        }

        /// <summary>
        /// Get inner point matching the outer point. Matches according to match in point ID
        /// </summary>
        /// <param name="subpart">sp</param>
        /// <param name="cp">control point</param>
        /// <returns>Returns matching inner point accordign to the match specifed by outer point.</returns>
        public static OccControlPoint GetMatchingInnerPoint(IOccCablesSubpart subpart, OccControlPoint cp)
        {
            if (cp == null) return null;

            // Mirror of GetMatchingOuterPoint: returns the inner point of whichever side cp
            // belongs to, side 1 first; null for a point on neither side.
            if (cp == subpart.InnerPoint1 || cp == subpart.OuterPoint1)
            {
                return subpart.InnerPoint1;
            }
            else if (cp == subpart.InnerPoint2 || cp == subpart.OuterPoint2)
            {
                return subpart.InnerPoint2;
            }

            return null;
        }

        /// <summary>
        /// Iterates the structure and gets the subparts.
        /// </summary>
        /// <param name="subpart">sp</param>
        /// <param name="recusive">Whether the subparts will be get recursively</param>
        /// <returns></returns>
        public static IEnumerable<IOccCablesSubpart> GetSubparts(IOccCablesSubpart subpart, bool recusive)
        {
            if (subpart == null || subpart.ParentOrganizer == null)
            {
                return Enumerable.Empty<IOccCablesSubpart>();
            }

            // Only direct slaves that are cable subparts are taken; other slaves of the part are
            // not included.
            var subsOnLevel = subpart.ParentOrganizer.GetSlavedOccsIs<IOccCablesSubpart>(subpart as BaseOccurrence); //excludes cable **things**
            if (recusive)
                foreach (var item in subsOnLevel.ToList())
                {
                    subsOnLevel = subsOnLevel.Concat(item.GetSubparts(true));
                }

            return subsOnLevel;
        }

        /// <summary>
        /// Determines whether the specified <paramref name="occ"/> is any OccCablesSubpart.
        /// </summary>
        /// <param name="occ">Occurrence to examine.</param>
        /// <returns>true if <paramref name="occ"/> is any OccCablesSubpart; otherwise false.</returns>
        public static bool IsCableSubpart(BaseOccurrence occ)
        {
            return occ is OccCablesSubpart || IsCableSubpartGraph(occ);
        }

        /// <summary>
        /// Determines whether the specified <paramref name="occ"/> is any OccCablesSubpartGraph.
        /// </summary>
        /// <param name="occ">Occurrence to examine.</param>
        /// <returns>true if <paramref name="occ"/> is any OccCablesSubpartGraph; otherwise false.</returns>
        public static bool IsCableSubpartGraph(BaseOccurrence occ)
        {
            // A wire counts as a graph subpart only while it lies inside a cable; free wires are
            // excluded.
            return occ is OccCablesSubpartGraph || (occ is OccWire ocab && !ocab.IsFreeWire);
        }

        /// <summary>
        /// Gets all control points in order they comprise (i.e. the cables 0 -> cable 1 -> cable 0).
        /// </summary>
        /// <param name="subpart">SPart to get the control points from.</param>
        /// <returns>List of all control points.</returns>
        public static List<string> GetAllControlPoints(OccControlPath subpart)
        {
            var subpart_sh = subpart as IOccCablesSubpart;
            if (subpart_sh == null)
            {
                RedPillMod.Fail("dev.team", "GetAllControlPoints SubPart is not CableSubpart!", false);
                return new List<string>();
            }
            if (subpart_sh.IsTopEntity())
                return subpart.GetAllControlPointsInner();

            if (subpart is OccSingleWireBase singleWire)
                return GetAllControlPoints_SubPart(singleWire);

            // Nested paths are built from at most two cylinders, one per end; any other count, or
            // an end point not found in its cylinder, falls back to route-based ordering.
            var cylIDs = subpart.GetPolycylinderIDs();
            var parent = subpart_sh.GetParentEntity();
            var outerPoints = GetOuterPoints(subpart_sh);
            var result = new List<OccControlPoint>();
            switch (cylIDs.Count)
            {
                case 0:
                    result = outerPoints;
                    break;
                case 1:
                    result = subpart.GetControlPoints(cylIDs.First());
                    // With one cylinder, the outer point found in it is its start, and the other
                    // outer point is added on the far side so that both ends are present.
                    var expStart = result.Contains(outerPoints[0]) ? outerPoints[0] : outerPoints[1];
                    var secondPt = expStart == outerPoints[0] ? outerPoints[1] : outerPoints[0];
                    if (expStart == result[0])
                        result.Add(secondPt);
                    else
                        result.Insert(0,secondPt);
                    break;
                case 2:
                    List<OccControlPoint> firstCyl = null, secondCyl = null;
                    foreach (string cylid in cylIDs)
                    {
                        if (firstCyl == null)
                            firstCyl = subpart.GetControlPoints(cylid);
                        else secondCyl = subpart.GetControlPoints(cylid);
                    }
                    // The cylinder that holds the parent's first outer point is put first; the two
                    // are swapped if the other one holds it.
                    int cylPos = firstCyl.IndexOf(parent.OuterPoint1);
                    if (cylPos < 0)
                    {
                        var tmp = firstCyl; firstCyl = secondCyl; secondCyl = tmp;
                        cylPos = firstCyl.IndexOf(parent.OuterPoint1);
                    }
                    if (cylPos < 0)
                        return GetControlPointsDefault();
                    else if (cylPos == 0)
                        for (int i = firstCyl.Count - 1; i >= 0; i--)
                            result.Add(firstCyl[i]);
                    else
                        for (int i = 0; i < firstCyl.Count; i++)
                            result.Add(firstCyl[i]);
                    cylPos = secondCyl.IndexOf(parent.OuterPoint2);
                    if (cylPos > 0)
                        for (int i = secondCyl.Count - 1; i >= 0; i--)
                            result.Add(secondCyl[i]);
                    else if (cylPos == 0)
                        for (int i = 0; i < secondCyl.Count; i++)
                            result.Add(secondCyl[i]);
                    else
                        return GetControlPointsDefault();
                    break;
                default:
                    return GetControlPointsDefault();
            }
            return result.Select(pt => pt.ID).ToList();

            List<string> GetControlPointsDefault()
            {
                return GetAllControlPoints_SubPart(subpart as OccCablesSubpartGraph);
            }
        }

        /// <summary>
        /// Ergonomic version of <see cref="GetAllControlPoints(OccControlPath)"/>.
        /// </summary>
        /// <param name="cableSubPart"></param>
        /// <returns></returns>
        public static List<string> GetAllControlPoints_SubPart(IOccCablesSubpart cableSubPart)
        {
            if (cableSubPart is OccSingleWireBase wireOccurrenceBase)
            {
                if (wireOccurrenceBase.Independent)
                    return wireOccurrenceBase.GetAllControlPoints();
                // Shield wires may lack both outer points without being reported as a failure.
                if (wireOccurrenceBase.OuterPoint2 == null && wireOccurrenceBase.OuterPoint1 == null && !(wireOccurrenceBase is OccShieldWire))
                {
                    RedPillMod.FailByPET("Wire '{0}' misses OuterPoint(s) - pins".FormatMe(wireOccurrenceBase.NameWithParent));
                    return new List<string>();
                }
            }
            else if (cableSubPart.OuterPoint2 == null || cableSubPart.OuterPoint1 == null)
            {
                RedPillMod.FailByPET("Wire '{0}' misses OuterPoint(s) - pins".FormatMe(cableSubPart.NameWithParent));
                return new List<string>();
            }

            // Contains polycs ids paired with points inside of them
            if (!(cableSubPart is OccControlPath controlPath))
            {
                RedPillMod.Fail("dev.team", "CableSubPart is not control path for some reason!", false);
                return new List<string>();
            }
            var cpathlpcs = controlPath.GetPolycylinderIDs().ToDictionary(cylId => cylId, cylId => controlPath.Indexer.GetPointsOfCyl(cylId, true));

            // For the first cycle
            string actualPCyl_ID = cableSubPart?.OuterPoint1?.ID ?? cableSubPart?.InnerPoint1?.ID; // helper for preventing duplicity noticed next loop

            var dependencyRoute = OccControlPath.GetControlPathRoute(controlPath,
                 cableSubPart.OuterPoint1?.ID ?? cableSubPart.InnerPoint1?.ID,
                 cableSubPart.OuterPoint2?.ID ?? cableSubPart.InnerPoint2?.ID);
            var resultIDs = new List<string>();

            if (dependencyRoute != null)
            {
                foreach (var route in dependencyRoute)
                {
                    // Route segments that are not cylinders of this path are stepped over, moving
                    // the tracking point to the segment's other end.
                    if (!cpathlpcs.ContainsKey(route.SegmentID))
                    {
                        actualPCyl_ID = route.GetOpositeEntry(actualPCyl_ID);
                        continue;
                    }
                    // The stored point list is reversed in place, so the dictionary entry stays
                    // reversed for the rest of this call.
                    if (cpathlpcs[route.SegmentID][0] != actualPCyl_ID)
                        cpathlpcs[route.SegmentID].Reverse();
                    resultIDs.AddRange(cpathlpcs[route.SegmentID]);
                    actualPCyl_ID = resultIDs[resultIDs.Count - 1];
                }
            }

            // Handle side case where is length extension defined in MID_DEFINITION
            if (cableSubPart.InnerPoint1 != null && !resultIDs.Contains(cableSubPart.InnerPoint1.ID))
            {
                resultIDs.Insert(0, cableSubPart.InnerPoint1.ID);
            }
            else if (cableSubPart.OuterPoint1 != null && !resultIDs.Contains(cableSubPart.OuterPoint1.ID))
            {
                resultIDs.Insert(0, cableSubPart.OuterPoint1.ID);
            }

            if (cableSubPart.InnerPoint2 != null && !resultIDs.Contains(cableSubPart.InnerPoint2.ID))
            {
                resultIDs.Add(cableSubPart.InnerPoint2.ID);
            }
            else if (cableSubPart.OuterPoint2 != null && !resultIDs.Contains(cableSubPart.OuterPoint2.ID))
            {
                resultIDs.Add(cableSubPart.OuterPoint2.ID);
            }

            return resultIDs;
        }

        /// <summary>
        /// Gets all the outer points of a subpart. If the subpart is top, find the most left and
        /// right points in the control path.
        /// <para>If it's not top, it uses its own outer points and falls back to the
        /// outer points of its parent where they are not set.
        /// </para>
        /// </summary>
        /// <param name="subpart">subpart</param>
        /// <returns>Returns a pair of outer points.</returns>
        public static List<OccControlPoint> GetOuterPoints(IOccCablesSubpart subpart)
        {
            List<OccControlPoint> contPrts;
            if (subpart.IsTopEntity())
            {
                // For the top subpart, the first and last points of its first cylinder are taken
                // as its ends; this throws when the path has no cylinders.
                var idOfCyl = new List<string>((subpart as OccControlPath).GetPolycylinderIDs())[0];
                var pts = (subpart as OccControlPath).GetControlPoints(idOfCyl);
                return new List<OccControlPoint>(new[] { pts[0], pts[pts.Count - 1] });
            }
            else
            {
                contPrts = (subpart.GetParentEntity() as OccCablesSubpartGraph).GetOuterPoints();
            }

            var res = new List<OccControlPoint>();

            if (subpart.OuterPoint1 != null)
            {
                res.Add(subpart.OuterPoint1);
            }
            else
            {
                // Ends not resolved on this subpart fall back to the parent's outer points at the
                // same index.
                res.Add(contPrts[0]);
            }

            if (subpart.OuterPoint2 != null)
            {
                res.Add(subpart.OuterPoint2);
            }
            else
            {
                res.Add(contPrts[1]);
            }
            return res;
        }

        /// <summary>
        /// Recurses the lengths for <see cref="IOccCablesSubpart"/>. Counted relevant twist factors.
        /// </summary>
        /// <param name="subpart">The <see cref="IOccCablesSubpart"/> for which we want to count length.</param>
        /// <returns>Returns the <see cref="IOccCablesSubpart"/> claculated length.</returns>
        public static float RecurseLength(IOccCablesSubpart subpart)
        {
            if (subpart.IsTopEntity())
            {
                return (subpart as OccCablesSubpartGraph).BaseRecurseLength(subpart, new Dictionary<string, BaseOccurrence>());
            }
            var parent = subpart.GetParentEntity();
            // Length is built from the top down: the parent's length, then the twist, then this
            // part's own partial and add-on length.
            var length = RecurseLength(parent);
            // compute twist
            var originalForThisGraph = (parent as OccCablesSubpartGraph).GetUntwistedLength();
            // Only the part beyond the untwisted length is scaled. Example: parent 100, untwisted
            // 40, factor 1.05 gives (100-40)*1.05+40 = 103.
            length -= originalForThisGraph;
            length *= (parent as OccCablesSubpartGraph).GetTwistFactor();
            length += originalForThisGraph;

            length += (subpart as OccControlPath).ComputeGlobalAddonLength((subpart as OccControlPath).ComputePartialLength());

            // add the full length of the bundles the wire is slaved to, which are not cable subparts
            if (subpart.ObjectIs<OccWire>())
                foreach (var slaveBundle in (subpart as OccWire)
                            .GetParentIBundles<IOccBundle>().Where(bo => !bo.ObjectIs<IOccCablesSubpart>()))
                    length += slaveBundle.ComputeFullLength();

            return length;
        }

        public static void ReevaluateInnerOuterPoints(OccCablesSubpartGraph subpart)
        {
            subpart.ResetOuterPoints();
            subpart.SortBoundingPoints();
        }

        #endregion //hierarchy

        #region Private Methods - Old

        public virtual CableEntity GetLibSubEntity()
        {
            return (GetTopCable() as OccCable)?.GetLibEntitySubEntity(LibID);
        }

        /// <summary>
        /// To implement in children, this method returns the Add-on LEngth.
        /// </summary>
        /// <returns></returns>
        public virtual float GetAddOnLength()
        {
            return 0;
        }

        /// <summary>
        /// Gets the twist factor that should be applied on subpart lengths.
        /// The overstate is that every subpart slave of wires with individual
        /// twist factor has own DCF.
        /// </summary>
        /// <returns>Returns the twist factor.</returns>
        public virtual float GetTwistFactor()
        {
            return 1;
        }

        /// <summary>
        /// Gets the original length for which the twist factor is used.
        /// The overstate is that every subpart slave of wires with individual
        /// twist factor has own DCF.
        /// </summary>
        /// <returns>Returns the dimension for which the <see cref="GetTwistFactor"/> is used.</returns>
        public virtual float GetUntwistedLength()
        {
            return 0;
        }

        /// <summary>
        /// Create a deep copy of this method.
        /// Copies attributes <see cref="OccControlPath.LibID"/>, <see cref="OccControlPath.LibVersion"/>, <see cref="BaseOccurrence.RapidPrototype"/>, <see cref="BaseOccurrence.Algorithm"/>
        /// </summary>
        /// <returns></returns>
        public override OccControlPath CreateCopy()
        {
            return null;
        }

        /// <summary>
        /// Create a deep copy of this method.
        /// Copies attributes <see cref="OccControlPath.LibID"/>, <see cref="OccControlPath.LibVersion"/>, <see cref="BaseOccurrence.RapidPrototype"/>, <see cref="BaseOccurrence.Algorithm"/>
        /// </summary>
        /// <returns></returns>
        protected T CreateCopy<T>() where T : OccCablesSubpartGraph
        {
            T itemCopy = (T)Activator.CreateInstance(typeof(T), Designer);
            
            itemCopy._libID = LibID;
            itemCopy._libVersion = LibVersion;
            itemCopy.Algorithm = Algorithm;
            itemCopy.RapidPrototype = RapidPrototype;
            return itemCopy;
        }

        #endregion
        #endregion

        #region Design
        /// <summary>
        /// Gets the length expressed in meters.
        /// </summary>
        [Editable(
            Name = "pgnLength",
            Description = "pgdLength",
            Category = "pgcGeneral",
            UnitClass = UNIT_CLASS.LENGTH)]
        public override ValueHolder Length_VH => CoreUtils.RoundLengthProperty((float)NonRoundedLength_VH.NumVal, FlexProject.CurrentProject?.Settings).ValueHolder;

        public override ValueHolder NonRoundedLength_VH
        {
            get
            {
                if (!this.Cache_TryGetValueAs("Length", out double val))
                {
                    // Add-on and connection lengths at both outer points are added on top of the
                    // recursed length; the sum is cached under "Length" until the cache is
                    // cleared.
                    val = RecurseLength(this) + GetAddonLengthOnPoint(OuterPoint1) + GetAddonLengthOnPoint(OuterPoint2) + GetConnectionLengthOnPoint(OuterPoint1) + GetConnectionLengthOnPoint(OuterPoint2);
                    Cache_Put("Length", val);
                }
                return new ValueHolder(val, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
            }
        }

        [Editable(
            Name = "pgnRawLength",
            Description = "pgdRawLength",
            Category = "pgcGeneral",
            UnitClass = UNIT_CLASS.LENGTH)]
        public override ValueHolder RawLength_VH
        {
            get
            {
                if (!this.Cache_TryGetValueAs("RawLen", out double val))
                {
                    val = RecurseRawLength();
                    Cache_Put("RawLen", val);
                }
                return new ValueHolder(val, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
            }
        }

        public double RecurseRawLength()
        {
            if (IsTopEntity())
            {
                double result = ComputePartialLength();
                // The top subpart's raw length also includes the raw lengths of every
                // flexible-length master of the top cable.
                foreach (var item in Designer.GetMasterOccsIs<IFlexibleLength, IFlexibleLength>((BaseOccurrence)this.GetTopCable()))
                {
                    result += item.RawLength_VH.NumVal;
                }
                return result;
            }
            // A nested subpart's raw length is the parent's raw length plus its own partial
            // length, so it is never shorter than its parent's.
            return ((OccCablesSubpartGraph)this.GetParentEntity()).RecurseRawLength() + ComputePartialLength();
        }

        public override float RecurseLength(IFlexibleLength slave, Dictionary<string, BaseOccurrence> used)
        {
            return RecurseLength(this);
        }

        internal float BaseRecurseLength(IFlexibleLength slave, Dictionary<string, BaseOccurrence> used)
        {
            return base.RecurseLength(this, used);
        }

        /// <summary>
        /// Gets the color of the subpart. Should be implemented in extending modules.
        /// <para> By default it is the designer's default bundle color.</para>
        /// </summary>
        /// <returns></returns>
        public virtual FlexColor GetColor()
        {
            return Designer.Settings.DefaultBundleColor;
        }

        protected  float GetSlavesRad()
        {
            return OccBundle.GetBundleRad((FlexDesigner)_organizer,
                    _organizer.GetSlavedOccsIs<IOccCablesSubpart, IOccCablesSubpart>(this)
                    .WhereNotIsType(typeof(OccShieldWire))
                    .Select(csp => csp.Radius)
                    .ToArray());
        }

        #endregion //design

        #region instance

        /// <summary>
        /// Gets whether the subpart is top of the cable structure.
        /// </summary>
        /// <returns></returns>
        public bool IsTopEntity()
        {
            return GetParentEntity() == null;
        }
        /// <summary>
        /// gets the parent entity
        /// </summary>
        /// <returns></returns>
        public IOccCablesSubpart GetParentEntity()
        {
            return _organizer.GetMasterOccsFirstIs<IOccCablesSubpart>(this) as IOccCablesSubpart;
        }

        public IEnumerable<IOccCablesSubpart> GetSubparts(bool recursive)
        {
            return GetSubparts(this, recursive);
        }

        public Dictionary<IOccCablesSubpart, List<IOccCablesSubpart>> GetSubpartsStructure()
        {
            var result = new Dictionary<IOccCablesSubpart, List<IOccCablesSubpart>>();
            result.Add(this, new List<IOccCablesSubpart>());
            foreach (var child in GetSubparts(false))
            {
                result[this].Add(child);
                foreach (var sp in child.GetSubpartsStructure())
                {
                    result.Add(sp.Key, sp.Value);
                }
            }
            return result;
        }

        public enum SIDE
        {
            NotSpecified = 0,
            Left = 1,
            Right = 2,
            Both = 3
        };


        #endregion
    }
}
