/*
 * Represents a cable loop on a cable drawing. The loop count, diameter and length are stored as
 * plain serialized numbers, and read-only ValueHolder copies for the UI are built lazily and
 * rebuilt whenever the stored numbers change. The drawing style depends on the top control path
 * found between the loop's two end nodes: a wire gives a filled Wire loop and any other path gives
 * an unfilled Bundle loop. Each change to diameters, position, fill or line style wraps the
 * current renderable in a new LoopRenderableProcessor. The inner and outer arc point counts come
 * from the library Loop entity. They are chosen by the recorded view type and cached once found,
 * so the view type only matters if GetCableDrawingView runs before the first read of either count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Properties;
using R2D = QUADATO.Harness.Graphics.Renderables.CableDrawing;
using Property = QUADATO.Harness.Core.Props.Property;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
using QUADATO.Harness.ProjectCore.Tools.Flex2DDrawings;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using Config = QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    /// <summary>
    /// {68c3403b-50b0-4fa9-b287-2ec24eb35996}
    /// Loops occurrence 
    /// </summary>
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing | ApiAttribute.DocumentSelectionFlags.CableDrawing, ApiName = "OccCdLoop")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "Manufacturer", "Supplier" })]
    [SerializedClass("occcloop")]
    [Serializable]
    public class OccCLoop : OccCGrommetBase, IUVPNBCDLoop
    {
        #region Fields
        // Number of loop turns, 1 after Initialize; it also feeds the length fallback in
        // PrepareUIProps.
        [Serialized("loops")]
        protected int _loopsCount;

        // Loop diameter as a raw number, 0 after Initialize; the Diameter property exposes it
        // through a cached holder.
        [Serialized("diameter")]
        protected float _diameter;

        // Loop length, NaN after Initialize; while it is not valid, PrepareUIProps derives the
        // displayed length from diameter and loop count.
        [Serialized("length")]
        protected float _length;
       
        // Set by GetCableDrawingView; SetArcPoints uses it to choose between nailboard and cable
        // drawing arc point counts.
        [Serialized("vtype")]
        protected ViewDocumentType _viewType;

        // Backing value of LoopPosition; the setter also pushes it to the renderable.
        [Serialized("looppos")]
        protected LoopPosition _loopPosition;
        
        // Outer drawing diameter as last set through VisualDiameter_VH, after the minimum width
        // clamp.
        [Serialized("visdiam")]
        protected ValueHolder _visualDiameter;
        
        // UI copies of _diameter and _length, null until PrepareUIProps runs; AreUIPropsSet
        // compares them against the raw fields to detect staleness.
        ValueHolder _diameter_VH = null;  

        ValueHolder _length_VH = null;

        // Both counts hold -1 until SetArcPoints finds a library Loop entity; that sentinel is
        // what AreArcPointsSet checks.
        protected int _outerArcPoints;
        protected int _innerArcPoints;
        #endregion
        #region Constructors

        /// <summary>
        /// {e6f96e5a-285d-47e3-93c0-5b450dbfc94f}
        /// Default constructor with the necessary initialization including creation of the renderable object.
        /// </summary>
        public OccCLoop()
        {
            Initialize();
        }

        /// <summary>
        /// {e6f96e5a-285d-47e3-93c0-5b450dbfc94f}
        /// Constructor sets the container to particular cable drawing, otherwise default constructor is called.
        /// </summary>
        public OccCLoop(FlexCableDrawing organizer)
            : base(organizer)
        {
            Initialize();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the diameter of one Loop. This value does not include line width of the control path. This means when 
        /// e.g line width is 0.05m and Diameter is 0.01m, the visible diameter on the drawing will 0.06m.
        /// </summary>
        [ApiProperty(ApiName = "Diameter",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/Diameter/*",
            PropertyType = "LengthProperty",
            IsReadOnly = true,
            DataRequest = ApiDataReaderRequest.ProjectData)]
        [Editable(Name = "pgnDiameter", Description = "pgdDiameter", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        public ValueHolder Diameter
        {
            get
            {
                // Rebuilds both cached holders when either is missing or no longer matches the raw
                // fields, for example after CopyProperties changed _diameter.
                if (!AreUIPropsSet)
                {
                    PrepareUIProps();
                }

                return _diameter_VH;
            }
        }

        /// <summary>
        /// {aefc74aa-3fda-4bc1-9c0f-2859d50fe4ff}
        /// Gets the length of a Loop.
        /// </summary>
        [ApiProperty(ApiName = "Length",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/Length/*",
            PropertyType = "LengthProperty",
            IsReadOnly = true,
            DataRequest = ApiDataReaderRequest.ProjectData)]
        [Editable(Name = "pgnLength", Description = "pgdLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        public ValueHolder Length
        {
            get
            {
                // Shares the same lazy rebuild with Diameter, so reading either property refreshes
                // both cached holders.
                if (!AreUIPropsSet)
                {
                    PrepareUIProps();
                }

                return _length_VH;
            }
        }

        /// <summary>
        /// {d13091a8-d13d-4999-94b2-23de96f37d9c}
        /// Gets the number of Loops.
        /// </summary>
        [ApiProperty(ApiName = "NumberOfLoops",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/NumberOfLoops/*",
            PropertyType = "UnsignedIntegerProperty",
            IsReadOnly = true,
            DataRequest = ApiDataReaderRequest.ProjectData)]
        [Editable(Name = "pgnLoops", Description = "pgdLoops", Category = "pgcGeneral", ReadOnly = true)]
        public int LoopsCount { get { return _loopsCount; }}

        /// <summary>
        /// Gets the visual diameter.
        /// </summary>
        [ApiProperty(ApiName = "Size",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/LoopSize/*",
            PropertyType = "LengthProperty",
            DataRequest = ApiDataReaderRequest.ProjectData)]
        [Editable(Name = "pgnSize", Description = "pgdSize", Category = "pgcAppearance", UnitClass = UNIT_CLASS.LENGTH)]
        [ForceRefresh()]
        public ValueHolder VisualDiameter_VH
        {
            // The getter hands out a clone, so callers editing the result do not change the stored
            // diameter.
            get => _visualDiameter.Clone();
            set
            {
                ValueHolder tmpVH = value.Clone();
                // The visual diameter may not be smaller than the full width of the top control
                // path. With a rendered obesity of 0.004, a value of 0.005 is raised to 0.008.
                if (value.NumVal < 2 * TopControlPath.RenderedObesity)
                {
                    tmpVH.NumVal = 2 * TopControlPath.RenderedObesity;
                }

                _visualDiameter = tmpVH;

                // Converts the single visual diameter into the outer and inner drawing diameters
                // that match the path type; see CalculateDiameters.
                Tuple<float, float> diameters = CalculateDiameters((float)_visualDiameter.NumVal);

                // Without a renderable, only the stored value changes; decorations are updated
                // either way.
                IRenderable rend = GetRenderable();
                if (rend != null)
                {
                    LoopRenderableProcessor loopRendProcessor = new LoopRenderableProcessor(rend, LoopDrawingType,
                        LayerManager.DrawingEnvironment.CableDrawing, OuterArcPoints, InnerArcPoints);
                    loopRendProcessor.SetDiameters(diameters.Item1, diameters.Item2);
                }
                UpdateDecorations();
            }
        }

        /// <summary>
        /// {a40c73b5-a855-4644-a52d-ae74cfa7fb33}
        /// Gets or sets relative position of the Loop.
        /// </summary>
        [Editable(Name = "pgnRelativePosition", Description = "pgdPosition", Category = "pgcAppearance")]
        public LoopPosition LoopPosition
        {
            get => _loopPosition;
            set
            {
                // The field is stored first, because the processor below reads the position back
                // through the property getter.
                _loopPosition = value;

                IRenderable rend = GetRenderable();
                if (rend != null)
                {
                    LoopRenderableProcessor loopRendProcessor = new LoopRenderableProcessor(rend, LoopDrawingType,
                        LayerManager.DrawingEnvironment.CableDrawing, OuterArcPoints, InnerArcPoints);
                    loopRendProcessor.SetPosition(LoopPosition);
                }
                UpdateDecorations();
            }
        }

        /// <summary>
        /// {910d4b6a-f3f2-4ebf-9687-9da21d2bb430}
        /// Gets the number of Loops as a string.
        /// </summary>
        public string Loops => _loopsCount.ToString();

        // The raw floats are compared with the cached NumVal values, so any later change to
        // _diameter or _length makes this false and forces PrepareUIProps on the next read.
        protected bool AreUIPropsSet => _diameter_VH != null && _length_VH != null && 
            _diameter == _diameter_VH.NumVal && _length == _length_VH.NumVal;

        protected bool AreArcPointsSet => _innerArcPoints != -1 && _outerArcPoints != -1;

        public int InnerArcPoints
        {
            get
            {
                // The first read triggers the library lookup. If no Loop entity is found, both
                // counts stay -1 and the lookup is repeated on every read.
                if (!AreArcPointsSet)
                {
                    SetArcPoints();
                }

                return _innerArcPoints;
            }
        }

        public int OuterArcPoints
        {
            get
            {
                if (!AreArcPointsSet)
                {
                    SetArcPoints();
                }

                return _outerArcPoints;
            }
        }
        private LoopDrawingType LoopDrawingType
        {
            get
            {
                OccCControlPath topPath = TopControlPath;

                // Any non-wire top path, such as a bundle, gives the Bundle style. A wire, or no
                // top path at all, gives the Wire style.
                if (topPath != null && (topPath is IOccCWire) == false)
                {
                    return LoopDrawingType.Bundle;
                }

                return LoopDrawingType.Wire;
            }
        }

        private OccCControlPath TopControlPath
        {
            get
            {
                // A top path is only found when the loop has exactly two end nodes; any other
                // count yields null.
                List<OccCLeadingPartEndNode> nodes = GetEndNodes().ToList();
                if (nodes.Count == 2)
                {
                    // Only the control paths of the first end node are examined.
                    List<OccCControlPath> cpaths = nodes[0].ControlPaths.ToList();
                    // A path that wraps all the others as content wins. Otherwise the first control path is used.
                    OccCControlPath wrapping = cpaths.FirstOrDefault(cpath => cpath.IsContentControlPath && cpath.AsControlPathWithContent.AllContent.Any(content => cpaths.Contains(content)) && cpaths.Except(new[] { cpath }).All(cnt => cpath.AsControlPathWithContent.AllContent.Contains(cnt)));
                    if (wrapping != null)
                    {
                        return wrapping;
                    }
                    return cpaths.FirstOrDefault();
                }
                return null;
            }
        }
        #endregion

        public override bool ShowProperty(string propertyName)
        {
            // Hides the supplier, commercial and library fields for a loop. Names not listed here,
            // such as Diameter or Length, fall through to the base class.
            if (propertyName == "Supplier")
            {
                return false;
            }
            if (propertyName == "Manufacturer")
            {
                return false;
            }
            if (propertyName == "Temperature")
            {
                return false;
            }
            if (propertyName == "LeadTime")
            {
                return false;
            }
            if (propertyName == "ManufacturingColor")
            {
                return false;
            }
            if (propertyName == "WeightPerItem")
            {
                return false;
            }
            if (propertyName == "CostPerItem")
            {
                return false;
            }
            if (propertyName == "MinimumOrderQuantity")
            {
                return false;
            }
            if (propertyName == "ERPNumber")
            {
                return false;
            }
            if (propertyName == "LibraryName")
            {
                return false;
            }
            if (propertyName == "LibraryVariant")
            {
                return false;
            }
            return base.ShowProperty(propertyName);
        }
        /// <summary>
        /// {8103b747-a180-4dea-875b-c5e957a5e959}
        /// Copies properties from the source occurrence to this one.
        /// </summary>
        public override void CopyProperties(BaseOccurrence sourceOccurrence)
        {
            // The base copy runs first. The loop-specific numbers are copied only when the source
            // is an OccLoop, and any other source leaves them as they were.
            base.CopyProperties(sourceOccurrence);

            OccLoop sourceOccLoop = sourceOccurrence as OccLoop;
            if (sourceOccLoop != null)
            {
                // Changing the raw fields invalidates the cached UI holders through AreUIPropsSet,
                // so Diameter and Length show the copied values on their next read.
                _diameter = (float)sourceOccLoop.Diameter_VH.NumVal;
                _loopsCount = sourceOccLoop.LoopCount;
                _length = (float)sourceOccLoop.Length_VH.NumVal;
            }
        }

        /// <summary>
        /// Creates a renderable representation of the loops, sets attributes and default position
        /// </summary>
        public override IRenderable CreateRenderable(IRenderable parent, ZOrderManager zorderMan)
        {
            // The top path is read once and used for both the size choice and the colour sync
            // below.
            OccCControlPath topPath = TopControlPath;

            IRenderable rend = base.CreateRenderable(parent, zorderMan);
            if (rend != null)
            {
                LoopRenderableProcessor loopRendProcessor = new LoopRenderableProcessor(rend, LoopDrawingType,
                    LayerManager.DrawingEnvironment.CableDrawing, OuterArcPoints, InnerArcPoints);
                // The initial inner diameter is 0.020 for both styles. For a bundle with obesity
                // 0.005 and line width 0.001, the outer diameter is 0.020+0.010-0.001 = 0.029 and
                // the loop is unfilled. For a wire with line width 0.001, the outer diameter is
                // 0.021 and the loop is filled solid in the path colour.
                if ((topPath is IOccCWire) == false)
                {
                    loopRendProcessor.SetDiameters(0.020f + 2 * topPath.RenderedObesity - (float)topPath.LineW_VH.NumVal, 0.020f);
                    loopRendProcessor.SetFill(new FlexFill(false));
                } else
                {
                    loopRendProcessor.SetDiameters(0.020f + (float)topPath.LineW_VH.NumVal, 0.020f);
                    loopRendProcessor.SetFill(new FlexFill(true, FPattern.Solid, topPath.RenderColor, topPath.RenderColor));
                }

                // Copies the path colour and line width onto the new renderable, so the loop
                // matches its path from the start.
                SyncVisualPropsToRenderable(rend, topPath, loopRendProcessor);
            }

            return rend;
        }

        public override QUADATO.Harness.Core.LibEntities.View GetCableDrawingView()
        {
            // The view type is recorded before the view is returned. Wire loops use the cable
            // drawing view and bundle loops use the nailboard view.
            if (LoopDrawingType == LoopDrawingType.Wire)
            {
                _viewType = ViewDocumentType.CableDrawing;
                return base.GetCableDrawingView();
            } else
            {
                _viewType = ViewDocumentType.Nailboard;
                return base.GetNailboardView();
            }
        }

        protected override void ApplyDisplayConfiguration(DisplayConfiguration displayConfiguration)
        {
            // The base configuration is applied first. The loop size and position are then
            // assigned through their property setters, so the minimum width clamp, the renderable
            // update and the decoration update all take effect.
            base.ApplyDisplayConfiguration(displayConfiguration);

            Config.SettingItems.LoopCableDrawingSettings loopSettingItem = displayConfiguration.AsCableDrawingDisplayConfiguration.Loop;
            if (loopSettingItem != null)
            {
                VisualDiameter_VH = loopSettingItem.Size_VH;
                LoopPosition = loopSettingItem.LoopPosition;
            }
        }

        /// <summary>
        /// Rerenders this grommet when its control path is changed.
        /// </summary>
        public void Rerender()
        {
            // Refreshes only the colour and line width from the current top path. Diameters,
            // position and fill are left unchanged.
            SyncVisualPropsToRenderable();
        }

        /// <summary>
        /// Sets new values for drawing diameters of Loop.
        /// </summary>
        /// <param name="outerDiameter"></param>
        /// <param name="innerDiameter"></param>
        public void ChangeDiameters(float outerDiameter, float innerDiameter)
        {
            // Changes only the drawn shape. _visualDiameter is not updated and decorations are not
            // refreshed, unlike the VisualDiameter_VH setter.
            IRenderable rend = GetRenderable();
            if (rend != null)
            {
                LoopRenderableProcessor loopRendProcessor = new LoopRenderableProcessor(rend, LoopDrawingType,
                    LayerManager.DrawingEnvironment.CableDrawing, OuterArcPoints, InnerArcPoints);
                loopRendProcessor.SetDiameters(outerDiameter, innerDiameter);
            }
        }

        public void SetFill(FlexFill fill)
        {
            // Does nothing when the occurrence has no renderable yet.
            IRenderable rend = GetRenderable();
            if (rend != null)
            {
                LoopRenderableProcessor loopRendProcessor = new LoopRenderableProcessor(rend, LoopDrawingType,
                    LayerManager.DrawingEnvironment.CableDrawing, OuterArcPoints, InnerArcPoints);
                loopRendProcessor.SetFill(fill);
            }
        }

        #region Private Methods

        //---------------------------------------------------------------------
        /// <summary>
        /// Initialize this occurrence and its renderable drawing representation.
        /// </summary>
        private void Initialize()
        {
            _type = OCC_TYPE.cLOOP;
            
            // The default is a single loop with zero diameter and no stored length, so the
            // displayed length starts as 0 from the fallback formula.
            _loopsCount = 1;
            _diameter = 0f;
            _length = float.NaN;
            
            // The -1 values mark the arc point counts as not yet read from the library.
            _innerArcPoints = -1;
            _outerArcPoints = -1;

            // Cable drawing is the default until GetCableDrawingView records otherwise.
            _viewType = ViewDocumentType.CableDrawing;
        }


        private void PrepareUIProps()
        {
            // One temporary LENGTH property formats both values. Each result is cloned so that the
            // second Set does not change the diameter holder already taken.
            Property prop = new Property(PropDefArray.Instance[FLEX_PROPERTY.LENGTH]);

            prop.Set(_diameter);

             prop.SetUpStrVal();

            _diameter_VH = prop.ValueHolder.Clone();

            // A stored length wins. Otherwise the length is the circumference times the loop
            // count: a diameter of 0.01 with 3 loops gives 0.01·π·3 ≈ 0.0942.
            if (_length.IsValid())
            {
                prop.Set(_length);
            }
            else
            {
                prop.Set(_diameter * (float)Math.PI * _loopsCount);
            }

            _length_VH = prop.ValueHolder.Clone();
        }

        private Tuple<float,float> CalculateDiameters(float outerDiameter)
        {
           
            OccCControlPath topPath = TopControlPath;
            if ((topPath is IOccCWire) == false)
            {
                // For a bundle, the outer drawing diameter is the visual diameter minus one line
                // width, and the inner diameter is the visual diameter minus the full path width
                // plus one line width. A visual diameter of 0.03 with obesity 0.005 and line width
                // 0.001 gives (0.029, 0.021).
                float bot = outerDiameter - 2 * topPath.RenderedObesity + (float) topPath.LineW_VH.NumVal;
                float top = outerDiameter - (float)topPath.LineW_VH.NumVal;
                Tuple<float, float> ret = new Tuple<float, float>(top, bot);
                return ret;
            } else
            {
                // For a wire, the visual diameter is the outer diameter and the inner one is
                // smaller by one obesity. A visual diameter of 0.03 with obesity 0.002 gives
                // (0.03, 0.028).
                Tuple<float, float> ret = new Tuple<float, float>(outerDiameter, outerDiameter - topPath.RenderedObesity);
                
                return ret;
            }
        }

        private void SetArcPoints()
        {
            // Reads the counts from the library Loop entity. The nailboard pair is used only when
            // the view type is Nailboard, and the cable drawing pair otherwise.
            Loop loopSource = GetLibEntity() as Loop;
            if (loopSource != null)
            {
                if (_viewType == ViewDocumentType.Nailboard)
                {
                    _innerArcPoints = loopSource.ArcPoints.InnerArcPointsNB;
                    _outerArcPoints = loopSource.ArcPoints.OuterArcPointsNB;
                } else
                {
                    _innerArcPoints = loopSource.ArcPoints.InnerArcPointsCD;
                    _outerArcPoints = loopSource.ArcPoints.OuterArcPointsCD;
                }
            }
        }

        /// <summary>
        /// Sets line color and width to the renderable of this loop based on its top control path.
        /// </summary>
        private void SyncVisualPropsToRenderable()
        {
            // The processor is built before the null checks, and arc points may be looked up here.
            // The overload below then skips the update if the renderable or top path is missing.
            OccCControlPath topPath = TopControlPath;

            IRenderable rend = GetRenderable();
            LoopRenderableProcessor loopRendProcessor = new LoopRenderableProcessor(rend, LoopDrawingType,
                LayerManager.DrawingEnvironment.CableDrawing, OuterArcPoints, InnerArcPoints);
            SyncVisualPropsToRenderable(rend, topPath, loopRendProcessor);
        }

        /// <summary>
        /// Sets line color and width to the rend based on parameters.
        /// </summary>
        private void SyncVisualPropsToRenderable(IRenderable rend, OccCControlPath topPath, LoopRenderableProcessor loopRendProcessor)
        {
            // Any missing part turns the sync into a no-op instead of an exception.
            if (rend != null && loopRendProcessor != null && topPath != null)
            {
                loopRendProcessor.SetPolygonColor(topPath.RenderColor);
                loopRendProcessor.SetPolygonWidth(topPath.LineW_VH);
            }
        }
        #endregion Private Methods
    }
}
