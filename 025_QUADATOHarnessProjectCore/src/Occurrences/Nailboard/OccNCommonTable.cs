/*
 * Abstract base for nailboard tables whose geometry and content live in an R2DTable renderable.
 * Position, configuration, width, height, bounding box and text are all read from or written to
 * that renderable. When no table is attached, the getters fall back to null, zero, Box.Zero or an
 * empty string. Absolute nailboard translation and rotate-translation signals are diverted to the
 * rotate-translation handlers, and projects older than compatibility 10.5 have their LibName
 * column renamed to PartNumber once the table is attached. SaveRelativePosition stores an offset
 * and rotation against a master anchor, and RestoreRelativePosition reapplies them; the
 * IsRelativePosSet flag pairs these two calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Base;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Tools;
using QUADATO.Harness.ProjectCore.Tools.BaseDrawing;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    /// <summary>
    /// Subclasses supply the column settings, cell text and control point. GetTableContentData and
    /// GetLeftTopPoint default to null and Point3.Invalid unless overridden.
    /// </summary>
    [Serializable]
    [SerializedClass("o2_commontbl")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[]
    {
        "Selectable",
        "LibraryName",
        "Supplier",
        "Manufacturer",
        "ERPNumber",
        "ManufacturingColor",
        "LeadTime",
        "Temperature",
        "MinimumOrderQuantity",
        "CostPerItem",
        "CostPerUnit",
        "WeightPerItem",
        "WeightPerUnit",
        "Width_VH",
        "Color",
        "Rotation_VH",
        "Scale_VH",
        "AvoidApplyDisplayConfiguration"
    })]
    public abstract class OccNCommonTable : OccBaseNailWork, ITranslateableTableOccurrence, IDrawingTableOccurrence, ITextOccurrence, IRelativePositionNOcc, IParentDependent
    {
        public abstract TableColumns TableColumns { get; set; }

        // Persisted under "scale". A value of zero is treated as unset, and the Scale_VH getter
        // replaces it with 1 on first read.
        [SerializedAttribute("scale")]
        protected double _scale;

        // Offset vector between the master anchor and the table translation, set by
        // SaveRelativePosition or UpdateRelativePosition. A zero vector makes both
        // RestoreRelativePosition overloads leave the position alone.
        private Vector3 _relativePos;
        private float _relativeRotation;

        public abstract OccNBasePoint GetControlPoint();

        public abstract string[,] GetTableContent();

        [Editable(Editor =
                "QUADATO.Harness.AppCore.PropGrid.PropEditors.nLabCtrlNBModify",
            Name = "pgnTablePosition1",
            Description = "pgdTablePosition1",
            Category = "pgcAdvanced",
            UnitClass = UNIT_CLASS.COORDINATE,
            Options = EditableOptions.ModifyPoint)]
        [ForceRefresh]
        public ValueHolderList TableTopPosition_VH
        {
            get
            {
                var table = GetRenderable() as R2DTable;
                // Returns null when the renderable is missing or is not an R2DTable, so
                // property-grid callers must handle null.
                return table?.TableTopPosition_VH;
            }
            set
            {
                var table = GetRenderable() as R2DTable;
                if (table != null) table.TableTopPosition_VH = value;

                // Decorations are refreshed even when no table renderable exists and the value was
                // dropped.
                UpdateDecorations();
            }
        }

        [Editable(Editor =
                "QUADATO.Harness.AppCore.PropGrid.PropEditors.nLabCtrlNBModify",
            Name = "pgnTablePosition2",
            Description = "pgdTablePosition2",
            Category = "pgcAdvanced",
            UnitClass = UNIT_CLASS.COORDINATE,
            Options = EditableOptions.ModifyPoint)]
        [ForceRefresh]
        public ValueHolderList TableBottomPosition_VH
        {
            get
            {
                var table = GetRenderable() as R2DTable;
                return table?.TableBottomPosition_VH;
            }
            set
            {
                var table = GetRenderable() as R2DTable;
                if (table != null)
                    table.TableBottomPosition_VH = value;

                // As with the top position, a missing table silently ignores the value but still
                // refreshes decorations.
                UpdateDecorations();
            }
        }

        [Editable(Editor =
                "QUADATO.Harness.AppCore.PropGrid.PropEditors." + "TableEditorNB",
            Name = "pgnTable",
            Description = "pgdTable",
            Category = "pgcAdvanced")]
        [ForceRefresh]
        public TableConfiguration TableConfigurationUI
        {
            get
            {
                var table = GetRenderable() as R2DTable;
                return table?.TableConfigurationUI;
            }
            set
            {
                var table = GetRenderable() as R2DTable;
                if (table != null)
                    table.TableConfigurationUI = value;

                // The whole configuration object is handed to the renderable; callers that edit a
                // copy must assign it back through this setter for the change to apply.
                UpdateDecorations();
            }
        }

        [Editable(Editor =
                "QUADATO.Harness.AppCore.PropGrid.PropEditors.n1LabCtrlNBScale",
            Name = "pgnScale2",
            Description = "pgdScale2",
            Category = "pgcPosition",
            UnitClass = UNIT_CLASS.RATIO)]
        public override ValueHolder Scale_VH
        {
            get
            {
                // A freshly created or deserialized table with no stored scale reads as 1 instead
                // of 0, and the getter writes that 1 back into the field.
                if (_scale == 0)
                {
                    _scale = 1;
                }

                return new ValueHolder(_scale);
            }

            set
            {
                // The base setter runs first, and the field is then updated from the value's
                // numeric part so the getter returns the same number.
                base.Scale_VH = value;
                _scale = value.NumVal;
            }
        }

        public override ValueHolder Rotation_VH
        {
            get { return base.Rotation_VH; }
            set { base.Rotation_VH = value; }
        }

        public override ValueHolder Width_VH
        {
            get { return base.Width_VH; }
            set { base.Width_VH = value; }
        }

        public override LPattern LinePattern
        {
            get { return base.LinePattern; }
            set { base.LinePattern = value; }
        }

        public override FlexColor Color
        {
            get { return base.Color; }
            set { base.Color = value; }
        }

        public override void AfterAddToGraphicControl()
        {
            base.AfterAddToGraphicControl();

            // Compatibility migration that runs only when there is an organizer, the table has
            // columns and the project version is below 10.5.
            if (_organizer != null
                && TableColumns != null
                && _organizer.CompatibilityVersion < new Version(10, 5))
            {
                // Existing PartNumber columns are collected first so they can be removed before
                // LibName takes that name; this prevents two PartNumber columns.
                var pnValues = new List<TableColumnSetting>();
                foreach (TableColumnSetting tcs in TableColumns)
                {
                    if (tcs.Name == "PartNumber")
                    {
                        pnValues.Add(tcs);
                    }
                }

                // Iterates a ToList snapshot because TableColumns is modified inside the loop.
                // Only the first LibName column is renamed. If there is none, the PartNumber
                // columns stay, and UpdateMe still runs.
                foreach (TableColumnSetting tcs in TableColumns.ToList())
                {
                    if (tcs.Name == "LibName")
                    {
                        foreach (var columnSetting in pnValues)
                        {
                            TableColumns.Remove(columnSetting);
                        }

                        tcs.Name = "PartNumber";
                        break;
                    }
                }

                UpdateMe();
            }
        }

        [UvpProperty("Nailboard", "pgnFlex2DDrawing", "pgdFlex2DDrawing", "PropGrid")]
        public override Flex2DDrawing Drawing => base.Drawing;
        
        public override Box BoundingBox
        {
            get
            {
                IRenderable render = GetRenderable();
                // Box.Zero stands in for a missing renderable, so layout code gets an empty box
                // instead of a null.
                return render == null ? Box.Zero : render.BoundingBox;
            }
        }

        public OccNCommonTable()
        {
            // Tables are created as dependent on their parent and visible in the tree, in both the
            // empty and the named constructor.
            _independent = false;
            _treeNodeVisible = true;
        }

        public OccNCommonTable(Flex2DDrawing nailboard, string uidW, string nameW)
            : base(nailboard, uidW, nameW)
        {
            _independent = false;
            _treeNodeVisible = true;
        }

        protected override void AfterRename()
        {
            base.AfterRename();

            if (GetRenderable() is R2DTable table)
            {
                // The caption is set both on the renderable and inside its configuration, because
                // the configuration is read, changed and then assigned back through the property.
                table.Caption = Name;

                var tconfig = table.TableConfigurationUI;
                tconfig.Caption = Name;
                table.TableConfigurationUI = tconfig;
            }
        }

        public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker,
            RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker,
            out bool outContinue, out RelationAction outAction, out object outData)
        {
            // Both translation actions share the rotate-translation snapshot handler, which
            // receives only the data argument; the invokers and relation holder are not used on
            // this path.
            if (action == RelationAction.NailBoardAbsoluteTranslation ||
                action == RelationAction.RotateTranslation)
            {
                InternalSnaphotRotateTranslation(data, out outForcedInvoker, out outContinue, out outAction, out outData);
            }
            else
            {
                base.InternalSnaphotCreate(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data,
                    out outForcedInvoker, out outContinue, out outAction, out outData);
            }
        }


        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker,
            object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data,
            out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData,
            bool useSnapshot)
        {
            if (action == RelationAction.NailBoardAbsoluteTranslation
                || action == RelationAction.RotateTranslation)
            {
                // Mirrors InternalSnaphotCreate: the same two actions go to the rotate-translation
                // handler, with useSnapshot passed through.
                return SendSignalRotateTranslation(data, out outForcedInvoker,
                    out outContinue, out outAction, out outData, useSnapshot);
            }

            return base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data,
                out outForcedInvoker,
                out outContinue, out outAction, out outData, useSnapshot);
        }


        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            // By default only rotation and the two flips are disabled, so translation and scaling
            // stay available.
            return OccurrenceActionType.Rotate | OccurrenceActionType.FlipVertical | OccurrenceActionType.FlipHorizontal;
        }

        public override Point3 GetLinkLinePosition()
        {
            // With no drawing the result is Point3.Invalid. With no table, or no
            // DrawingMemberLayout master that is a graphical occurrence, the base position is
            // used.
            if (this.Drawing != null)
            {
                R2DTable r2DTable = this.GetRenderable() as R2DTable;
                IDrawingGraphicalOccurrence occurrence =
                    this.Drawing.GetMasterOccsFirst(this, RelationType.DrawingMemberLayout)
                    as IDrawingGraphicalOccurrence;
                if (r2DTable != null && occurrence != null)
                {
                    Point3 tableTopPosition = r2DTable.TableTopPosition;
                    Point3 tableBottomPosition = r2DTable.TableBottomPosition;
                    // For example, top (0,10) and bottom (20,0) give the corners (0,0) and (20,10)
                    // and the edge centres (0,5), (10,0), (20,5) and (10,10).
                    Point3 topBottomCorner = new Point3(tableTopPosition.X, tableBottomPosition.Y, 0.0f);
                    Point3 bottomTopCorner = new Point3(tableBottomPosition.X, tableTopPosition.Y, 0.0f);
                    List<Point3> edgeCenters = new List<Point3>()
                    {
                        Math2D.GetCenterPoint(tableTopPosition, topBottomCorner),
                        Math2D.GetCenterPoint(topBottomCorner, tableBottomPosition),
                        Math2D.GetCenterPoint(tableBottomPosition, bottomTopCorner),
                        Math2D.GetCenterPoint(bottomTopCorner, tableTopPosition)
                    };
                    // The four edge centres are ordered with a Point3Comparer built from the
                    // master's translation, and the first one after sorting becomes the link-line
                    // point.
                    edgeCenters.Sort(new Point3Comparer((Point3)occurrence.Translation));
                    return edgeCenters[0];
                }
                else
                    return base.GetLinkLinePosition();
            }
            else
                return Point3.Invalid;
        }

        public override float Width
        {
            get
            {
                var baseTransform = GetRenderable() as BaseTransform2DVHSyncRenderable;
                // Width comes from any BaseTransform2DVHSyncRenderable, not only an R2DTable, and
                // is 0 otherwise. The setter still goes to the base.
                return baseTransform?.Width ?? 0.0f;
            }
            set { base.Width = value; }
        }

        public override float Height
        {
            get
            {
                var table = GetRenderable() as R2DTable;
                if (table != null)
                {
                    Box boundingBox = table.BoundingBox;
                    // Height is measured from the table's bottom position up to the top of its
                    // bounding box. For example, a box max Y of 50 and a bottom Y of 10 give 40.
                    return boundingBox.max.Y - table.TableBottomPosition.Y;
                }

                return 0.0f;
            }
        }

        // Returning false keeps scaling enabled for tables.
        protected override bool DisabledScale => false;

        protected override void SetLayout()
        {
            // The table is refitted to its content before the base layout runs on it.
            FitTable();

            base.SetLayout();
        }

        public void ReorderColumns(List<Tuple<int, int>> reorderList)
        {
            var table = GetRenderable() as R2DTable;
            if (table != null)
            {
                table.ReorderColumns(reorderList, TableColumns);
            }
        }

        public override Box BoundingBoxForCDLayout
        {
            get
            {
                // Uses the first R2DTableBorder found among all nested children. If there is none,
                // it falls back to base.BoundingBox, which skips this class's renderable-based
                // override.
                IRenderable border = GetRenderable()?.ChildrenFlat().FirstOrDefault(child => child is R2DTable.R2DTableBorder);
                return border == null ? base.BoundingBox : border.BoundingBox;
            }
        }

        public virtual IComparer<string[]> GetComparer(int colIndex, SortedOrder sortOrder)
        {
            // Subclasses can override this to sort a column differently. By default, rows are
            // compared on colIndex in the given order.
            return new CompareRow(colIndex, sortOrder);
        }

        public bool UpdateScale()
        {
            OccNHarness harness = GetHarness();
            if (harness != null)
            {
                // The float cast makes the division fractional: ratios 1 and 2 give 0.5, even if
                // the ratios are integers. Without a harness the scale is left unchanged and false
                // is returned.
                var scale = (float)harness.HarnessScale.Ratio1 / harness.HarnessScale.Ratio2;
                Scale_VH = new ValueHolder(scale);
                return true;
            }

            return false;
        }

        public void FitTable()
        {
            if (GetRenderable() is R2DTable r2DTable)
            {
                r2DTable.FitTable();
            }
        }

        public float[] GetDefaultColWidths(string[,] content, object[,] contentData)
        {
            // A throwaway configuration holds only the content and data. CorrectColWidths fills in
            // its column widths, which are returned without touching the attached table.
            var tableConfiguration = new TableConfiguration
            {
                TContent = content,
                TContentData = contentData
            };
            tableConfiguration.CorrectColWidths();
            return tableConfiguration.ColWidths;
        }

        protected virtual Point3 GetLeftTopPoint(Point3 center, float xSize, float ySize)
        {
            return Point3.Invalid;
        }

        public virtual void RebindContent()
        {
            var table = GetRenderable() as R2DTable;
            // Pulls fresh cell text and cell data from the subclass. The data is null unless
            // GetTableContentData is overridden, and nothing happens without a table.
            table?.RefreshContent(GetTableContent(), GetTableContentData());
        }

        public virtual object[,] GetTableContentData()
        {
            return null;
        }

        // The service is resolved from the IoC container on every access; it is not cached.
        protected IReportColumnServiceForNailboard ReportColumnService =>
            Common.IoC.SimpleIoCContainer.GetInstance<IReportColumnServiceForNailboard>();

        public void SetScale(float scale)
        {
            Scale_VH = new ValueHolder(scale);
        }

        public string GetText()
        {
            if (GetRenderable() is R2DTable r2DTable)
            {
                TableConfiguration tableConfiguration = r2DTable.TableConfigurationUI;
                if (tableConfiguration != null)
                {
                    string allText = "";
                    string[,] tContent = tableConfiguration.TContent;
                    int upperBound1 = tContent.GetUpperBound(0);
                    int upperBound2 = tContent.GetUpperBound(1);
                    // Cells are joined row by row with no separator, using the array's own bounds.
                    // For example, the rows A,B and C,D give "ABCD".
                    for (int lowerBound1 = tContent.GetLowerBound(0); lowerBound1 <= upperBound1; ++lowerBound1)
                    {
                        for (int lowerBound2 = tContent.GetLowerBound(1); lowerBound2 <= upperBound2; ++lowerBound2)
                        {
                            string cellText = tContent[lowerBound1, lowerBound2];
                            allText += cellText;
                        }
                    }

                    return allText;
                }
            }

            // An empty string is returned when there is no table renderable or no configuration.
            return "";
        }
        public void SaveRelativePosition()
        {
            // Looks up five kinds of master. Because each later check overwrites the earlier one,
            // the priority is cable bundle, then bundle, then connectable, then fan-flat point,
            // then fan point, with the origin as the fallback.
            IFanPoint masterFanPoint = Drawing.GetMasterOccsFirstIs<IFanPoint>(this) as IFanPoint;
            IFanFlatPoint masterFanFlatPoint = Drawing.GetMasterOccsFirstIs<IFanFlatPoint>(this) as IFanFlatPoint;
            OccNSpecialComponentBase masterBundlePoint = Drawing.GetMasterOccsFirstIs<OccNSpecialComponentBase>(this) as OccNSpecialComponentBase;
            OccCSpecialComponentBase masterCableBundlePoint = Drawing.GetMasterOccsFirstIs<OccCSpecialComponentBase>(this) as OccCSpecialComponentBase;
            OccCConnectableObject masterConnPoint = Drawing.GetMasterOccsFirstIs<OccCConnectableObject>(this) as OccCConnectableObject;

            // if no relation, we will use center of base drawing as relative position
            Point3 poit2saveRelPosition = new Point3(Point3.Zero);
            if (masterFanPoint != null)
            {
                poit2saveRelPosition = masterFanPoint.Center;
            }

            if (masterFanFlatPoint != null)
            {
                poit2saveRelPosition = masterFanFlatPoint.Center;
            }

            if (masterConnPoint != null)
            {
                // A connectable master without a point yields Invalid. Unless a bundle master
                // overrides it, nothing is saved and the flag stays as it was.
                poit2saveRelPosition = masterConnPoint.Point?.Center ?? Point3.Invalid;
            }

            if (masterBundlePoint != null)
            {
                poit2saveRelPosition = masterBundlePoint.Center;
            }

            if (masterCableBundlePoint != null)
            {
                poit2saveRelPosition = masterCableBundlePoint.Center;
            }

            if (poit2saveRelPosition.IsValid())
            {
                // The offset is built from the anchor and the current translation, and the current
                // rotation is stored with it. The flag tells RestoreRelativePosition that there is
                // data to apply.
                _relativePos = new Vector3(poit2saveRelPosition, TranslationP3);
                _relativeRotation = RotationZ;
                IsRelativePosSet = true;
            }
        }

        public void RestoreRelativePosition()
        {
            // Only runs after a save or an UpdateRelativePosition. The anchor is chosen with the
            // same priority as SaveRelativePosition, so saving and restoring measure against the
            // same master.
            if (IsRelativePosSet)
            {
                IFanPoint masterFanPoint = Drawing.GetMasterOccsFirstIs<IFanPoint>(this) as IFanPoint;
                IFanFlatPoint masterFanFlatPoint = Drawing.GetMasterOccsFirstIs<IFanFlatPoint>(this) as IFanFlatPoint;
                OccNSpecialComponentBase masterBundlePoint = Drawing.GetMasterOccsFirstIs<OccNSpecialComponentBase>(this) as OccNSpecialComponentBase;
                OccCSpecialComponentBase masterCableBundlePoint = Drawing.GetMasterOccsFirstIs<OccCSpecialComponentBase>(this) as OccCSpecialComponentBase;
                OccCConnectableObject masterConnPoint = Drawing.GetMasterOccsFirstIs<OccCConnectableObject>(this) as OccCConnectableObject;

                // if no relation, we will use center of base drawing as relative position
                Point3 poit2saveRelPosition = Point3.Zero;
                if (masterFanPoint != null)
                {
                    poit2saveRelPosition = masterFanPoint.Center;
                }

                if (masterFanFlatPoint != null)
                {
                    poit2saveRelPosition = masterFanFlatPoint.Center;
                }

                if (masterConnPoint != null)
                {
                    poit2saveRelPosition = masterConnPoint.Point?.Center ?? Point3.Invalid;
                }

                if (masterBundlePoint != null)
                {
                    poit2saveRelPosition = masterBundlePoint.Center;
                }

                if (masterCableBundlePoint != null)
                {
                    poit2saveRelPosition = masterCableBundlePoint.Center;
                }

                if (!_relativePos.IsZero() && poit2saveRelPosition.IsValid())
                {
                    // The translation is rebuilt from the anchor, the stored offset and its
                    // unscaled length, and the saved rotation is reapplied.
                    TranslationP3 = Math3D.GetRelativePoint(poit2saveRelPosition, _relativePos, _relativePos.Length);
                    RotationZ = _relativeRotation;
                }

                // The flag is cleared even when nothing was applied, so each save is consumed by
                // at most one restore.
                IsRelativePosSet = false;
            }
        }

        public void RestoreRelativePosition(float newScale)
        {
            // This overload neither checks nor clears IsRelativePosSet. It anchors on the control
            // point's centre, but OccNControlPathTable and tables without a control point use the
            // origin.
            var controlPoint = GetControlPoint();
            Point3 poit2saveRelPosition = Point3.Zero;
            if (controlPoint != null && !(this is OccNControlPathTable))
            {
                poit2saveRelPosition = controlPoint.Center;
            }

            if (!_relativePos.IsZero())
            {
                // The stored offset length is multiplied by the new scale. For example, a length
                // of 10 at scale 0.5 places the table 5 units along the offset.
                TranslationP3 = Math3D.GetRelativePoint(poit2saveRelPosition, _relativePos, _relativePos.Length * newScale);
                RotationZ = _relativeRotation;
            }
        }

        public void UpdateRelativePosition(Vector3 relativePosition, float relativeRotation)
        {
            // Sets the offset and rotation directly and raises the flag, so the next parameterless
            // RestoreRelativePosition applies them.
            IsRelativePosSet = true;
            _relativePos = relativePosition;
            _relativeRotation = relativeRotation;
        }

        public float RelativeRotation => _relativeRotation;

        public Vector3 RelativePosition => _relativePos;

        private bool _relativePosSet;

        public bool IsRelativePosSet
        {
            get { return _relativePosSet; }
            private set { _relativePosSet = value; }
        }

        public const float
            DEFAULT_CELL_WIDTH =
                0.02f;

        public const float
            DEFAULT_CELL_HEIGHT =
                0.008f;

        public const float
            DEFAULT_POINT_SPACE =
                0.0254f; //1 heading inch (in set units)

        public void UpdateAfterGraphicAttached(BaseGraphOcc parent)
        {
            //do nothing.
        }

        public void VisibilityChanged(BaseOccurrence parent, bool oldValue, bool newValue)
        {
            // The table's visibility follows the parent's new value; the old value is not used.
            this.Visible = newValue;
        }

        public void VisibilityByUserChanged(BaseOccurrence parent, bool oldValue, bool newValue)
        {
            // User-controlled visibility also follows the parent's new value.
            this.VisibleByUser = newValue;
        }
    }
}
