/*
 * Turns a flat (ribbon) cable occurrence into a nailboard occurrence and keeps its fold points as
 * a tree stored in parallel lists. The converting constructor walks the source point hierarchy
 * depth-first into point IDs, parent indexes, segment lengths, widths and angles.
 * AnalyzeNailOccsBefore later rewrites those IDs to nailboard IDs, and AfterRenumber rewrites them
 * again. Create2DRenderable resolves each ID to a point occurrence and hands the geometry to an
 * R2DFlatCable renderer. The fill pattern, pattern color and legacy segment hatch settings are
 * kept in step with that renderer and with every legend table on the nailboard.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Utils;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Interpolation.Flat;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    /// <summary>
    /// Nailboard flat cable whose points form a tree: point i (i &gt; 0) has its parent index in
    /// _myPrevs[i-1] and its incoming segment's length and width in _myLngs[i-1] and _myWdths[i-1],
    /// while _myAngls is indexed by i directly.
    /// </summary>
    [Serializable]
    [ApiClass(DocumentSelection = ApiClassAttribute.DocumentSelectionFlags.Drawing | ApiClassAttribute.DocumentSelectionFlags.Designer,
              ApiName = "OccNbRibbonCable" )]
    [SerializedClass("o2_cablefl")]
    public class OccNFlatCable : OccNBasePath, IDrawingLibraryPart, IOccRapidPrototypeable, IOccNControlPathTableItem
    {
            /// <summary>
            /// Electrical class copied from the source cable and shown read-only.
            /// </summary>
            [ Serialized( "elclass" ) ]
            protected string _elClass;
            /// <summary>
            /// Point occurrence IDs in depth-first order; index 0 is the root point.
            /// </summary>
            [ Serialized( "cpsf" ) ]
            protected List<string> _myPts;
            /// <summary>
            /// Length of the segment ending at point i, stored at i-1.
            /// </summary>
            [ Serialized( "lensf" ) ]
            protected List<float> _myLngs;
            /// <summary>
            /// Width of the segment ending at point i, stored at i-1; the first entry also serves
            /// as Obesity and sets the wire offset.
            /// </summary>
            [ Serialized( "wdhsf" ) ]
            protected List<float> _myWdths;
            /// <summary>
            /// Angle per point, same length as _myPts; the root and every leaf hold 0.
            /// </summary>
            [ Serialized( "angsf" ) ]
            protected List<float> _myAngls;
            /// <summary>
            /// Parent index of point i, stored at i-1; it points into _myPts.
            /// </summary>
            [Serialized( "prevs" )]
            protected List<int> _myPrevs;
            /// <summary>
            /// Source cable color captured by the converting constructor and used only to color the
            /// default hatch config in Create2DRenderable.
            /// </summary>
            [NonSerialized]
            protected FlexColor _initColor;
            [NonSerialized] 
            protected bool _initTakeOverColor;
            /// <summary>
            /// Lazy cache of library sub-entities keyed by ID, filled on first lookup.
            /// </summary>
            [NonSerialized]
            private Dictionary<string, CableEntity> _libSubEntities;
            
            /// <summary>
            /// Maps superpin IDs to nail pin IDs; it is created only in the converting constructor
            /// and is not serialized.
            /// </summary>
            [NonSerialized]
            private Dictionary<string, string> _initSuperpinPinIDs;
            [Serialized( "fillpattern" )]
            protected Pattern _fillPattern;
            [Serialized( "_clr" )]
            protected FlexColor _PatternColor;
            [Serialized( "orig3DColor" )]
            protected FlexColor _orig3DColor;

            /// <summary>
            /// Color restored by ApplyDisplayConfiguration when the display configuration applies
            /// colors to cables.
            /// </summary>
            public FlexColor Orig3DColor
            {
                get => _orig3DColor;
                set => _orig3DColor = value;
            }

            /// <summary>
            /// Read-only grid view of the electrical class; the setter ignores any value.
            /// </summary>
            [ApiProperty(ApiName= "ElectricalClass",
                DocumentationFile= "../../Documentation/docsOccProperties.xml",
                DocumentationPath= "docs/members[@name='Properties']/ElClass/*",
                PropertyType = "TextProperty",
                IsReadOnly = true,
                DataRequest = ApiDataReaderRequest.Occurrence)]
            [ Editable( Name = "pgnClass", Description = "pgdClass", Category = "pgcAdvanced", ReadOnly = true ) ]
            public string ElClassUI
            {
                get { return _elClass;}
                set
                {

                }
            }

            /// <summary>
            /// Passes through to the current renderer's hatch config; it reads null, and a write
            /// does nothing, when the renderable is not an R2DFlatCable.
            /// </summary>
            public SegHatchConfig SegmentHatchConfig
            {
                get
                {
                    R2DFlatCable rndr = GetRenderable() as R2DFlatCable;
                    return rndr?.SegmentHatchConfig;
                }
                set
                {
                    R2DFlatCable rndr = GetRenderable() as R2DFlatCable;
                    if (rndr != null) 
                        rndr.SegmentHatchConfig = value;
                }
            }

            /// <summary>
            /// Outside diameter is taken as the library flat cable's width, and it is Invalid when
            /// there is no such library entity.
            /// </summary>
            [Editable(Name = "pgnOutsideDiameter", Description = "pgdOutsideDiameter", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
            public override ValueHolder OutsideDiameter_VH
            {
                get
                {
                    FlatCable fl = GetLibEntity() as FlatCable;
                    if (fl != null) return fl.Width.ValueHolder;
                    return ValueHolder.Invalid;
                }
                set
                {
                }
            }

            
            /// <summary>
            /// The getter always builds a new object with Original and Override both set to
            /// _fillPattern, so callers never get null and only the pattern inside tells whether
            /// one is set.
            /// </summary>
            [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PIPatternSelectorStudio", Name = "pgnFillPattern", Description = "pgdFillPattern", Category = "pgcAppearance"), ForceLoad]
            public AppearanceEditData FillPattern
            {
                get
                {
                    return new AppearanceEditData
                    {
                        Original = _fillPattern,
                        Override = _fillPattern
                    };
                }
                set
                {
                    // Only the Override is used; a value that is not a Pattern clears the fill.
                    if (value != null)
                    {
                        
                        _fillPattern = value.Override as Pattern;
                        if (_fillPattern != null) _fillPattern.Color = (Color3)PatternColor;
                    }
                    else
                    {
                        _fillPattern = null;
                    }

                    // Moves an enabled legacy segment hatch into the pattern model: its color
                    // becomes PatternColor and it is then switched off, so it is not drawn a
                    // second time.
                    if (SegmentHatchConfig != null && SegmentHatchConfig.Enabled)
                    {
                        //pass pre-obsolet props to PatternColor
                        PatternColor = SegmentHatchConfig.Color;

                        //and convert segment props
                        SegmentHatchConfig.IsLegacy = false;
                        SegmentHatchConfig.Enabled = false;
                    }
                    var rndr = GetRenderable() as R2DFlatCable;
                    if (rndr != null)
                    {
                        // The pattern is colored again here because the legacy migration above may
                        // have changed PatternColor after the first coloring.
                        if (_fillPattern != null)
                            _fillPattern.Color = (Color3)PatternColor;
                        rndr.FillPattern = _fillPattern;
                    }
                    this.UpdatePatternLegendTable();
                }
            }

            /// <summary>
            /// Also sets the base Color, so line color and pattern color stay the same.
            /// </summary>
            [Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcAppearance")]
            public FlexColor PatternColor
            {
                get { return _PatternColor; }
                set
                {
                    _PatternColor = value;
                    base.Color = value;
                    if (_fillPattern != null)
                    {
                        var rndr = GetRenderable() as R2DFlatCable;
                        if (rndr != null)
                        {
                            var pattern = rndr.FillPattern;
                            if (pattern != null)
                            {
                                // The renderer's pattern is recolored through GetInitColor, then
                                // assigned back so the renderer takes the change.
                                pattern.Color = (Color3) OccBaseNailWorkBunch.GetInitColor(PatternColor);
                                rndr.FillPattern = pattern;
                            }
                        }
                    }
                    this.UpdatePatternLegendTable();
                }
            }

            /// <summary>
            /// Prefers a pin point child, then an inline point, then any flat point; it is null if
            /// the cable has no point children.
            /// </summary>
            public OccNFlatPoint MainPoint
            {
                get
                {
                    List<OccNFlatPoint> allPointOccs = this.Children.OfType<OccNFlatPoint>().ToList<OccNFlatPoint>();
                    return allPointOccs.OfType<OccNFlatPinPoint>().FirstOrDefault() ??
                           allPointOccs.OfType<OccNInlinePoint>().FirstOrDefault() ??
                           allPointOccs.FirstOrDefault();
                }
            }

            public string ParentPathName
            {
                get
                {
                    return String.Empty;
                }
            }

            /// <summary>
            /// First segment width, or 0 when there are no segments.
            /// </summary>
            public override float Obesity
            {
                get 
                {
                    if (_myWdths != null && _myWdths.Count > 0)
                        return _myWdths[0];
                    return 0.0f;
                }
            }

            /// <summary>
            /// These accessors return the live internal lists, not copies.
            /// </summary>
            public List<String> MyPoints
            {
                get 
                {
                    return this._myPts;
                }
            }

            public List<float> MyLengths
            {
                get 
                {
                    return this._myLngs;
                }
            }

            public List<float> MyAngles
            {
                get 
                {
                    return this._myAngls;
                }
            }

            public List<float> MyWidths
            {
                get 
                {
                    return this._myWdths;
                }
            }

            public OccNFlatCable(){}

            /// <summary>
            /// Copies identity, library and length data from the source cable, then flattens its
            /// point tree starting at the point named by GetAllFlatPoints.
            /// </summary>
            public OccNFlatCable(FlexNailboard nailboard, OccFlatCable occCableFl, Flex2DDrawingInputs inputs) : base(nailboard, occCableFl.ID, occCableFl.Name, occCableFl.Properties, occCableFl.RapidPrototype)
            {
                this._libID = occCableFl.LibID;
                this._libVersion = occCableFl.LibVersion;
                this._length = (float) occCableFl.Length_VH.NumVal;
                this._myPts  = new List<string>();
                this._myPrevs  = new List<int>();
                this._myLngs = new List<float>();
                this._myWdths = new List<float>();
                this._myAngls = new List<float>();
                string firstPt;
                Dictionary<string, List<OccFlatCable.ChildData>> childrenInfo = occCableFl.GetAllFlatPoints(out firstPt, true);
                // If the first point has no child entry, all point lists stay empty and the cable
                // has no geometry.
                if (childrenInfo.ContainsKey(firstPt))
                {

                    // The root gets an angle entry but no prev, length or width entry, which makes
                    // those three lists one shorter than _myPts.
                    this._myPts.Add(firstPt);
                    _myAngls.Add(0.0f);
                    
                    this.FillMyInternals(firstPt, 0, 1, childrenInfo);
                   
                }
                // Starts empty; PrepareSuperpinIdReplace fills it before AnalyzeNailOccsBefore
                // uses it.
                _initSuperpinPinIDs = new Dictionary<string, string>();

                this._elOptions = new List<string>(occCableFl.ElOptions.ElOptionsIds);

                this._elClass = occCableFl.ElClass;
                this._supplierID = occCableFl.SupplierID;
                // Stored for later use, because Create2DRenderable runs after construction.
                _initTakeOverColor = nailboard.CurrentDisplayConfiguration.SurfaceProtections.ApplyColorrForCables;
                _initColor = occCableFl.Color;
                _type = OCC_TYPE.nFLATCABLE;
            }

            /// <summary>
            /// Depth-first walk that appends each child of ptId with prevPtInd as its parent;
            /// prevOrient is +1 or -1 and carries the fold flips down the tree.
            /// </summary>
            private void FillMyInternals(String ptId, int prevPtInd, int prevOrient,
                                           Dictionary<string, List<OccFlatCable.ChildData>> ptsInfo)
            {
                foreach (OccFlatCable.ChildData cData in ptsInfo[ptId])
                {
                    bool hasChilds = ptsInfo.ContainsKey(cData.PointOccID);

                    this._myPts.Add(cData.PointOccID);
                    this._myLngs.Add(cData.Distance);
                    this._myWdths.Add(cData.Width);
                    // Only points that have children keep an angle; a leaf is stored as 0.
                    this._myAngls.Add(hasChilds ? prevOrient*cData.Angle : 0.0f);
                    this._myPrevs.Add(prevPtInd);
                    if (hasChilds)
                    {
                        // A fold up (single or double) flips the orientation for everything
                        // below it. For example, a 30 degree child angle under two such folds is
                        // stored as +30, but under one it is stored as -30.
                        int newOrient = (cData.Type & (FoldType.Folded | FoldType.DoubleFold)) != 0 && (cData.Type & FoldType.FoldDir) != 0 ? -prevOrient : prevOrient;
                        // The child just added sits at the last index, so that index becomes the
                        // parent for its own children. For example, A→B→C gives _myPts [A,B,C] and
                        // _myPrevs [0,1].
                        FillMyInternals(cData.PointOccID, this._myPts.Count -1, newOrient, ptsInfo);
                    }
                }
               
            }


            /// <summary>
            /// The pattern is applied again after scaling so the renderer picks up the current
            /// pattern and color.
            /// </summary>
            public override void ScaleAroundCenter(Point3 center, float scale)
            {
                base.ScaleAroundCenter(center, scale);
                UpdateFillPattern();
            }

            /// <summary>
            /// Builds the geometry from the point tree, creates a disabled default hatch config,
            /// sizes the wire offset, and then registers and layers the new renderer.
            /// </summary>
            public override void Create2DRenderable( IRenderable parentRndr, ZOrderManager zorderMan )
            {
                List<HFlatInfo> rndrByHSegInfos = UpdateRndrByHSegInfos(null);

                // The project default is cloned so that changing it here leaves the shared setting
                // alone; the config ends up disabled and is only marked Default.
                SegHatchConfig configDflt = (SegHatchConfig)StudioSettings.Instance.Project.Obsolete_DefaultHatchStyle.Clone();
                configDflt.Enabled = _initTakeOverColor;
                configDflt.Default = true;
                configDflt.Color = OccBaseNailWorkBunch.GetInitColor(_initColor);
                configDflt.Enabled = false;

                int conns =
                    (Nailboard.GetSlavedOccs<OccNFlatWire, OccNFlatWire>(this).Count());
                // Half the width share of each slaved wire: a width of 20 with 4 wires gives
                // (20/4)/2 = 2.5. With no wires the offset is -1.
                float offset = (conns != 0 ? (_myWdths[0]/conns)/2.0f : -1.0f);
                
                R2DFlatCable rndrChannel = new R2DFlatCable( rndrByHSegInfos, configDflt, _fillPattern, offset, true );
                parentRndr.Add( rndrChannel );
                AddRenderable(rndrChannel);
                AssignLayer(zorderMan);
            }

            /// <summary>
            /// The source occurrence is expected to be an OccNFlatCable; it is cast directly.
            /// </summary>
            public override void UpdateMeByOcc(OccBaseNailWorkBunch occ, UpdateMeByOccData data)
            {
                base.UpdateMeByOcc(occ, data);
                // A disabled local hatch takes a copy of the source's config when the source's
                // config is a default one.
                if (!this.SegmentHatchConfig.Enabled && ((OccNFlatCable)occ).SegmentHatchConfig.Default)
                    SegmentHatchConfig = (SegHatchConfig)((OccNFlatCable)occ).SegmentHatchConfig.Clone();

                SegHatchConfig config = ((OccNFlatCable)occ).SegmentHatchConfig;
                // An enabled source hatch becomes a fill pattern in its color, and the local hatch
                // is marked legacy and switched off.
                if (config.Enabled)
                {
                    var pattern = new Pattern(config)
                    {
                        Color = (Color3)new FlexColor(config.Color)
                    };
                    FillPattern = new AppearanceEditData
                    {
                        Override = pattern
                    };
                    SegmentHatchConfig.IsLegacy = true;
                    SegmentHatchConfig.Enabled = false;

                }
                else
                {
                    // The source's FillPattern getter always returns an object, so its pattern, or
                    // the lack of one, is always copied.
                    var flatOccIfce = occ as OccNFlatCable;
                    if (flatOccIfce.FillPattern != null)
                        this.FillPattern = flatOccIfce.FillPattern;
                }
            }

            /// <summary>
            /// Rewrites stored point IDs to nailboard IDs before the other occurrences are
            /// analyzed.
            /// </summary>
            public override void AnalyzeNailOccsBefore(Dictionary<string, OccBaseNailWork> vocab)
            {
                this.TranslateOccPointsIDs(vocab);
            }

            /// <summary>
            /// Hooks up at the renderer's center point when there is a flat cable renderer, and
            /// otherwise uses the base position.
            /// </summary>
            public override Point3 GetHookUpDefaultPosition()
            {
                R2DFlatCable rFlatCable = GetRenderable() as R2DFlatCable;
                if (rFlatCable != null)
                   return rFlatCable.GetOptimalHookUpPoint(HookUpOption.Center);
                return base.GetHookUpDefaultPosition();
            }


            /// <summary>
            /// Builds a new list in which IDs found in oldNewIDs are replaced and all others are
            /// kept as they are.
            /// </summary>
            public override void AfterRenumber(Dictionary<string, string> oldNewIDs)
            {
                List<String> newMyPts = new List<String>();
                foreach (String stringId in this._myPts)
                {
                    if (oldNewIDs.ContainsKey(stringId))
                        newMyPts.Add(oldNewIDs[stringId]);
                    else
                        newMyPts.Add(stringId);
                }
                this._myPts = newMyPts;
            }

            /// <summary>
            /// Library properties are always shown. Line style and Color are shown only without a
            /// pattern, and PatternColor only with one.
            /// </summary>
            public override bool ShowProperty(string name)
            {
                if (IsMyLibraryProperty(name, true, false))
                    return true;

                // Since FillPattern is never null, this tests whether _fillPattern is set.
                bool hasPattern = FillPattern != null && (FillPattern.Original != null || FillPattern.Override != null);

                switch (name)
                {
                    case "LinePattern":
                    case "LineW_VH":
                    case "Color":
                        return !hasPattern;
                    case (nameof(PatternColor)):
                        return hasPattern;
                }
                return base.ShowProperty(name);
            }

            /// <summary>
            /// The cable is its own BOM annotation master.
            /// </summary>
            public override IDrawingLibraryPart GetBOMAnnMasterLibraryOcc()
            {
                return this;
            }

            /// <summary>
            /// Pushes GetPattern to the renderer when the renderable is an R2DChannel.
            /// </summary>
            protected void UpdateFillPattern()
            {
                R2DChannel rndr = GetRenderable() as R2DChannel;
                if (rndr != null)
                   rndr.FillPattern = GetPattern();
            }

            /// <summary>
            /// Returns _fillPattern recolored with PatternColor when that color is valid, or null
            /// when no pattern is set; the stored pattern object itself is changed.
            /// </summary>
            public Pattern GetPattern()
            {
                if (FillPattern != null)
                {
                    Pattern pattern = (Pattern)(FillPattern.Override ?? FillPattern.Original);
                    if (pattern != null)
                    {
                        if (PatternColor.IsValid()) pattern.Color = (Color3)OccBaseNailWorkBunch.GetInitColor(PatternColor);
                    }

                    return pattern;
                }

                return null;
            }

            /// <summary>
            /// Falls back to π/2 when the ID does not resolve to a flat point.
            /// </summary>
            public float GetAngleToNextPt(string thisPtId)
            {
                OccNFlatPoint selfPoint = SelfControler<BaseOccurrence>.FindInstance(thisPtId) as OccNFlatPoint;
                if (selfPoint != null)
                    return GetAngleToNextPt(thisPtId, selfPoint.Center);
                return (float) Math.PI*0.5f;
            }

            /// <summary>
            /// Uses only the first child of the matching point; it returns π/2 when the point is
            /// not in this cable, is a leaf, or its child does not resolve.
            /// </summary>
            public float GetAngleToNextPt(string thisPtId, Point3 thisPtCenter)
            {
                for (int i = 0; i < _myPts.Count; i++)
                {
                    if (_myPts[i] == thisPtId)
                    {
                        // Indexes returned are point indexes into _myPts.
                        List<int> nextPtInds = GetNextMyPointInds(i);
                        if (nextPtInds.Count == 0)break;

                        OccNFlatPoint nextPoint = SelfControler<BaseOccurrence>.FindInstance(_myPts[nextPtInds[0]]) as OccNFlatPoint;
                        if (nextPoint == null) break;
                
                        return Math2D.GetAngleFromXAxis(thisPtCenter, nextPoint.Center);
                    }
                }
                return (float) Math.PI*0.5f;
            }

            /// <summary>
            /// Point index i maps to _myPrevs[i-1]; the root (0) and indexes past the end return
            /// -1.
            /// </summary>
            public int GetPrevMyPointInd(int nextPtInd)
            {
                if (nextPtInd > 0 && nextPtInd < _myPrevs.Count + 1)
                    return _myPrevs[nextPtInd - 1];
                return -1;
            }

            /// <summary>
            /// Scans every parent entry; entry i belongs to point i+1. For example, _myPrevs
            /// [0,1,1] gives [2,3] for parent 1.
            /// </summary>
            public List<int> GetNextMyPointInds(int prevPtInd)
            {
                List<int> retVal = new List<int>();
                for (int i = 0; i < _myPrevs.Count; i++)
                {
                    if (_myPrevs[i] == prevPtInd)
                        retVal.Add(i + 1);
                }
                return retVal;
            }

            /// <summary>
            /// Collects the pin points at the leaves below each occurrence of the given point ID;
            /// leaves that are not pin points are dropped.
            /// </summary>
            public List<OccNFlatPinPoint> GetTerminalPinPoints(string occFPtId)
            {
                List<OccNFlatPinPoint> termPts = new List<OccNFlatPinPoint>();
                for (int i = 0; i <_myPts.Count; i++)
                {
                    if (occFPtId == _myPts[i])
                    {
                        foreach (int ind in this.GetTerminalPointsInds(i))
                        {
                            OccNFlatPinPoint pt = SelfControler<BaseOccurrence>.FindInstance(_myPts[ind]) as OccNFlatPinPoint;
                            if (pt != null)termPts.Add(pt);
                        }
                    }
                }
                return termPts;
            }

            /// <summary>
            /// Recursively gathers the leaf indexes below prevPtInd, and a leaf returns itself.
            /// With _myPrevs [0,1,1], index 0 gives [2,3].
            /// </summary>
            private List<int> GetTerminalPointsInds(int prevPtInd)
            {
                List<int> ptsInds = new List<int>();

                List<int> kids = GetNextMyPointInds(prevPtInd);
                if (kids.Count == 0)
                    ptsInds.Add(prevPtInd);
                foreach (int nInd in kids)
                {
                    ptsInds.AddRange(GetTerminalPointsInds(nInd));
                }
                return ptsInds;
            }

            /// <summary>
            /// Produces one HFlatInfo per point that resolves, in list order, and also assigns the
            /// list to the renderer when one is passed.
            /// </summary>
            protected List<HFlatInfo> UpdateRndrByHSegInfos(R2DFlatCable rndrFlatCbl)
            {
                int nPts = _myPts.Count - 1;
               

                List<HFlatInfo> infos = new List<HFlatInfo>();
                // The lists must be consistent (N points, N-1 lengths, widths and parents, N
                // angles), or the result is empty.
                if (nPts == _myLngs.Count && nPts == _myWdths.Count && nPts == _myPrevs.Count && _myPts.Count == _myAngls.Count)
                {
                    for (int i = 0; i < _myPts.Count; i++)
                    {
                        OccNFlatPoint thisP = SelfControler<BaseOccurrence>.FindInstance(_myPts[i]) as OccNFlatPoint;
                        if (thisP != null)
                        {
                            HFlatInfo item;
                            // The root has no incoming segment, so its width is 0 and its parent
                            // is -1.
                            if (i == 0)
                                item = new HFlatInfo(thisP.Center, thisP.FoldType, 0.0f, -1);   
                            else
                                item = new HFlatInfo(thisP.Center, thisP.FoldType, i > 0 ? _myWdths[i - 1] : 0.0f, _myPrevs[i - 1]);   
                            infos.Add(item);
                        }
                    }
                }
                // A null renderer means the caller only wants the list, as in Create2DRenderable.
                if (rndrFlatCbl != null)
                    rndrFlatCbl.FlatInfos = infos;
                return infos;
            }

         

            /// <summary>
            /// Each ID is first mapped through the superpin table, and the result is then looked up
            /// in vocab, so a superpin resolves through its nail pin to the final occurrence ID.
            /// </summary>
            private void TranslateOccPointsIDs(Dictionary<string, OccBaseNailWork> vocab)
            {
                for (int i = 0; i < _myPts.Count; i++)
                {
                    if( _initSuperpinPinIDs.ContainsKey(_myPts[i]))
                    {
                        _myPts[i] = _initSuperpinPinIDs[_myPts[i]];

                    }
                    if (vocab.ContainsKey(_myPts[i]))
                    {
                        _myPts[i] = vocab[_myPts[i]].ID;
                    }
                }
            }

            /// <summary>
            /// Loads the cache on first use; an unknown ID returns null.
            /// </summary>
            public CableEntity GetLibEntitySubEntity(string libId)
            {
                if (_libSubEntities == null)
                    LoadLibSubEntities();
                CableEntity sEnt;
                _libSubEntities.TryGetValue(libId, out sEnt);
                return sEnt;
            }

            /// <summary>
            /// Flattens the library cable's child entities into the cache; without a library
            /// FlatCable the cache stays empty but is still created, so it is not reloaded.
            /// </summary>
            private void LoadLibSubEntities()
            {
                FlatCable fl = GetLibEntity() as FlatCable;
                _libSubEntities = new Dictionary<string, CableEntity>();
                if (fl != null)
                {
                    foreach (CableEntity sEnt in fl.ChildrenEntitiesFlattened())
                    {
                        String lId = sEnt.ID;
                        // Sub-entity IDs must be unique, because Dictionary.Add throws on a
                        // repeated key.
                        _libSubEntities.Add(lId, sEnt);
                      
                    }
                }
            }

            /// <summary>
            /// Must be called before AnalyzeNailOccsBefore to take effect; the first mapping for a
            /// superpin wins and later ones are ignored.
            /// </summary>
            public void PrepareSuperpinIdReplace(string workSuperPinId, string nailPinId)
            {
                if (!_initSuperpinPinIDs.ContainsKey(workSuperPinId))
                {
                    _initSuperpinPinIDs.Add(workSuperPinId, nailPinId);
                }
            }

            /// <summary>
            /// Every table on the nailboard is reloaded and resized so that pattern legends show
            /// the current pattern and color.
            /// </summary>
            protected void UpdatePatternLegendTable()
            {
                foreach (OccNTable table in Nailboard.GetOrganizerOccurrencesIs<OccNTable, OccNTable>())
                {
                    table.ReloadContent();
                    table.UpdateTableSize();
                }
            }

            /// <summary>
            /// An overriding display configuration pattern replaces the fill through the
            /// FillPattern setter, which also refreshes the renderer and the legends.
            /// </summary>
            protected override void ApplyDisplayConfiguration(DisplayConfiguration style)
            {
                base.ApplyDisplayConfiguration(style);
                NailboardDisplayConfiguration dSt = style.AsNailboardDisplayConfiguration;
                if (dSt != null && dSt.FlatCable.Override && dSt.FlatCable.OverridePattern != null)
                {
                        FillPattern = dSt.FlatCable.OverridePattern;
                }
                // Cables use Orig3DColor when the configuration applies colors to cables, and
                // otherwise black, inverted when the organizer's background requires it.
                this.Color = this.Nailboard.CurrentDisplayConfiguration.SurfaceProtections.ApplyColorrForCables ? Orig3DColor : FlexColor.Black.CreateInvertedIfRequired(this.ParentOrganizer.BackgroundColor);
            }

            /// <summary>
            /// The key is library ID, version and supplier ID joined by '#'.
            /// </summary>
            public string GetLibKey()
            {
                return _libID + "#" + _libVersion + "#" + _supplierID;
            }

            /// <summary>
            /// A new single-item list containing only this cable.
            /// </summary>
            public IEnumerable<IDrawingGraphicalOccurrence> GetBOMAnnParentOccs()
            {
                return new List<IDrawingGraphicalOccurrence> {this};
            }
    }
}
