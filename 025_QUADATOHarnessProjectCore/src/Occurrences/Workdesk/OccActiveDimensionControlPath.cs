using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.ProjectCore.Occurrences.Workdesk
{
    /// <summary>
    /// Dimension that can be placed on a control path between two control points
    /// </summary>
    [Serializable]
    [SerializedClass("o3_actDim")]
    [ApiClass(ApiName = "OccWdDimension", GenerateUserDefinedProperties = false, DocumentSelection = QUADATO.Harness.CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.DisallowSelectionOfFunctions)]
    public class OccActiveDimensionControlPath : OccActiveDimensionBase, 
        IRelationValidator, IUpdatable
    {
        #region Fields
        /// <summary>
        /// Command desired to be displayed as text in the drawing form
        /// </summary>
        [NonSerialized]
        protected ActiveDimensionValueType _dispType;
        #endregion

        #region Props
        /// <summary>
        /// Gets and sets length of the graphical segment along the control path
        /// </summary>
        [Serialized("segLenVH")]
        protected ValueHolder _segLen_VH;

        #endregion

        #region Construction & Disposing
        /// <summary>
        /// Default constructor
        /// </summary>
        public OccActiveDimensionControlPath() : base()
        {

        }

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="workspace"></param>
        public OccActiveDimensionControlPath(FlexBaseOrganizer workspace) : base(workspace)
        {

        }

        /// <summary>
        /// Inits this instance
        /// </summary>
        protected override void Init()
        {
            base.Init();
            _segLen_VH = new ValueHolder(0.0, Core.Settings.Settings.GetUnits().GetDefaultUnit(QUADATO.Harness.Common.UNIT_CLASS.LENGTH));            
        }
        #endregion

        #region Methods
        /// <summary>
        /// Assigns control points to this dimension BE CAREFUL, USE ONLY WHEN NECESSARY
        /// </summary>
        /// <param name="oldPoint">Control point to replace.</param>
        /// <param name="newPoint">Replacing control point.</param>
        public void SwapAsignedControlPoint(OccControlPoint oldPoint, OccControlPoint newPoint)
        {
            SwapAsignedControlPoint(oldPoint, newPoint, false);
        }

        /// <summary>
        /// Assigns control points to this dimension BE CAREFUL, USE ONLY WHEN NECESSARY
        /// </summary>
        /// <param name="oldPoint">Control point to replace.</param>
        /// <param name="newPoint">Replacing control point.</param>
        /// <param name="force">If set to <c>true</c> the point is assigned even when the paths do not share it.</param>
        public void SwapAsignedControlPoint(OccControlPoint oldPoint, OccControlPoint newPoint, bool force)
        {
            var paths1 = oldPoint.GetMasterPaths();
            var paths2 = newPoint.GetMasterPaths();
            //Paths does not share the same CP, do not add dimension (Unless forced)
            if (_organizer == null ||
                (!force && paths1.Any() && paths2.Any() && !paths1.Intersect(paths2).Any()))
                return;
            AddPointRelation(newPoint, (oldPoint == StartPoint));
        }

        /// <summary>
        /// Initializes the specified path dimension.
        /// </summary>
        /// <param name="org">Organizer the dimension belongs to.</param>
        /// <param name="path">Dimensioned path.</param>
        /// <param name="startPoint">Start Control point.</param>
        /// <param name="endPoint">End Control point.</param>
        public void SetUpDimension(FlexBaseOrganizer org, BaseOccurrence path, OccControlPoint startPoint, OccControlPoint endPoint)
        {
            if (org == null)
                return;
            if ((_organizer != null) && (_organizer != org))
            {
                _organizer.RemoveOccurrence(this);
                _organizer = null;
            }
            if (_organizer == null)
            {
                _organizer = org;
            }
            if (!_organizer.IsOccRegistered(this))
                _organizer.AddOccurrence(this);
            if ((GetPath<BaseOccurrence>() != null) && (GetPath<BaseOccurrence>() != path))
                _organizer.RemoveOccRelations(GetPath<BaseOccurrence>(), this, RelationType.PATH_DIMENSION);
            if (GetPath<BaseOccurrence>() == null)
                _organizer.AddOccOccRelation(path,
                                     this,
                                     RelationType.PATH_DIMENSION,
                                     0,
                                     Organization.Designer.RelationActionDefaults.PathDimension);
        
            AddPointRelation(startPoint, true);
            AddPointRelation(endPoint, false);
        }

        /// <summary>
        /// Finds the control point following the start point.
        /// </summary>
        /// <returns>OccControlPoint.</returns>
        public OccControlPoint FindNextEndPoint()
        {
            return FindNextPoint(StartPoint, 1);
        }

        /// <summary>
        /// Finds the control point preceding the end point.
        /// </summary>
        /// <returns>OccControlPoint.</returns>
        public OccControlPoint FindNextStartPoint()
        {
            return FindNextPoint(EndPoint, -1);
        }

        /// <summary>
        /// Adds the relation to the specified control point.
        /// </summary>
        /// <param name="cp">The cp.</param>
        /// <param name="isStartPoint">If set to <c>true</c> [is start point].</param>
        public void AddPointRelation(OccControlPoint cp, bool isStartPoint)
        {
            var point = isStartPoint ? StartPoint : EndPoint;
            if (point != null && point != cp)
            {
                _organizer.RemoveOccRelations(point, this, RelationType.PATH_DIMENSION);
                point = null;
            }
            if (point == null && cp != null)
            {
                _organizer.AddOccOccRelation(cp,
                                             this,
                                             RelationType.PATH_DIMENSION,
                                             isStartPoint? 1: 2,
                                             Organization.Designer.RelationActionDefaults.ControlPoint);
            }
        }

        /// <summary>
        /// Swaps the length of the vh.
        /// </summary>
        /// <param name="vh">The vh.</param>
        /// <returns>ValueHolder.</returns>
        public ValueHolder SwapLengthVH(ValueHolder vh)
        {
            ValueHolder vhOut = null;
            if (DisplayedValueType == ActiveDimensionValueType.PointDistance)
            {
                vhOut = _len_VH;
                _len_VH = vh;
            }
            else if (DisplayedValueType == ActiveDimensionValueType.SegmentLength)
            {
                vhOut = _segLen_VH;
                _segLen_VH = vh;
            }
            return vhOut;
        }

        /// <summary>
        /// Computes the position on the line from the char value on it.
        /// </summary>
        /// <param name="numval">The char val.</param>
        /// <returns>Point3.</returns>
        public Point3 ComputeLengthPointPos(float numval)
        {
            var path = GetPath<IControlPath>();
            if (path == null)
                return Point3.Invalid;

            Point3 anchor = AnchorPoint.Center;
            Point3 free = FreePoint.Center;
            Vector3 direction = ComputeDirection();                

            float segLen = path.GetSegmentLength(AnchorPoint, FreePoint);
            float seglenRaw = MathLib.Utils.Math3D.Distance(anchor, free);
            float dimLen = numval - segLen;
            return (anchor + direction * (seglenRaw + dimLen));
        }

        /// <summary>
        /// Computes the position on the line from the char value on it.
        /// </summary>
        /// <param name="numval">The char val.</param>
        /// <returns>Point3.</returns>
        public Point3 ComputeDistancePointPos(float numval)
        {
            Point3 anchor = AnchorPoint.Center;
            Vector3 direction = ComputeDirection();
            return (anchor + direction * numval);
        }

        private Vector3 ComputeDirection()
        {
            Point3 anchor = AnchorPoint.Center;
            Point3 free = FreePoint.Center;
            anchor.z = free.z = 0.0f;
            Vector3 direction = new Vector3(anchor, free);                                                       
            direction.Normalize();
            return direction;
        }
        #endregion

        #region Static methods
        /// <summary>
        /// Creates the dimension.
        /// </summary>
        /// <param name="org">The org.</param>
        /// <param name="path">The path.</param>
        /// <param name="startPoint">The start point.</param>
        /// <param name="endPoint">The end point.</param>
        /// <returns>OccActiveDimensionControlPath.</returns>
        public static OccActiveDimensionControlPath CreateDimension(FlexBaseOrganizer org, BaseOccurrence path, OccControlPoint startPoint, OccControlPoint endPoint)
        {
            OccActiveDimensionControlPath dim = new OccActiveDimensionControlPath(org);
            dim.SetUpDimension(org, path, startPoint, endPoint);
            dim.CreateRenderable(org.CurrentView.Scene);
            return dim;
        }

        /// <summary>
        /// Gets the common dimension.
        /// </summary>
        /// <param name="cp1">The cp1.</param>
        /// <param name="cp2">The cp2.</param>
        /// <param name="path">The path.</param>
        /// <returns>OccActiveDimensionControlPath.</returns>
        public static OccActiveDimensionControlPath GetCommonDimension(OccControlPoint cp1, OccControlPoint cp2, BaseOccurrence path)
        {

            if (cp1 == null || cp2 == null) 
                return null;
            IEnumerable<OccActiveDimensionControlPath> dims = cp1.GetCommonDimensionsWith(cp2).OfType<OccActiveDimensionControlPath>();
            if (path != null && Core.Utils.Utils.ObjectIs<IActiveDimensionable>(path))
            {
                dims = dims.Intersect(((IActiveDimensionable)path).GetActiveDimensions().OfType<OccActiveDimensionControlPath>());
            }
            return dims.FirstOrDefault();
        }

        /// <summary>
        /// Updates the dimensions.
        /// </summary>
        /// <param name="controlPoints">The control points.</param>
        /// <param name="path">The path.</param>
        /// <param name="showHidden">if set to <c>true</c> [show hidden].</param>
        /// <returns>IEnumerable{OccActiveDimensionControlPath}.</returns>
        public static IEnumerable<OccActiveDimensionControlPath> UpdateDimensions(List<OccControlPoint> controlPoints, IActiveDimensionable path, bool showHidden)
        {
            //Prepare structure of dimensions between each of the points
            Dictionary<OccControlPoint, Dictionary<OccControlPoint, OccActiveDimensionControlPath>> cpDims =
                new Dictionary<OccControlPoint, Dictionary<OccControlPoint, OccActiveDimensionControlPath>>();
            for (int i = 1; i < controlPoints.Count; i++)
            {
                var cpNext = controlPoints[i-1];
                var cpLast = controlPoints[i];

                if (!cpDims.ContainsKey(cpNext))
                {
                    cpDims.Add(cpNext, new Dictionary<OccControlPoint, OccActiveDimensionControlPath>());
                }
                cpDims[cpNext].Add(cpLast, null);

                if (!cpDims.ContainsKey(cpLast))
                {
                    cpDims.Add(cpLast, new Dictionary<OccControlPoint, OccActiveDimensionControlPath>());
                }
                cpDims[cpLast].Add(cpNext, null);

            }

            //Copy structure of existing dimensions to above
            OccControlPoint cpStartDim, cpStartCP, cpEndDim, cpEndCP;
            foreach (OccActiveDimensionControlPath oldDim in path.GetActiveDimensions().OfType<OccActiveDimensionControlPath>())
            {
                cpStartDim = oldDim.StartPoint;
                cpEndDim = oldDim.EndPoint;
                if (cpStartDim != null && cpEndDim != null && cpDims.ContainsKey(cpStartDim) && cpDims.ContainsKey(cpEndDim) && cpDims[cpStartDim].ContainsKey(cpEndDim) && cpDims[cpEndDim].ContainsKey(cpStartDim))
                {
                    cpDims[cpStartDim][cpEndDim] = oldDim;
                    cpDims[cpEndDim][cpStartDim] = oldDim;
                }
            }

            //Finally, update the points and check which are not placed
            foreach (OccControlPoint cpFirst in cpDims.Keys.ToList())
            {
                foreach (OccControlPoint cpLast in cpDims[cpFirst].Keys.ToList())
                {
                    if (controlPoints.IndexOf(cpFirst) > controlPoints.IndexOf(cpLast))
                    {
                        cpStartDim = cpLast;
                        cpEndDim = cpFirst;
                    }
                    else
                    {
                        cpStartDim = cpFirst;
                        cpEndDim = cpLast;
                    }

                    if (cpDims[cpFirst][cpLast] == null)
                    {
                        OccActiveDimensionControlPath newDim = OccActiveDimensionControlPath.CreateDimension(path.ParentOrganizer, (BaseOccurrence)path, cpStartDim, cpEndDim);
                        cpDims[cpFirst][cpLast] = newDim;
                        cpDims[cpLast][cpFirst] = newDim;
                        newDim.CreateRenderable(path.ParentOrganizer.CurrentView.Scene);
                        newDim.UpdateDimension();
                        yield return newDim;
                    }
                    else
                    {                        
                        cpDims[cpFirst][cpLast].UpdateDimension();
                        if (showHidden)
                            cpDims[cpFirst][cpLast].Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Updates the dimensions.
        /// </summary>
        /// <param name="occ">The occ.</param>
        public static void UpdateDimensions(BaseOccurrence occ)
        {
            if (occ != null && occ.ParentOrganizer != null)
            {
                foreach (OccActiveDimensionBase dim in occ.ParentOrganizer.GetSlavedOccsIs<OccActiveDimensionBase>(occ))
                {
                    dim.UpdateDimension();
                }
            }
        }
        #endregion

        #region SendSignal
        /// <summary>
        /// Sends the signal.
        /// </summary>
        /// <param name="origInvoker">The orig invoker.</param>
        /// <param name="forcedInvoker">The forced invoker.</param>
        /// <param name="prevInvoker">The previous invoker.</param>
        /// <param name="action">The action.</param>
        /// <param name="relHolder">The rel holder.</param>
        /// <param name="data">The data.</param>
        /// <param name="outForcedInvoker">The out forced invoker.</param>
        /// <param name="outContinue">if set to <c>true</c> [out continue].</param>
        /// <param name="outAction">The out action.</param>
        /// <param name="outData">The out data.</param>
        /// <param name="useSnapshot">if set to <c>true</c> [use snapshot].</param>
        /// <returns>List{DynamicCommandItem}.</returns>
        public override List<DynamicCommandItem> SendSignal(Object origInvoker, Object forcedInvoker, Object prevInvoker, RelationAction action, RelationHolder2 relHolder, Object data, out Object outForcedInvoker, out bool outContinue, out RelationAction outAction, out Object outData, bool useSnapshot)
        {
            outAction = RelationAction.Nothing;
            outContinue = false;
            outData = null;
            outForcedInvoker = null;
            List<DynamicCommandItem> dynCmds = new List<DynamicCommandItem>();
            switch (action)
            {
                case RelationAction.HIDE_OCCURRENCE:
                    if (Core.Utils.Utils.ObjectIs<OccControlPath>(prevInvoker) || Core.Utils.Utils.ObjectIs<OccFlatCable>(prevInvoker))
                    {
                        dynCmds.Add(new DynamicCommandItem(this, DynamicCommands.INSERT_HIDE, null));
                        outAction = RelationAction.HIDE_OCCURRENCE;
                        outContinue = true;                        
                        break;
                    }
                    else
                    {
                        dynCmds.Add(new DynamicCommandItem(this, DynamicCommands.INSERT_DELETE, null));
                        dynCmds.Add(new DynamicCommandItem(this, DynamicCommands.UpdateOccurrence, DoUpdateOn.MASTER_OCCS));                        
                        outAction = RelationAction.Nothing;
                        outContinue = false;
                        break;
                    }
                case RelationAction.HIGHLIGHT_OCCURRENCE:
                case RelationAction.ANIMATE_OCCURRENCE:
                case RelationAction.HIDE_OTHERS:
                    break;
                default:
                    return base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
            }
            return dynCmds;
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Posts the delete switch.
        /// </summary>
        /// <returns>System.Boolean.</returns>
        public override bool PostDeleteSwitch()
        {
            if (GetPath<BaseOccurrence>() == null || (StartPoint == null && EndPoint == null))
                return true;//ok

            var endpnt = EndPoint ?? FindNextEndPoint();
            var stpnt = StartPoint ?? FindNextStartPoint();
            if (endpnt == null || stpnt == null)
                return true;
            var p = GetCommonDimension(stpnt, endpnt, GetPath<BaseOccurrence>());
            return (p != null);
        }

        #region Dimension to Coords
        /// <summary>
        /// Gets the start point of the dimension
        /// </summary>
        protected override Point3 DimensionStartPoint
        {
            get 
            {
                if (StartPoint == null)
                    return Point3.Invalid;
                return ClapToXY(StartPoint.Center);
            }
        }

        /// <summary>
        /// Gets the end point of the dimension
        /// </summary>
        protected override Point3 DimensionEndPoint
        {
            get 
            {
                if (EndPoint == null)
                    return Point3.Invalid;
                return ClapToXY(EndPoint.Center);           
            }
        }
        #endregion

        #region Value Holder calculations
        /// <summary>
        /// Update the numerical value in the value holders.
        /// </summary>
        protected override void UpdateVHLength()
        {            
            base.UpdateVHLength();
            if (_segLen_VH != null && StartPoint != null && EndPoint != null && GetPath<IControlPath>() != null)
            {
                _segLen_VH.NumVal = GetPath<IControlPath>().GetSegmentLength(StartPoint, EndPoint);
                _segLen_VH.ConvertToStrVal(Common.UNIT_CLASS.LENGTH);
            }
        }

        /// <summary>
        /// Gets the distance between text as path to dimensioning line.
        /// </summary>
        /// <returns>System.Single.</returns>
        protected override float GetTextDistance()
        {
            return base.GetTextDistance() + (GetPath<IActiveDimensionable>() != null ? GetPath<IActiveDimensionable>().GetDimensionDistance(this) : 0.0f);
        }

        /// <summary>
        /// Gets the displayed text.
        /// </summary>
        /// <returns>System.String.</returns>
        protected override string GetDisplayedText()
        {
            switch (DisplayedValueType)
            {
                case ActiveDimensionValueType.SegmentLength:
                    return string.Format("[ {0} ]", (_segLen_VH).ToString());
                case ActiveDimensionValueType.PointDistance:
                    return base.GetDisplayedText();                
                case ActiveDimensionValueType.NotSet:
                default:
                    return string.Empty;
            }
        }
        
        #endregion

        #region Props overrides
        /// <summary>
        /// Gets and sets the Dimension's displayed valu type.
        /// Affects the dimension text and custom properties mark as read-only.
        /// </summary>
        public ActiveDimensionValueType DisplayedValueType
        {
            get
            {
                //get values from the style definition, overriding local values
                //gives power of changing style on't selected dimension
                if (Workdesk != null && Workdesk.ActiveDimensionStyleOcc != null)
                    _dispType = Workdesk.ActiveDimensionStyleOcc.ActDimValueType;
                return _dispType;
            }
            set
            {
                if (_dispType == value || value == ActiveDimensionValueType.NotSet)
                    return;
                _dispType = value;
                UpdateDimension();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="OccActiveDimensionControlPath"/> is visible.
        /// </summary>
        /// <value><c>true</c> if visible; otherwise, <c>false</c>.</value>
        public override bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                if (!AutoPropagateVisibility)
                {
                    base.Visible = value;
                    return;
                }

                if (GetPath<BaseOccurrence>() != null)
                    value &= GetPath<BaseOccurrence>().Visible;
                base.Visible = value;
            }
        }
        #endregion

        #region Custom Properties

        /// <summary>
        /// Hides the custom properties generated from ValueHolders
        /// </summary>
        /// <param name="name">The name of the property to be inspected.</param>
        /// <returns>System.Boolean.</returns>
        public override bool ShowProperty(string name)
        {
            bool isDistance = (DisplayedValueType == ActiveDimensionValueType.PointDistance ||
                               !CanEditSegLen);
            if (name == "DimLength_VHL")
            {
                return isDistance;
            }
            if (name == "DimLength_ReadOnly")
            {
                return !isDistance;
            }
            if (name == "DimSegLength_VHL")
            {
                return !isDistance;
            }
            if (name == "DimSegLength_ReadOnly")
            {
                return isDistance;
            }
            return base.ShowProperty(name);
        }
        #endregion

        #region Control Points

        /// <summary>
        /// Gets and sets the editable point distance.
        /// </summary>
        [ForceRefresh]
        [Editable(Name = "pgnPointDistance",
            Description = "pgdPointDistance",
            Category = "pgcGeneral",
            UnitClass = Common.UNIT_CLASS.LENGTH,
            Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.wdskActiveDimensionDistanceEditor")]
        public ValueHolderList DimLength_VHL
        {
            get
            {
                ValueHolderList list = new ValueHolderList();
                list.Add(DimLength_VH);
                return list;
            }
            set
            {
                foreach (ValueHolder vh in value)
                {
                    DimLength_VH = vh;
                    break;
                }
            }
        }

        /// <summary>
        /// Gets the read-only point distance.
        /// </summary>
        [Editable(Name = "pgnPointDistance", 
            Description = "pgdPointDistance", 
            Category = "pgcGeneral", 
            UnitClass = Common.UNIT_CLASS.LENGTH)]
        [ApiProperty(ApiName = "Distance", IsReadOnly= true, 
        PropertyType = "LengthProperty", CodeSuffix = ".StrVal", 
        DocumentationFile = "../../Documentation/docsOccProperties.xml",
        DocumentationPath = "docs/members[@name='Properties']/Distance/*", DataRequest = QUADATO.Harness.CodeGenAttributes.ApiDataReaderRequest.Occurrence)]
        public ValueHolder DimLength_ReadOnly
        {
            get
            {
                return DimLength_VH;
            }
        }

        /// <summary>
        /// Gets and sets the editable segment length.
        /// </summary>
        [ForceRefresh]
        [Editable(Name = "pgnSegLength",
            Description = "pgdSegLength",
            Category = "pgcGeneral",
            UnitClass = Common.UNIT_CLASS.LENGTH,
            Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.wdskActiveDimensionLengthEditor")]
        public ValueHolderList DimSegLength_VHL
        {
            get
            {
                ValueHolderList list = new ValueHolderList();
                list.Add(_segLen_VH);
                return list;
            }
            set
            {
                foreach (ValueHolder vh in value)
                {
                    _segLen_VH = vh;
                    break;
                }
            }
        }

        /// <summary>
        /// Gets the read-only segment length.
        /// </summary>
        [Editable(Name = "pgnSegLength",
            Description = "pgdSegLength",
            Category = "pgcGeneral",
            UnitClass = Common.UNIT_CLASS.LENGTH)]
        public ValueHolder DimSegLength_ReadOnly
        {
            get
            {
                return _segLen_VH;
            }
        }
        #endregion

        #region Other props
        /// <summary>
        /// Gets the path to which this dimension belongs.
        /// </summary>
        /// <typeparam name="T">Base type of Path.</typeparam>
        /// <returns>T.</returns>
        public T GetPath<T>() where T : class
        {
            return _organizer != null ? _organizer.GetMasterOccsFirstIs<IControlPath>(this) as T : null;
        }

        /// <summary>
        /// Determines whether this instance can edit seg len.
        /// </summary>
        /// <returns><c>true</c> if this instance can edit seg len; otherwise, <c>false</c>.</returns>
        private bool CanEditSegLen
        {
            get
            {
                return CanEditSegLenOnPoint(StartPoint) && CanEditSegLenOnPoint(EndPoint);
            }
        }

        /// <summary>
        /// Determines whether the segment length can be edited on the specified point.
        /// </summary>
        /// <param name="cp">The control point.</param>
        /// <returns><c>true</c> if the segment length can be edited; otherwise, <c>false</c>.</returns>
        private bool CanEditSegLenOnPoint(OccControlPoint cp)
        {
            if (cp == null)
                return false;
            OccControlPath path = GetPath<OccControlPath>();
            if (!cp.ShouldIntersectPoint(null))
                return true;
            if (Core.Utils.Utils.ObjectIs<OccEndPoint>(cp) || Core.Utils.Utils.ObjectIs<OccSharedPoint>(cp))
            {
                if (cp.GetTopPath_All().Contains<IControlPath>(path) && path != null)
                    return path.Algorithm == PathInterpolationAlg.Linear;
            }
            return false;
        }

        /// <summary>
        /// Gets the related point.
        /// </summary>
        /// <param name="order">The order.</param>
        /// <returns>OccControlPoint.</returns>
        private OccControlPoint GetRelatedPoint(int order)
        {
            foreach (IRelation rel in ParentOrganizer.GetMasterRelationsOcc(this).Where((ir) => (ir.Type == RelationType.PATH_DIMENSION)))
            {
                OccControlPoint pnt = ParentOrganizer.GetOccurrenceByRel(rel) as OccControlPoint;
                if (pnt != null && rel.Order == order)
                {
                    return pnt;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the start OCC control point.
        /// </summary>
        public OccControlPoint StartPoint
        {
            get
            {
                return GetRelatedPoint(1);
            }
        }


        /// <summary>
        /// Gets the end OCC control point.
        /// </summary>
        public OccControlPoint EndPoint
        {
            get
            {
                return GetRelatedPoint(2);
            }
        }

        /// <summary>
        /// Gets the anchor point relation.
        /// </summary>
        public OccControlPoint AnchorPoint
        {
            get 
            {
                return AnchorAtStartPoint ^ FlipSides ? StartPoint : EndPoint;
            }
        }

        /// <summary>
        /// Gets the free point relation.
        /// </summary>
        public OccControlPoint FreePoint
        {
            get
            {
                return AnchorAtStartPoint ^ FlipSides ? EndPoint : StartPoint;
            }
        }
        #endregion

        #region Private helpers
        /// <summary>
        /// Finds the next point.
        /// </summary>
        /// <param name="basePoint">The base point.</param>
        /// <param name="offset">The offset.</param>
        /// <returns>OccControlPoint.</returns>
        private OccControlPoint FindNextPoint(OccControlPoint basePoint, int offset)
        {
            if ((GetPath<IControlPathIndexable>() == null) || (basePoint == null) || (Math.Abs(offset) != 1)) 
                return null; //only that indexable path can give a clue on what is next point

            ICPIndexer indexer = GetPath<IControlPathIndexable>().Indexer;            
            string cylId = indexer.GetCylsOfPoint(basePoint.ID, true).FirstOrDefault().Key;
            if ((cylId == null) || (!indexer.ContainsCylinder(cylId)))
                return null;

            List<string> pointList = indexer.GetPointsOfCyl(cylId, true);
            int position = indexer.GetCylsOfPoint(basePoint.ID, true)[cylId] + offset;
            return position < pointList.Count && position >= 0 ? SelfControler<BaseOccurrence>.FindInstance(pointList[position]) as OccControlPoint : null;
        }
        #endregion

        #region Calculation
        /// <summary>
        /// Claps to xy.
        /// </summary>
        /// <param name="pt">The pt.</param>
        /// <returns>Point3.</returns>
        private Point3 ClapToXY(Point3 pt)
        {
            return new Point3(pt.x, pt.y, 0.0f);
        }
        #endregion

        #region IRelationValidator
        /// <summary>
        /// Determines whether relations valid.
        /// </summary>
        /// <returns><c>true</c> if valid; otherwise, <c>false</c>.</returns>
        public bool HasValidRelations()
        {
            OccControlPoint cp1 = StartPoint, cp2 = EndPoint;
            BaseOccurrence path = GetPath<BaseOccurrence>();
            return _organizer.GetMasterOccsIs<BaseOccurrence>(cp1)
                .Intersect(_organizer.GetMasterOccsIs<BaseOccurrence>(cp2)).Contains(path);
        }

        /// <summary>
        /// Corrects the relations.
        /// </summary>
        public void CorrectRelations()
        {
        }
        #endregion

        #region IUpdatable
        /// <summary>
        /// Updates this instance.
        /// </summary>
        public void Update()
        {
            UpdateDimension();
        }
        #endregion        
        #endregion
    }
}
