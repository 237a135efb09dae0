/*
 * Keeps a printable page frame on a 2D drawing and mirrors its paper size, scale, margins and
 * multi-page grid into an R2DPrintFrame renderable held in _rnd. Property setters store the
 * serialized fields and push them into the renderable through UpdateRenderableInternal. Grid and
 * visibility changes also add or dispose child OccNPrintFrameText occurrences, one per page cell,
 * that show a page number or the scale. _rnd must be set, by Init for a new frame or by
 * AfterFullLoaded for a loaded one, before setters that call it directly are used. Paper size
 * choices come from the printer named by PrinterName and are rebuilt whenever that name changes,
 * while text positions come from the renderable's inner grid plus the frame's own translation.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using Point3 = QUADATO.Harness.MathLib.Point3;
using Vector3 = QUADATO.Harness.MathLib.Vector3;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    /// <summary>
    /// Exposed to the API under two names, one per document kind; the listed properties are left
    /// out of the API, and most of them are also hidden from the property grid by ShowProperty.
    /// </summary>
    [Serializable]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard, ApiName = "OccNbPlotFrame")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing, ApiName = "OccCdPlotFrame")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "Width_VH", "Color", "Rotation_VH", "Scale_VH", "AvoidApplyDisplayConfiguration" })]
    [SerializedClass("o2_printframe")]
    public class OccNPrintFrame : OccBaseNailEntity,
                                  ICableDrawingOccurrence,
                                  IOccRapidPrototypeable
    {
        #region Constructors

        // Sets up nothing, so _rnd stays null until AfterFullLoaded looks it up; setters that call
        // _rnd directly would throw before that.
        public OccNPrintFrame() { }

        public OccNPrintFrame(Flex2DDrawing drawing)
            : base(drawing)
        {
            // Only this constructor runs Init, so the StudioSettings defaults apply to newly
            // created frames alone.
            Init();
        }

        private void Init()
        {
            _type = OCC_TYPE.nPRINT_FRAME;
            // Takes a Clone of the setting's size rather than the setting object itself, since
            // UpdatePaperSizes clears and refills its Defaults list.
            _paperSize = StudioSettings.Instance.DefaultPrintFramePaperSize.Clone();
            _scale = 1f;
            _multipage = false;
            _multipageColumns = 1;
            _multipageRows = 1;
            // The four margins are indexed left, right, top, bottom, the order that SetMargin
            // calls and CenterPrintArea rely on.
            _margins = new ValueHolderList(4);
            _margins[0].NumVal = StudioSettings.Instance.DefaultPrintFrameMarginLeft.NumVal;
            _margins[1].NumVal = StudioSettings.Instance.DefaultPrintFrameMarginRight.NumVal;
            _margins[2].NumVal = StudioSettings.Instance.DefaultPrintFrameMarginTop.NumVal;
            _margins[3].NumVal = StudioSettings.Instance.DefaultPrintFrameMarginBottom.NumVal;
            _scaleLocation = new FlexLocation(TxtHLocation.Left, TxtVLocation.Top);
            _pageNumberingLocation = new FlexLocation(TxtHLocation.Center, TxtVLocation.Top);
            // The margin values are tagged with the length unit from Settings after they have been
            // copied in.
            _margins.UNIT = Settings.GetUnits().Length;
            _pageNumbering = false;

            // The renderable is named after the frame, registered and added to the current view's
            // scene; only then are graphics attached, the layer assigned and the frame's values
            // pushed into it.
            _rnd = new R2DPrintFrame(Name);
            _rnd.Register();
            AddRenderable(_rnd, Drawing.CurrentView.Scene);
            AttachGraphics();
            AssignLayer();
            UpdateRenderableInternal();
            // Reset to identity after the values are pushed, so the new frame starts
            // untransformed.
            _rnd.Transform = Matrix4Transform.Identity;
            _rnd.Update();
            Drawing.CurrentView.Render(true);
            // Runs last, after the first render, and for a new frame reads the system default
            // printer, because _printerName is still null and PrinterName falls back to it.
            UpdatePaperSizes();
        }

        #endregion

        #region Private Functions

        // Filters direct children by TextType; the query is lazy, so each enumeration reflects the
        // children present at that moment.
        private IEnumerable<OccNPrintFrameText> GetPrintFrameTexts(PrintFrameTextType textType)
        {
            return Children.OfType<OccNPrintFrameText>().Where(text => text.TextType == textType);
        }

        private void UpdatePaperSizes()
        {
            // Defaults is emptied before the printer check, so a printer that is not valid leaves
            // the list empty.
            _paperSize.Defaults.Clear();
            PrinterSettings PrinterSettings = new PrinterSettings { PrinterName = PrinterName.StrVal };
            // A printer that is not there (none installed) offers no sizes, as the framework's own
            // size query gives none for it; the frame keeps its size from the default setting.
            if (!PrinterSettings.IsValid) return;
            foreach (PaperSize PaperSize in PrinterSettings.PaperSizes)
            {
                // PaperSize reports hundredths of an inch and 0.000254 converts that to meters,
                // with Height going to X and Width to Y: A4 at 827 by 1169 becomes X 0.297 and Y
                // 0.210. The key is the RawKind number as invariant text.
                _paperSize.Defaults.Add(new BackgroundSize.SizeItem(PaperSize.RawKind.ToString(CultureInfo.InvariantCulture), PaperSize.PaperName, new Point3((float)(PaperSize.Height * 0.000254), (float)(PaperSize.Width * 0.000254), 0)));
            }
        }

        // Pushes every stored value into the renderable and flags it for refresh, translation and
        // transformation; it does nothing while _rnd is null, which covers calls made before Init
        // or AfterFullLoaded.
        private void UpdateRenderableInternal()
        {
            if (_rnd == null)
            {
                return;
            }
            // Size holds the printer's paper height in X and width in Y, so landscape passes X
            // first and portrait swaps the sides: A4 gives 0.297 then 0.210 in landscape and 0.210
            // then 0.297 in portrait.
            if (_paperSize.Landscape)
            {
                _rnd.SetSize(_paperSize.Size.X, _paperSize.Size.Y);
            }
            else
            {
                _rnd.SetSize(_paperSize.Size.Y, _paperSize.Size.X);
            }
            // Margins go in left, right, top, bottom order, narrowed from the stored values to
            // float.
            _rnd.SetMargin((float)(_margins[0].NumVal), (float)(_margins[1].NumVal), (float)(_margins[2].NumVal), (float)(_margins[3].NumVal));
            _rnd.SetScale(_scale);
            _rnd.SetMultipage(_multipage);
            // This overload carries the column and row counts; the one above carries only the
            // on/off flag.
            _rnd.SetMultipage(_multipageColumns, _multipageRows);
            _rnd.Name = Name;
            _rnd.SetScale(_scale);

            _rnd._needUpdate = RenderableUpdateType.Refresh | RenderableUpdateType.Translation | RenderableUpdateType.Transformation;
        }

        private void CreatePageNumber(int row, int column)
        {
            // The grid size comes from EvaluateRowsColumnsToShow, which is a single cell when
            // Multipage is off.
            var (pageNumberRows, pageNumberColumns) = EvaluateRowsColumnsToShow(PrintFrameTextType.PageNumber);
            // The column count is passed so that GetPageNumber can turn the row and column into
            // one page index.
            string text = R2DPrintFrame.CreatePageNumberText(R2DPrintFrame.GetPageNumber(row, column, pageNumberColumns), pageNumberRows, pageNumberColumns);
            CreatePrintFrameText(row, column, text, PrintFrameTextType.PageNumber);
        }

        private void CreateScale(int row, int column)
        {
            // Every scale text shows the same frame-wide scale, whatever its cell.
            string text = R2DPrintFrame.CreateScaleText(_scale);
            CreatePrintFrameText(row, column, text, PrintFrameTextType.Scale);
        }

        // Creates one child text occurrence for a grid cell and places it; it expects the frame's
        // renderable to be an R2DPrintFrame that has an R2DInnerGrid child.
        private void CreatePrintFrameText(int row, int column, string text, PrintFrameTextType textType)
        {
            var printFrameText = new OccNPrintFrameText(Drawing, row, column, textType);
            printFrameText.Register();
            // The occurrence is registered and added to the organizer before its text is set and
            // before the HIER_ACCOMP relation links it to this frame with the listed actions.
            ParentOrganizer.AddOccurrence(printFrameText);
            printFrameText.TextUI = text;
            ParentOrganizer.AddOccOccRelation(this, printFrameText, RelationType.HIER_ACCOMP, 0, new List<RelationAction>
                                              {
                                                  RelationAction.Deleted,
                                                  RelationAction.DrawingChange,
                                                  RelationAction.Translation,
                                                  RelationAction.WhichTarget,
                                                  RelationAction.All,
                                                  RelationAction.Redraw,
                                                  RelationAction.Copy,
                                                  RelationAction.Paste
                                              });

            var printFrameRenderable = GetRenderable() as R2DPrintFrame;
            var innerGrid = printFrameRenderable.Children.OfType<R2DInnerGrid>().FirstOrDefault();
            // Page numbers use the numbering alignment, and every other type uses the scale
            // alignment.
            var location = (textType == PrintFrameTextType.PageNumber) ? _pageNumberingLocation : _scaleLocation;
            // The point is in the frame's local space and is computed from the text, the
            // alignment, the default font, the row and the column; the red renderable is drawn at
            // that point.
            var point = innerGrid.CalculateTextPosition(text, location, FlexFont.Default, row, column);
            var rnd = new R2DPrintFrameText(point, 0.0f, text, TextBrackets.None, FlexFont.Default, new FlexLocation(), FlexColor.Red, true);
            _organizer.CurrentView.Scene.Add(rnd);
            printFrameText.AddRenderable(rnd);

            // The occurrence's Translation adds the frame's translation: a grid point at (5, 10)
            // on a frame translated to (100, 200) gives (105, 210).
            Vector3 position = new Vector3(point.x + printFrameRenderable.Translation.x, point.y + printFrameRenderable.Translation.y, 0);
            printFrameText.Translation = position;
        }

        // Moves existing texts back to the grid position for their cell and the given alignment,
        // using each text's own text and font. It returns without change when the frame renderable
        // or its inner grid is missing, or when the frame translation is not valid.
        private void ResetTextsToDefaultPosition(IEnumerable<OccNPrintFrameText> texts, FlexLocation location)
        {
            var printFrameRenderable = (GetRenderable() as R2DPrintFrame);
            var innerGrid = printFrameRenderable?.Children?.OfType<R2DInnerGrid>()?.FirstOrDefault();
            if (printFrameRenderable == null || innerGrid == null)
            {
                return;
            }
            var value = printFrameRenderable.Translation;
            if (!value.IsValid())
            {
                return;
            }
            foreach (var occPageNumber in texts)
            {
                var point = innerGrid.CalculateTextPosition(occPageNumber.TextUI, location, occPageNumber.FontUI, occPageNumber.Row, occPageNumber.Column);
                var translation = new Vector3(point.x + value.x, point.y + value.y, 0);
                // The renderable is told the same position in 2D; a text whose renderable is not
                // an R2DPrintFrameText only has its Translation moved.
                occPageNumber.Translation = translation;
                (occPageNumber.GetRenderable() as R2DPrintFrameText)?.UpdateLastPosition(translation.ToPoint2());
            }
        }

        private void ResetPageNumbersToDefaultPosition()
        {
            ResetTextsToDefaultPosition(PageNumbers, PageNumberingLocation);
        }

        private void ResetScalesToDefaultPosition()
        {
            ResetTextsToDefaultPosition(Scales, ScaleLocation);
        }

        // Gives the grid size for which texts of this type should exist: (0, 0) when that type is
        // switched off, the multi-page rows and columns when Multipage is on, and (1, 1)
        // otherwise. With page numbering on and a 2 by 3 grid, the result is (2, 3), so six texts.
        private (int pageNumberRows, int pageNumberColumns) EvaluateRowsColumnsToShow(PrintFrameTextType textType)
        {
            if (((textType == PrintFrameTextType.PageNumber) && (!_pageNumbering)) ||
                ((textType == PrintFrameTextType.Scale) && (!_showScale)))
            {
                return (0, 0);
            }

            int multiPageRows = Multipage ? _multipageRows : 1;
            int multiPageColumns = Multipage ? _multipageColumns : 1;
            return (multiPageRows, multiPageColumns);
        }

        #endregion

        #region Protected / Internal Functions

        // Frames are not managed through layers, which matches Layer_UI being hidden in
        // ShowProperty.
        public override bool IsOrganizedByLayers => false;

        // Hides the layer, line, color, rotation, scale and width entries on top of whatever the
        // base already hides; for any other name the base answer stands.
        public override bool ShowProperty(string name)
        {
            if (!base.ShowProperty(name))
            {
                return false;
            }
            if ("Layer_UI" == name)
            {
                return false;
            }
            if ("LineW_VH" == name)
            {
                return false;
            }
            if ("LinePattern" == name)
            {
                return false;
            }
            if ("Color" == name)
            {
                return false;
            }
            if ("Rotation_VH" == name)
            {
                return false;
            }
            if ("Scale_VH" == name)
            {
                return false;
            }
            if ("Width_VH" == name)
            {
                return false;
            }
            return true;
        }


        // Paste becomes DrawingChange, and every other relation action becomes Deleted.
        protected override RelationAction GetRelAction(RelationAction origRelAct)
        {
            if (origRelAct == RelationAction.Paste)
            {
                return RelationAction.DrawingChange;
            }
            return RelationAction.Deleted;
        }

        #endregion

        #region Public Functions

        // After base selection, each child text is handed the frame renderable's current
        // translation through UpdateRelPos; the renderable is expected to be an R2DPrintFrame.
        public override void OnSelect()
        {
            base.OnSelect();
            Vector3 translation = (GetRenderable() as R2DPrintFrame).Translation;
            foreach (OccNPrintFrameText occPageNumber in Children.OfType<OccNPrintFrameText>())
            {
                occPageNumber.UpdateRelPos(translation);
            }
        }

        // A loaded frame gets no Init call, so this is where _rnd is looked up from the base
        // renderables and where the stored values and the printer's paper list are applied.
        public override void AfterFullLoaded(bool graphicsLoaded)
        {
            base.AfterFullLoaded(graphicsLoaded);
            _rnd = this.GetRenderable() as R2DPrintFrame;
            UpdateRenderableInternal();
            UpdatePaperSizes();
        }

        public override void UpdateRenderable()
        {
            // The frame's values go into the renderable before the base update runs.
            UpdateRenderableInternal();
            base.UpdateRenderable();
        }

        public CameraBase GetCamera()
        {
            return GetCamera(0);
        }

        public CameraBase GetCamera(int idx)
        {
            // Cameras are kept by the renderable; index 0 is what the parameterless overload asks
            // for.
            return _rnd.GetCamera(idx);
        }

        // Reports scaling as disabled for this occurrence; the print scale is changed only through
        // PrintScale.
        protected override bool DisabledScale => true;

        #endregion

        #region ApiProperties

        [ApiProperty(PropertyType = "TextProperty", ApiName = "PrinterName", DocumentationFile = @"../../Documentation/docsOccProperties.xml", DocumentationPath = @"docs/members[@name='Properties']/PrinterName/*", DataRequest = ApiDataReaderRequest.ProjectData, Style = PropertyStyle.WriteOnly)]
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.PrinterListComboBox", Name = "pgnPrinterName", Description = "pgdPrinterName", Category = "pgcPrint", UnitClass = UNIT_CLASS.NONE)]
        [ForceRefresh]
        public ValueHolder PrinterName
        {
            // A null or empty name stands for the system default printer, as a new PrinterSettings
            // targets it; the setter stores the raw string, so an empty value keeps resolving to
            // the default.
            get => new ValueHolder(String.IsNullOrEmpty(_printerName) ? new PrinterSettings().PrinterName : _printerName);
            set
            {
                _printerName = value.StrVal;
                // The paper choices are rebuilt for the new printer and the document is marked
                // changed; the current PaperSize value itself is not replaced.
                UpdatePaperSizes();
                SetDocumentDirty();
            }
        }

        [Editable(Name = "pgnPrinterProperties", Description = "pgdPrinterProperties", Category = "pgcPrint", Editor = "QUADATO.Harness.Designer.Controls.PropEditors.PrinterPropertiesLabelLink, QUADATO.Harness.Designer")]
        public OccNPrintFrame PrinterProperties
        {
            // Returns the frame itself so the named editor works on the whole frame; anything
            // assigned is dropped.
            get => this;
            set { }
        }

        [Editable(Name = "pgnName", Description = "pgdName", Category = "pgcGeneral")]
        [ForceRefresh]
        public override string Name
        {
            get => base.Name;
            set
            {
                // The renderable's name follows the new name through UpdateRenderable.
                base.Name = value;
                UpdateRenderable();
            }
        }

        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.BackgroundEditor", Name = "pgnPaperSize", Description = "pgdPaperSize", Category = "pgcPrint", UnitClass = UNIT_CLASS.LENGTH, Options = EditableOptions.None)]
        [ForceRefresh]
        public BackgroundSize PaperSize
        {
            get => _paperSize;
            set
            {
                // The given object is used as is and pushed to the renderable.
                _paperSize = value;
                UpdateRenderable();
            }
        }

        [ApiProperty(PropertyType = "DecimalProperty", ApiName = "PrintScale", DocumentationFile = @"../../Documentation/docsOccProperties.xml", DocumentationPath = @"docs/members[@name='Properties']/PrintScale/*", Style = PropertyStyle.WriteOnly, DataRequest = ApiDataReaderRequest.ProjectData)]
        [Editable(Name = "pgnPrintScale", Description = "pgdPrintScale", Category = "pgcGeneral")]
        [ForceRefresh]
        public float PrintScale
        {
            get => _scale;
            set
            {
                // Values outside the open range from 0 to 1,000,000 are dropped without notice, so
                // zero, negatives and NaN leave the scale unchanged; an accepted value needs _rnd
                // to be set.
                if (value > 0 && value < 1000000)
                {
                    _scale = value;
                    _rnd.SetScale(_scale);
                    UpdateRenderable();
                }
            }
        }

        [ApiProperty(PropertyType = "BooleanProperty", ApiName = "MultiPage", DocumentationFile = @"../../Documentation/docsOccProperties.xml", DocumentationPath = @"docs/members[@name='Properties']/MultiPage/*", DataRequest = ApiDataReaderRequest.ProjectData)]
        [Editable(Name = "pgnMultipage", Description = "pgdMultipage", Category = "pgcGeneral")]
        [ForceRefresh]
        public bool Multipage
        {
            get => _multipage;
            set
            {
                // The flag changes the grid size that EvaluateRowsColumnsToShow reports, so both
                // text kinds are created or disposed before the renderable update. Turning
                // Multipage off on a 2 by 2 grid keeps only the texts of cell (0, 0).
                _multipage = value;
                UpdatePageNumberOccurrences(PrintFrameTextType.PageNumber);
                UpdatePageNumberOccurrences(PrintFrameTextType.Scale);
                UpdateRenderable();
            }
        }

        public IEnumerable<OccNPrintFrameText> PageNumbers => GetPrintFrameTexts(PrintFrameTextType.PageNumber);

        public IEnumerable<OccNPrintFrameText> Scales => GetPrintFrameTexts(PrintFrameTextType.Scale);

        // Brings the texts of one kind in line with the grid. Texts outside the grid, or all of
        // them when that kind is hidden, are disposed, and each empty cell gets a new text;
        // existing page numbers are then relabeled and grips refreshed.
        private void UpdatePageNumberOccurrences(PrintFrameTextType textType)
        {
            var (multiPageRows, multiPageColumns) = EvaluateRowsColumnsToShow(textType);
            bool showTextType = (textType == PrintFrameTextType.PageNumber) ? _pageNumbering : _showScale;

            // The snapshot is taken before any text is created, so texts made by the loop below
            // are never in it and keep the label they were created with.
            var allTexts = (textType == PrintFrameTextType.PageNumber) ? PageNumbers.ToHashSet() : Scales.ToHashSet();
            HashSet<OccNPrintFrameText> textsToRemove;
            if (showTextType)
            {
                // Shrinking from 3 rows to 2 removes every text with Row 2.
                textsToRemove = allTexts.Where(pageNumber => pageNumber.Row >= multiPageRows || pageNumber.Column >= multiPageColumns).ToHashSet();
            }
            else
            {
                // A hidden kind gets (0, 0) from EvaluateRowsColumnsToShow, so the loop below
                // creates nothing and every existing text goes.
                textsToRemove = allTexts.ToHashSet();
            }

            for (int row = 0; row < multiPageRows; row++)
            {
                for (int column = 0; column < multiPageColumns; column++)
                {
                    // A cell is filled only when no existing text has that row and column, so
                    // repeated calls do not duplicate texts.
                    if (allTexts.FirstOrDefault(pageNumber => pageNumber.Row == row && pageNumber.Column == column) == null)
                    {
                        if (textType == PrintFrameTextType.PageNumber)
                        {
                            CreatePageNumber(row, column);
                        }
                        else
                        {
                            CreateScale(row, column);
                        }
                    }
                }
            }

            foreach (var disposableText in textsToRemove)
            {
                // Disposal runs after creation; the survivors are then picked by their Disposed
                // flag.
                disposableText.Dispose();
            }

            if (textType == PrintFrameTextType.PageNumber)
            {
                // Only page numbers depend on the grid size, so only they are relabeled, each from
                // its page number and the new rows and columns.
                var occTexts = allTexts.Where(item => !item.Disposed);
                UpdatePageNumberTexts(occTexts, multiPageRows, multiPageColumns);
            }
            RefreshGripPoints();
        }

        private void UpdatePageNumberTexts(IEnumerable<OccNPrintFrameText> texts, int rows, int columns)
        {
            foreach (var occPageNumber in texts)
            {
                // The page number is recomputed from the text's row and column and the column
                // count; the label is rebuilt with the current grid size.
                int pageNumber = R2DPrintFrame.GetPageNumber(occPageNumber.Row, occPageNumber.Column, columns);
                occPageNumber.TextUI = R2DPrintFrame.CreatePageNumberText(pageNumber, rows, columns);
            }
        }

        // Gathers the frame renderable and every page-number and scale renderable that can be
        // gripped, then hands the list to the current view if it is a 2D graphics control;
        // otherwise nothing is refreshed.
        private void RefreshGripPoints()
        {
            List<IGrippable> grippables = new List<IGrippable>();

            if ((GetRenderable() as R2DPrintFrame) is IGrippable printFrameGrip)
            {
                grippables.Add(printFrameGrip);
            }

            foreach (var text in PageNumbers.Union(Scales))
            {
                if ((text.GetRenderable() as R2DPrintFrameText) is IGrippable printFrameTextGrip)
                {
                    grippables.Add(printFrameTextGrip);
                }
            }

            (Drawing.CurrentView as IGraphicsControl2D)?.RefreshGrips(grippables);
        }

        [ApiProperty(PropertyType = "IntegerProperty", ApiName = "MultiPageRows", DocumentationFile = @"../../Documentation/docsOccProperties.xml", DocumentationPath = @"docs/members[@name='Properties']/MultiPageRows/*", DataRequest = ApiDataReaderRequest.ProjectData)]
        [Editable(Name = "pgnMultipageRows", Description = "pgdMultipageRows", Category = "pgcGeneral", UnitClass = UNIT_CLASS.NUMBER)]
        [ForceRefresh]
        public int MultipageRows
        {
            get => _multipageRows;
            set
            {
                // The count is stored as given; the renderable gets columns first and rows second,
                // and is updated before texts for the new grid are created or disposed.
                _multipageRows = value;
                _rnd.SetMultipage(_multipageColumns, _multipageRows);
                UpdateRenderable();
                UpdatePageNumberOccurrences(PrintFrameTextType.PageNumber);
                UpdatePageNumberOccurrences(PrintFrameTextType.Scale);
            }
        }

        [ApiProperty(PropertyType = "IntegerProperty", ApiName = "MultiPageColumns", DocumentationFile = @"../../Documentation/docsOccProperties.xml", DocumentationPath = @"docs/members[@name='Properties']/MultiPageColumns/*", DataRequest = ApiDataReaderRequest.ProjectData)]
        [Editable(Name = "pgnMultipageColumns", Description = "pgdMultipageColumns", Category = "pgcGeneral", UnitClass = UNIT_CLASS.NUMBER)]
        [ForceRefresh]
        public int MultipageColumns
        {
            get => _multipageColumns;
            set
            {
                // Same order as MultipageRows: renderable first, then page-number and scale texts.
                _multipageColumns = value;
                _rnd.SetMultipage(_multipageColumns, _multipageRows);
                UpdateRenderable();
                UpdatePageNumberOccurrences(PrintFrameTextType.PageNumber);
                UpdatePageNumberOccurrences(PrintFrameTextType.Scale);
            }
        }

        [ApiProperty(PropertyType = "LengthProperty[]", ApiName = "Margins", DocumentationFile = @"../../Documentation/docsOccProperties.xml", DocumentationPath = @"docs/members[@name='Properties']/Margins/*", Style = PropertyStyle.WriteOnly, DataRequest = ApiDataReaderRequest.ProjectData)]
        [Editable(Name = "pgnMargins", Description = "pgdMargins", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        [ForceRefresh]
        public ValueHolderList Margins
        {
            get => _margins;
            set
            {
                // The list is used as given and must hold at least four entries, read in left,
                // right, top, bottom order.
                _margins = value;
                _rnd.SetMargin((float)(_margins[0].NumVal), (float)(_margins[1].NumVal), (float)(_margins[2].NumVal), (float)(_margins[3].NumVal));
                UpdateRenderable();
            }
        }

        [ApiProperty(PropertyType = "BooleanProperty", ApiName = "ShowPageNumbering", DocumentationFile = @"../../Documentation/docsOccProperties.xml", DocumentationPath = @"docs/members[@name='Properties']/ShowPageNumbering/*", DataRequest = ApiDataReaderRequest.ProjectData)]
        [Editable(Name = "pgnPageNumbering", Description = "pgnPageNumbering", Category = "pgcGeneral")]
        [ForceRefresh]
        public bool PageNumbering
        {
            get => _pageNumbering;
            set
            {
                // Only page-number texts are rebuilt; scale texts are untouched.
                _pageNumbering = value;
                UpdateRenderable();
                UpdatePageNumberOccurrences(PrintFrameTextType.PageNumber);
            }
        }

        [ApiProperty(PropertyType = "ApiHorizontalVerticalAlignment", ApiName = "AlignPageNumbering", DocumentationFile = @"../../Documentation/docsOccProperties.xml", DocumentationPath = @"docs/members[@name='Properties']/AlignPageNumbering/*", DataRequest = ApiDataReaderRequest.ProjectData, Style = PropertyStyle.WriteOnly)]
        [Editable(Name = "pgnPageNumberingAlign", Description = "pgdPageNumberingAlign", Category = "pgcGeneral")]
        [ForceRefresh]
        public FlexLocation PageNumberingLocation
        {
            get => _pageNumberingLocation;
            set
            {
                // Existing page numbers are moved back to their grid position for the new
                // alignment, replacing whatever position they had.
                _pageNumberingLocation = value;
                ResetPageNumbersToDefaultPosition();
                UpdateRenderable();
            }
        }

        [ApiProperty(PropertyType = "BooleanProperty", ApiName = "ShowPrintScale", DocumentationFile = @"../../Documentation/docsOccProperties.xml", DocumentationPath = @"docs/members[@name='Properties']/ShowPrintScale/*", DataRequest = ApiDataReaderRequest.ProjectData)]
        [Editable(Name = "pgnShowScale", Description = "pgnShowScale", Category = "pgcGeneral")]
        [ForceRefresh]
        public bool ShowScale
        {
            get => _showScale;
            set
            {
                // Only scale texts are rebuilt; page-number texts are untouched.
                _showScale = value;
                UpdateRenderable();
                UpdatePageNumberOccurrences(PrintFrameTextType.Scale);
            }
        }

        [ApiProperty(PropertyType = "ApiHorizontalVerticalAlignment", ApiName = "ScaleAlignment", DocumentationFile = @"../../Documentation/docsOccProperties.xml", DocumentationPath = @"docs/members[@name='Properties']/ScaleAlignment/*", DataRequest = ApiDataReaderRequest.ProjectData, Style = PropertyStyle.WriteOnly)]
        [Editable(Name = "pgnScaleAlign", Description = "pgdScaleAlign", Category = "pgcGeneral")]
        [ForceRefresh]
        public FlexLocation ScaleLocation
        {
            get => _scaleLocation;
            set
            {
                // As with PageNumberingLocation, existing scale texts return to the grid position
                // for the new alignment.
                _scaleLocation = value;
                ResetScalesToDefaultPosition();
                UpdateRenderable();
            }
        }

        [Editable(Category = "pgcPrint", Name = "pgnPrintPrintFrame", Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlPrintPrintFrame, QUADATO.Harness.Designer")]
        public OccNPrintFrame Print
        {
            get => this;
            set { }
        }

        public byte[] DevModeData
        {
            // Stored and serialized as raw bytes; this class does not read them.
            get { return (_devModeData); }
            set { _devModeData = value; }
        }

        public Point3 Center
        {
            get
            {
                float x = Transform.Translation.X;
                float y = Transform.Translation.Y;
                // Translation plus half of Size times PrintScale, with Size X and Y read as
                // stored: translation (0, 0), Size (0.297, 0.210) and scale 2 give (0.297, 0.210,
                // 0).
                return new Point3(x + PaperSize.Size.X * 0.5f * PrintScale, y + PaperSize.Size.Y * 0.5f * PrintScale, 0);
            }
        }

        public Point3 CenterPrintArea
        {
            get
            {
                // The box runs from the lower-left corner moved in by the left and bottom margins
                // to the scaled upper-right corner moved in by the right and top margins, and the
                // margins are not multiplied by PrintScale. Translation (0, 0), Size (0.3, 0.2),
                // scale 1 and every margin 0.01 give a box from (0.01, 0.01) to (0.29, 0.19),
                // centered at (0.15, 0.10).
                Point3 p1 = new Point3(Transform.Translation.X + (float)Margins[0].NumVal, Transform.Translation.Y + (float)Margins[3].NumVal, 0);
                Point3 p2 = new Point3(Transform.Translation.X + PaperSize.Size.X * PrintScale - (float)Margins[1].NumVal, Transform.Translation.Y + PaperSize.Size.Y * PrintScale - (float)Margins[2].NumVal, 0);
                var b = new Box(p1, p2);
                return b.Center;
            }
        }

        #endregion

        #region Private Fields

        // Holds the current size and the printer's paper choices; Landscape decides which side
        // becomes the renderable's first size argument.
        [Serialized("paper_size")]
        private BackgroundSize _paperSize;

        // Init sets 1, and PrintScale accepts only values in the open range 0 to 1,000,000.
        [Serialized("print_scale")]
        private float _scale;

        [Serialized("multipage")]
        private bool _multipage;

        [Serialized("multipage_columns")]
        private int _multipageColumns;

        [Serialized("multipage_rows")]
        private int _multipageRows;

        // Four lengths in left, right, top, bottom order.
        [Serialized("margins")]
        private ValueHolderList _margins;

        [Serialized("page_numbering")]
        private bool _pageNumbering;

        [Serialized("numbering_align")]
        private FlexLocation _pageNumberingLocation;

        // Decides whether scale texts exist; it is stored under page_scale.
        [Serialized("page_scale")]
        private bool _showScale;

        [Serialized("page_scale_align")]
        private FlexLocation _scaleLocation;

        [Serialized("devmode")]
        private byte[] _devModeData;

        [Serialized("printerName")]
        private string _printerName;

        // Not serialized; Init creates it, and AfterFullLoaded looks it up again from the base
        // renderables.
        private R2DPrintFrame _rnd;
        private const char PageNumberPagesSeparator = '/';
        private static readonly char[] PageNumberPagesSeparators = new[] { PageNumberPagesSeparator };
        #endregion
    }
}
