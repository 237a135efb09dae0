/*
 * Represents the global background grid of a nailboard or cable drawing. It holds no grid settings
 * of its own: cell size and line pattern are read from and written to the R2DGlobalGrid
 * renderable. That renderable is found afresh on every access among the current view's environment
 * objects. Setters of Size_VH, PatternX, Width_VH and Color mark the document dirty. SetGlobalGrid
 * and GetGlobalGrid move all settings at once, and the getter supplies defaults when no grid
 * renderable exists.
 */
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    [ApiClass(ApiName = "GlobalGridNbStyle", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
	[ApiClass(ApiName = "GlobalGridCdStyle", DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "AvoidApplyDisplayConfiguration", "Manufacturer", "Scale_VH", "Selectable", "Supplier", "Rotation_VH" })]
    public class OccNGlobalGrid : OccBaseNailStatic
    {
        // Holds the cell width and height, in that order, as SetGlobalGrid builds the list. The
        // getter returns null when no grid renderable exists. The setter marks the document dirty
        // even then.
        [ApiProperty(DocumentationFile = @"../../Documentation/docsOccProperties.xml", DocumentationPath = @"docs/members[@name='Properties']/GridDistance/*", ApiName = "Distance", PropertyType = "Transform2DProperty<LengthProperty>", Style = PropertyStyle.Hidden, DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnSpacing2", Description = "pgdSpacing2",
            Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolderList Size_VH
        {
            get
            {
                R2DGlobalGrid renderable = GetRenderable() as R2DGlobalGrid;
                if (renderable != null)
                {
                    return renderable.Size_VH;
                }
                return null;
            }
            set
            {
                R2DGlobalGrid renderable = GetRenderable() as R2DGlobalGrid;
                if (renderable != null)
                {
                    renderable.Size_VH = value;
                }
                SetDocumentDirty();
            }
        }

        // Falls back to EPattern.P1 when no grid renderable exists, the same default GetGlobalGrid
        // reports.
        [ApiProperty(DocumentationFile = @"../../Documentation/docsOccProperties.xml", DocumentationPath = @"docs/members[@name='Properties']/LinePattern/*", ApiName = "LinePattern", NullCheckEnabled = false, PropertyType = "ApiGridLinePattern", Style = PropertyStyle.Hidden, DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnLinePattern", Description = "pgdLinePattern",
            Category = "pgcAppearance")]
        public virtual EPattern PatternX
        {
            get
            {
                R2DGlobalGrid renderable = GetRenderable() as R2DGlobalGrid;
                if (renderable != null)
                {
                    return renderable.PatternX;
                }
                return EPattern.P1;
            }
            set
            {
                R2DGlobalGrid renderable = GetRenderable() as R2DGlobalGrid;
                if (renderable != null)
                {
                    renderable.PatternX = value;
                }
                SetDocumentDirty();
            }
        }

        // Forwards to the base and adds the dirty mark so that width changes count as document
        // edits.
        [Editable(Name = "pgnLineWidth", Description = "pgdLineWidth", Category = "pgcAppearance", UnitClass = UNIT_CLASS.LENGTH)]
        public override ValueHolder Width_VH
        {
            get
            {
                return base.Width_VH;
            }
            set
            {
                base.Width_VH = value;
                SetDocumentDirty();
            }
        }


        // Same pattern as Width_VH: base storage plus a dirty mark.
        [Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcAppearance")]
        public override FlexColor Color
        {
            get
            {
                return base.Color;
            }
            set
            {
                base.Color = value;
                SetDocumentDirty();
            }
        }

        // Passes straight through to the base and, unlike Width_VH and Color, does not mark the
        // document dirty.
        public override LPattern LinePattern
        {
            get
            {
                return base.LinePattern;
            }
            set
            {
                base.LinePattern = value;
            }
        }

        // Also a plain pass-through without a dirty mark.
        public override LayerDataStorage Layer_UI
        {
            get
            {
                return base.Layer_UI;
            }
            set
            {
                base.Layer_UI = value;
            }
        }
        
        // The grid starts invisible and is flagged as already loaded and attached, since its
        // renderable is owned by the view rather than created by this occurrence.
        public OccNGlobalGrid(Flex2DDrawing drawing)
            : base(drawing)
        {
            _visible = false;
            _graphicLoaded = true;
            _graphicsAttached = true;

            _type = OCC_TYPE.nGLOBAL_GRID;

        }

        protected override void SetOccName()
        {
            // The display name is the localised string looked up in the LRS singleton under the
            // Graphics and R2DGlobalGrid keys.
            _name = Singleton<LRS>.Instance["Graphics", "R2DGlobalGrid", "R2DGlobalGrid"];
        }

        // Removes itself from the drawing, unregisters and flags itself disposed; base.Dispose is
        // not called.
        public override void Dispose()
        {
            Drawing.RemoveOccurrence(this);
            Unregister();
            _disposed = true;
        }

        public override QUADATO.Harness.Graphics.Renderables.Common.IRenderable GetRenderable()
        {
            // Scans the current view's environment children linearly and returns the first
            // R2DGlobalGrid, or null when none is present.
            foreach (QUADATO.Harness.Graphics.Renderables.Common.IRenderable renderable in Drawing.CurrentView.EnvironmentObjects.Children)
            {
                if (renderable is R2DGlobalGrid)
                    return renderable;
            }
            return null;
        }


        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            // Adds Visibility and ZoomTo to whatever the base already disables.
            return base.GetDefaultDisabledActions() | OccurrenceActionType.Visibility | OccurrenceActionType.ZoomTo;
        }


        // Does nothing when there is no grid renderable, and it never marks the document dirty.
        public void SetGlobalGrid(ValueHolder cellWidth, ValueHolder cellHeight, ValueHolder lineWidht, EPattern linePattern, FlexColor lineColor)
        {
            R2DGlobalGrid globalGrid = GetRenderable() as R2DGlobalGrid;
            if (globalGrid != null)
            {
                // Width and height are cloned into a new list, so later edits to the caller's
                // holders do not change the grid. The line width is passed on uncloned.
                ValueHolderList ls = new ValueHolderList();
                ls.Add(cellWidth.Clone());
                ls.Add(cellHeight.Clone());
                globalGrid.Size_VH = ls;

                globalGrid.Width_VH = lineWidht;
                globalGrid.PatternX = linePattern;
                globalGrid.Color = lineColor;
            }
            
        }

        public void GetGlobalGrid(out ValueHolder cellWidth, out ValueHolder cellHeight, out ValueHolder lineWidht, out EPattern linePattern, out FlexColor lineColor)
        {
            // These defaults (null sizes, P1, Gray25) are what callers receive when no grid
            // renderable exists.
            cellWidth = cellHeight = lineWidht = null;
            linePattern = EPattern.P1;
            lineColor = FlexColor.Gray25;

            R2DGlobalGrid globalGrid = GetRenderable() as R2DGlobalGrid;
            if (globalGrid != null)
            {
                // Relies on Size_VH holding at least two entries, width at index 0 and height at
                // index 1. Both are cloned so callers cannot change the grid through them.
                cellWidth = globalGrid.Size_VH[0].Clone();
                cellHeight = globalGrid.Size_VH[1].Clone();
                lineWidht = globalGrid.Width_VH;
                linePattern = globalGrid.PatternX;
                lineColor = globalGrid.Color;
            }
        }


    }
}
