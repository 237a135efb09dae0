/*
 * Models a shrink-tube overlap drawn around a connector or special component in a cable drawing.
 * It keeps persisted offsets, overlap lengths, line width and a modified flag, and from them
 * derives the box that an R2DShrinkTubingOverlap renderable is sized to. AdjustToWrapAroundMaster
 * chooses among three box calculations: a special component with a hidden symbol, a connector or
 * end-like component, or a middle splice. It then pads the box and pushes it to the renderable.
 * Property setters copy their values into the renderable when one exists, so edits show at once.
 * Translation signals are acted on only when they do not start at a nailboard occurrence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Lists;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.BaseDrawing;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    /// <summary>
    /// Occurrence for the overlap region of a shrink tube. It has no stored position of its own:
    /// its box is recomputed from the connector or special component that CableDrawingUtilities
    /// resolves for it.
    /// </summary>
    [ApiClass(ApiName = "OccCdShrinkTubingOverlap", DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "LineW_VH" })]
    [SerializedClass("occcshrinktubeoverlap")]
    public class OccCShrinkTubeOverlap : OccCGraphDerrivedBase, IUVPShrinkOverlap
    {
        // Bit in _flags that records whether the user reshaped the renderable; BeforeSerialize
        // writes it so the state is persisted.
        protected const byte MODIFIED_FLAG = 1;

        // Backs both ComponentOverlapped and ComponentOverlappedReadOnly; CopyProperties
        // overwrites it from an OccShrinkTubingEC source.
        [Serialized("olC")]
        protected bool _componentOverlapped = true;

        [Serialized("showInner")]
        protected bool _showInner;

        // Inner offset length; defaults to -0.1 * 0.001 = -0.0001, so AdjustForInnerLine grows
        // nothing until it is made positive.
        [Serialized("innerOff")]
        protected ValueHolder _innerOffset;

        // Outer offset length passed to the renderable; defaults to 0.3 * 0.001 = 0.0003.
        [Serialized("outerOff")]
        protected ValueHolder _outerOffset;

        [Serialized("lencorr")]
        protected ValueHolder _lengthCorrection;

        // Total length, kept as outer plus inner overlap by the overlap setters whenever this
        // field is not null. Initialize does not create it, so it stays null until Length_VH is
        // assigned or the field is deserialized.
        [Serialized("lngvh")]
        protected ValueHolder _length;

        // Outer overlap length; a positive value extends the box past the symbol position, by at
        // most 0.02 (see GetExtendDistanceForOuterOverlap).
        [Serialized("ol1")]
        protected ValueHolder _overlapLengthOuter;

        // Inner overlap length; a positive value pulls the box edge over the symbol toward its
        // interior.
        [Serialized("ol2")]
        protected ValueHolder _overlapLengthInner;

        [Serialized("lwidth")]
        protected ValueHolder _lineWidth;

        // Bit field; only MODIFIED_FLAG is used here.
        [Serialized("flags")]
        protected byte _flags;

        public OccCShrinkTubeOverlap()
        {
            // Both constructors share Initialize so defaults are the same whether the object is
            // deserialized or created for a drawing.
            Initialize();
        }


        public OccCShrinkTubeOverlap(FlexCableDrawing cableDrawing) : base(cableDrawing)
        {
            Initialize();
        }


        // Sets defaults that serialized values may later overwrite. Translate and Delete are
        // disabled here, and DisabledActions adds Delete, Scale, Rotate and Flip on top of the
        // base set.
        private void Initialize()
        {
            _type = OCC_TYPE.cSHRINKTUBING_OVERLAP;
            _flags = 0;

            _showInner = true;
            _disabledActions |= OccurrenceActionType.Translate | OccurrenceActionType.Delete;

            // A Property built from the LENGTH definition serves as a template, so every length
            // ValueHolder cloned from it carries the length property's setup and string value.
            var property = new Core.Props.Property(PropDefArray.Instance[FLEX_PROPERTY.LENGTH]);
            property.SetUpStrVal();

            _innerOffset = property.ValueHolder.Clone();
            _outerOffset = property.ValueHolder.Clone();

            _innerOffset.NumVal = -0.1f * 0.001f;
            _outerOffset.NumVal = 0.3f * 0.001f;

            // Cloning from _innerOffset before zeroing gives the overlap lengths the same unit
            // setup as the offsets; the inner overlap is then cloned from this zeroed value.
            _overlapLengthOuter = _innerOffset.Clone();
            _overlapLengthOuter.NumVal = 0;

            _overlapLengthInner = _overlapLengthOuter.Clone();

            // Line width default is 1 * 0.0005 * 5 = 0.0025 in the settings' default length unit.
            _lineWidth = new ValueHolder(1 * 0.0005f * 5, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));

            Color = FlexColor.Black;
        }


        // Moves only the renderable; the occurrence's own stored fields are not changed.
        public void TranslateBy(Vector2 by)
        {
            ((GetRenderable() as R2DShrinkTubingOverlap))?.TranslateBy(by.ToVector3());
        }

        // Recomputes the box the tube should wrap and resizes the renderable to it. A component
        // with a hidden symbol uses the padded component box. A connector, or a component behaving
        // like an end connector, uses the one-sided overlap calculation. Everything else is
        // treated as a splice in the middle of a cable.
        public void AdjustToWrapAroundMaster()
        {
            Box boundingBoxMaster;

            if (HasSpecialComponent && !SpecialComponent.ShowSymbol)
            {
                boundingBoxMaster = CalculateBoundingBoxForSpliceDrawing();
            }
            else if (HasConnector || (HasSpecialComponent && SpecialComponent.IsLikeEndConnector))
            {
                boundingBoxMaster = CalculateBoundingBoxForEndMaster();
            }
            else
            {
                boundingBoxMaster = CalculateBoundingBoxForMiddleSplice();
            }

            // An invalid box leaves the renderable untouched and skips UpdateContent, so no
            // zero-size or undefined outline is drawn.
            if (!boundingBoxMaster.IsValid())
            {
                return;
            }

            // The inner-line margin is added last, after all overlap and padding steps, so it
            // surrounds the final box.
            boundingBoxMaster = AdjustForInnerLine(boundingBoxMaster);
            if (GetRenderable() is R2DShrinkTubingOverlap renderable)
            {
                renderable.SetSizeAndPosition(boundingBoxMaster);
            }

            UpdateContent(false);
        }

        // Builds the box for a tube at the end of a cable. Horizontally the box runs from the
        // point where the inner overlap reaches into the symbol to the point where the outer
        // overlap reaches out past the symbol position, along the side given by ExtendsTo.
        // Vertically it spans the symbol's outline at that inner point when an intersection is
        // found. Callers reach it only when a connector or special component exists.
        protected Box CalculateBoundingBoxForEndMaster()
        {
            var boundingBox = HasConnector ?
                Connector.Symbol.BoundingBox : SpecialComponent.BoundingBox;

            // A connector without a valid symbol box falls back to its point's box, padded 0.0005
            // on every side; the overlap lengths are not used in that case.
            if (!boundingBox.IsValid() && HasConnector)
            {
                boundingBox = Connector.Point.BoundingBox;
                boundingBox = CreateHorizontalOffset(boundingBox);
                boundingBox = CreateVerticalOffset(boundingBox);
                return boundingBox;
            }

            // For a special component, the backup chain is the padded component box, then the
            // first pin's box, then Box.Zero.
            if (!boundingBox.IsValid())
            {
                boundingBox = CalculateSpecialComponentBackupBox();
            }

            var extendsTo = HasConnector ? Connector.Symbol.ExtendsTo : SpecialComponent.ExtendsTo;
            IRenderable renderableSymbol = HasConnector ? Connector?.Symbol?.GetRenderable() : SpecialComponent?.GetSymbolRenderable();
            var boxSymbol = boundingBox;
            var symbolPosition = (Point3) (HasConnector ? Connector.Point.Translation : SpecialComponent.Translation);

            // With neither overlap positive there is nothing to extend, so the whole symbol box is
            // padded uniformly.
            if (OverlapLengthInner.NumVal <= 0 && OverlapLengthOuter.NumVal <= 0)
            {
                boxSymbol = CreateHorizontalOffset(boxSymbol);
                boxSymbol = CreateVerticalOffset(boxSymbol);
                return boxSymbol;
            }

            // Clamp range for the inner overlap: the far edge of the symbol box plus 0.02. Example
            // for ExtendsTo Left with box.min.x = 0.05 and position x = 0.1: the range is 0.03 to
            // 0.12.
            var innerLeftMost = extendsTo == DirectionEnum.Left ? boundingBox.min.x - 0.02f : symbolPosition.x - 0.02f;
            var innerRightMost = extendsTo == DirectionEnum.Left ? symbolPosition.x + 0.02f : boundingBox.max.x + 0.02f;
            if (OverlapLengthInner.NumVal > 0)
            {
                // Point where the inner overlap ends, measured from the symbol position and
                // clamped to the range. Example: position x 0.1, inner overlap 0.1, Left gives
                // max(0.0, 0.03) = 0.03.
                var x_val =
                    extendsTo == DirectionEnum.Left
                        ? Math.Max(symbolPosition.x - (float) OverlapLengthInner.NumVal, innerLeftMost)
                        : Math.Min(symbolPosition.x + (float) OverlapLengthInner.NumVal, innerRightMost);
                // Cuts the symbol's drawn geometry with a vertical line at x_val. This lets the
                // tube height follow the symbol outline at that depth instead of the full symbol
                // height.
                var finder = new RenderableLineIntersectionFinder(renderableSymbol);
                var intersectionObj = finder.IntersectionWithVerticalLine(x_val);
                // Two or more hits give a top and a bottom edge. The box then spans from the
                // symbol position to the bottom-most hit and takes the heights of the outermost
                // hits.
                if (intersectionObj.Count >= 2)
                {
                    if (extendsTo == DirectionEnum.Left)
                    {
                        boxSymbol.max = new Point3(symbolPosition.x, intersectionObj.TopMostGlobal.y, 0);
                        boxSymbol.min =
                            new Point3(intersectionObj.BottomMostGlobal.ToPoint3());
                        // Pads the side that lies on the symbol position. When the outer overlap
                        // is positive, that edge is overwritten further down.
                        boxSymbol = CreateHorizontalOffsetAtMax(boxSymbol);
                    }
                    else
                    {
                        boxSymbol.max = new Point3(intersectionObj.TopMostGlobal.ToPoint3());
                        boxSymbol.min = new Point3(symbolPosition.x, intersectionObj.BottomMostGlobal.y, 0);
                        boxSymbol = CreateHorizontalOffsetAtMin(boxSymbol);
                    }
                }
                else if (extendsTo == DirectionEnum.Left)
                {
                    boxSymbol.min = new Point3(x_val, boxSymbol.min.y, 0);
                    boxSymbol = CreateHorizontalOffsetAtMax(boxSymbol);
                }
                else
                {
                    boxSymbol.max = new Point3(x_val, boxSymbol.max.y, 0);
                    boxSymbol = CreateHorizontalOffsetAtMin(boxSymbol);
                }
            }
            else
            {
                // Zero inner overlap: the tube starts exactly at the symbol position on the symbol
                // side.
                if (extendsTo == DirectionEnum.Left)
                {
                    boxSymbol.min = new Point3(symbolPosition.x, boxSymbol.min.y, 0);
                }
                else
                {
                    boxSymbol.max = new Point3(symbolPosition.x, boxSymbol.max.y, 0);
                }
            }

            // The outer side reaches from the symbol position outward by the capped outer overlap.
            // Example: Left, position x 0.1, outer overlap 0.005 gives max.x = 0.105.
            if (OverlapLengthOuter.NumVal > 0)
            {
                var extend_d = GetExtendDistanceForOuterOverlap();
                if (extendsTo == DirectionEnum.Left)
                {
                    boxSymbol.max = new Point3((symbolPosition + extend_d * Vector3.UnitX).x, boxSymbol.max.y, 0);
                }
                else
                {
                    boxSymbol.min = new Point3((symbolPosition + extend_d * Vector3.NegativeUnitX).x, boxSymbol.min.y, 0);
                }
            }
            else
            {
                // No outer overlap: the outer edge stays at its current value plus the standard
                // 0.0005 padding.
                if (extendsTo == DirectionEnum.Left)
                {
                    boxSymbol = CreateHorizontalOffsetAtMax(boxSymbol);
                }
                else
                {
                    boxSymbol = CreateHorizontalOffsetAtMin(boxSymbol);
                }
            }

            // Vertical padding is applied once at the end, on every path through this method that
            // does not return early.
            boxSymbol = CreateVerticalOffset(boxSymbol);

            return boxSymbol;
        }

        // Builds the box for a splice in the middle of a cable. A positive outer overlap widens
        // the symbol box on both sides by the capped distance and adds no vertical padding.
        // Otherwise the component box is used with vertical padding only.
        protected Box CalculateBoundingBoxForMiddleSplice()
        {
            var boundingBox = Box.Invalid;

            if (OverlapLengthOuter.NumVal > 0)
            {
                // Uses SymbolBoundingBox here, while the path with no outer overlap below uses the
                // component's BoundingBox.
                boundingBox = SpecialComponent?.SymbolBoundingBox ?? Box.Invalid;
                if (!boundingBox.IsValid())
                {
                    boundingBox = CalculateSpecialComponentBackupBox();
                }

                if (!boundingBox.IsValid())
                {
                    return boundingBox;
                }

                var extend_d = GetExtendDistanceForOuterOverlap();
                // Example: outer overlap 0.03 is capped at 0.02, so min.x moves 0.02 left and
                // max.x moves 0.02 right.
                boundingBox.min = boundingBox.min + extend_d * Vector3.NegativeUnitX;
                boundingBox.max = boundingBox.max + extend_d * Vector3.UnitX;
                return boundingBox;
            }

            boundingBox = SpecialComponent.BoundingBox;
            boundingBox = CreateVerticalOffset(boundingBox);

            return boundingBox;
        }

        // Fallback box for a special component: the padded component box, else the box of the
        // first pin from GetPins(true), else Box.Zero when the component has no pins. It stays
        // invalid when there is no special component.
        private Box CalculateSpecialComponentBackupBox()
        {
            var boundingBox = CalculateBoundingBoxForSpliceDrawing();
            if (!boundingBox.IsValid())
            {
                var specialComponent = SpecialComponent;
                if (specialComponent != null)
                {
                    var pin = specialComponent.GetPins(true).FirstOrDefault();
                    boundingBox = pin?.BoundingBox ?? Box.Zero;
                }
            }

            return boundingBox;
        }

        // Special component box padded 0.0005 on all four sides. An invalid box is returned
        // unchanged so callers can detect it.
        protected Box CalculateBoundingBoxForSpliceDrawing()
        {
            var boundingBox = SpecialComponent?.BoundingBox ?? Box.Invalid;
            if (!boundingBox.IsValid())
            {
                return boundingBox;
            }

            boundingBox = CreateHorizontalOffset(boundingBox);
            boundingBox = CreateVerticalOffset(boundingBox);
            return boundingBox;
        }

        // Caps the outer extension at 0.02. Example: 0.005 gives 0.005, while 0.05 gives 0.02.
        protected float GetExtendDistanceForOuterOverlap()
        {
            return OverlapLengthOuter.NumVal < 0.02f ? (float) OverlapLengthOuter.NumVal : 0.02f;
        }

        // The padding helpers each add 0.5 * 0.001 = 0.0005 to one or more box edges and return
        // the modified copy.
        protected Box CreateHorizontalOffsetAtMin(Box box)
        {
            box.min = box.min + 0.5f * 0.001f * Vector3.NegativeUnitX;
            return box;
        }

        protected Box CreateHorizontalOffsetAtMax(Box box)
        {
            box.max = box.max + 0.5f * 0.001f * Vector3.UnitX;
            return box;
        }

        protected Box CreateVerticalOffset(Box box)
        {
            box.min = box.min + 0.5f * 0.001f * Vector3.NegativeUnitY;
            box.max = box.max + 0.5f * 0.001f * Vector3.UnitY;
            return box;
        }

        protected Box CreateHorizontalOffset(Box box)
        {
            box.min = box.min + 0.5f * 0.001f * Vector3.NegativeUnitX;
            box.max = box.max + 0.5f * 0.001f * Vector3.UnitX;
            return box;
        }

        // Grows the box by InnerOffset on every side, but only when the inner line is shown and
        // the offset is positive. Example: offset 0.001 grows width and height by 0.002 each. The
        // default of -0.0001 leaves the box unchanged.
        protected Box AdjustForInnerLine(Box box)
        {
            if (ShowInner && InnerOffset.NumVal > 0)
            {
                var innerOffset = (float) InnerOffset.NumVal;
                var offset = innerOffset * Vector3.UnitX + innerOffset * Vector3.UnitY;
                box.max = box.max + offset;
                offset = -1f * offset;
                box.min = box.min + offset;
            }

            return box;
        }

        // Raw box of the parent: the connector symbol's box, then the connector point's box, then
        // the special component's box. When there is no parent it is Box.Invalid, and
        // CreateRenderable then builds a placeholder.
        protected Box GetParentBoundingBox()
        {
            if (HasConnector)
            {
                var connector = Connector;
                var symbol = Connector.Symbol;
                var boundingBox = symbol?.BoundingBox ?? Box.Invalid;
                if (!boundingBox.IsValid())
                {
                    boundingBox = connector.Point.BoundingBox;
                }

                return boundingBox;
            }

            if (HasSpecialComponent)
            {
                return SpecialComponent?.BoundingBox ?? Box.Invalid;
            }

            return Box.Invalid;
        }

        protected Box AdjustParentBoundingBox(Box box)
        {
            var boundingBox = box;

            // d is the inner offset plus the standard 0.0005 padding; the box is enlarged only
            // when d is positive.
            var d = (float) (InnerOffset.NumVal + 0.5f * 0.001f);
            if (d > 0)
            {
                // 0.7853982 is 45 degrees in radians. Dividing by its cosine scales a
                // 45-degree-rotated unit vector so that each of its x and y components has
                // magnitude d. Example: d = 0.0004 gives extendD ≈ 0.000566, and each corner moves
                // about 0.0004 per axis.
                var extendD = d / MathUtils.Cos(0.7853982f);
                boundingBox.min = boundingBox.min + (extendD * Vector2.NegativeUnitX.GetRotated(0.7853982f)).ToPoint3();
                boundingBox.max = boundingBox.max + (extendD * Vector2.UnitX.GetRotated(0.7853982f)).ToPoint3();
            }

            return boundingBox;
        }

        // Reads the renderable's flag for whether the user modified it. With no renderable it is
        // false.
        public bool ModifiedByUser
        {
            get
            {
                if (GetRenderable() is R2DShrinkTubingOverlap renderable)
                {
                    var modified = renderable.ModifiedByUser;
                    Utils.SetFlag(_flags, MODIFIED_FLAG, modified);
                    return modified;
                }

                return false;
            }
        }


        // Adds Scale, Rotate, Flip and Delete to whatever the base class disables, so these
        // actions are blocked whatever the base allows.
        public override OccurrenceActionType DisabledActions =>
            base.DisabledActions | OccurrenceActionType.Delete | OccurrenceActionType.Scale |
            OccurrenceActionType.Rotate | OccurrenceActionType.Flip;


        // Falls back to a new ShrinkTubing when no lib entity of that type is attached, so
        // ShrinkDiameter and BeforeShrink always have an object to read from.
        private QUADATO.Harness.Core.LibEntities.ShrinkTubing GetLibEntityShrinkTube()
        {
            return GetLibEntity() as QUADATO.Harness.Core.LibEntities.ShrinkTubing ?? new QUADATO.Harness.Core.LibEntities.ShrinkTubing();
        }

        // Each access calls CableDrawingUtilities again, so the answer follows the current drawing
        // relations rather than a cached value.
        public bool HasConnector => Connector != null;
        public bool HasSpecialComponent => SpecialComponent != null;

        public OccCConnectableObject Connector => CableDrawingUtilities.ShrinkOverlapGetConnector(this);

        public OccCSpecialComponentBase SpecialComponent => CableDrawingUtilities.ShrinkOverlapGetSpecialComponent(this);

        // Picks the edge midpoint of the renderable outline that Point3Comparer ranks first
        // against the parent's own link-line position. The last point pairs with the first to
        // close the outline, so a four-corner outline yields four midpoints. Without a renderable
        // the result is Point3.Invalid.
        public override Point3 GetLinkLinePosition()
        {
            if (GetRenderable() is R2DShrinkTubingOverlap renderable)
            {
                // Stays Invalid when neither a connector nor a special component is found, and is
                // then passed to the comparer as is.
                var point = Point3.Invalid;
                if (HasConnector)
                {
                    point = Connector.GetLinkLinePosition();
                }
                else if (HasSpecialComponent)
                {
                    point = SpecialComponent.GetLinkLinePosition();
                }

                var list = renderable.PointsGlobal;
                var allMiddlePoints = new Point3List();
                var cnt = list.Count - 1;
                for (int i = 0; i <= cnt; i++)
                {
                    if (i < cnt)
                    {
                        allMiddlePoints.Add(list[i].GetCenterPoint(list[i + 1]));
                    }
                    else
                    {
                        allMiddlePoints.Add(list[i].GetCenterPoint(list[0]));
                    }
                }

                allMiddlePoints.Sort(new Point3Comparer(point));
                return allMiddlePoints[0];
            }

            return Point3.Invalid;
        }

        // Stores the current modified state in MODIFIED_FLAG just before the serialized fields are
        // written.
        public override void BeforeSerialize()
        {
            var modified = ModifiedByUser;
            _flags = (byte) Utils.SetFlag(_flags, MODIFIED_FLAG, modified);
        }

        // Copies the cable-drawing shrink-overlap settings through the property setters, so an
        // existing renderable is updated immediately. When the configuration has no such section,
        // only the base settings apply.
        protected override void ApplyDisplayConfiguration(DisplayConfiguration displayConfiguration)
        {
            base.ApplyDisplayConfiguration(displayConfiguration);
            var shrinkTubeOverlap = displayConfiguration.AsCableDrawingDisplayConfiguration?.ShrinkTubeOverlap;
            if (shrinkTubeOverlap != null)
            {
                ShowInner = shrinkTubeOverlap.ShowInner;
                InnerOffset = shrinkTubeOverlap.InnerOffset;
                OuterOffset = shrinkTubeOverlap.OuterOffset;
                Color = shrinkTubeOverlap.Color;
                LineWidth_VH = shrinkTubeOverlap.LineWidth_VH;
            }
        }

        // Takes the overlap lengths and the overlapped flag from an OccShrinkTubingEC source. The
        // values are written to the fields directly, so the setters' non-negative check and
        // _length update do not run here.
        public override void CopyProperties(BaseOccurrence sourceOccurrence)
        {
            base.CopyProperties(sourceOccurrence);

            if (sourceOccurrence is OccShrinkTubingEC shrinkTubing)
            {
                _overlapLengthOuter = shrinkTubing.OverlapLengthOuter.Clone();
                _overlapLengthInner = shrinkTubing.OverlapLengthInner.Clone();
                _componentOverlapped = shrinkTubing.ComponentOverlapped;
            }
        }

        // Creates the overlap renderable from the parent box with the current offsets, and with
        // its inner line initially shown. It then registers, attaches and layers it. With no valid
        // parent box, an R2DRootSymbol is returned instead.
        public override IRenderable CreateRenderable(IRenderable parent, ZOrderManager zorderMan)
        {
            var box = GetParentBoundingBox();
            if (box.IsValid())
            {
                AdjustParentBoundingBox(box);
                var renderable = new R2DShrinkTubingOverlap(box, 0)
                {
                    OuterOffset = (float) OuterOffset.NumVal,
                    InnerOffset = (float) InnerOffset.NumVal,
                    ShowInner = true
                };
                renderable.Register();
                AddRenderable(renderable, parent);
                AttachGraphics(null);
                AssignLayer(zorderMan);
                return renderable;
            }

            return new R2DRootSymbol(true);
        }

        protected override bool AddToDynamicCommands(object origInvoker)
        {
            // Changes triggered by an OccNBOMAnnotation are not recorded as dynamic commands for
            // this occurrence.
            return !(origInvoker is OccNBOMAnnotation);
        }

        // Prepares for a relation update. Only a translation that does not come from a nailboard
        // saves the current transform and lets propagation continue. Every other case stops it.
        public override void InternalSnaphotCreate(
            object origInvoker,
            object forcedInvoker,
            object prevInvoker,
            RelationAction action,
            RelationHolder2 relHolder,
            object data,
            out object outForcedInvoker,
            out bool outContinue,
            out RelationAction outAction,
            out object outData)
        {
            outData = data;
            outAction = action;
            outForcedInvoker = null;
            outContinue = false;

            if (action == RelationAction.Translation)
            {
                if (origInvoker is OccBaseNailboard)
                {
                    outContinue = false;
                }
                else
                {
                    _internalCustomStorage = new TransformSnapshot(
                        (Point3) Translation,
                        (Point3) Rotation,
                        (Point3) Scale,
                        Transform.Matrix);
                    outContinue = true;
                }
            }
        }

        // Forwards translations to the shared cable-drawing handler, except those started by a
        // nailboard, which stop propagation. Other actions return an empty list and leave
        // propagation enabled.
        public override List<DynamicCommandItem> SendSignal(
            object origInvoker,
            object forcedInvoker,
            object prevInvoker,
            RelationAction action,
            RelationHolder2 relHolder,
            object data,
            out object outForcedInvoker,
            out bool outContinue,
            out RelationAction outAction,
            out object outData,
            bool useSnapshot)
        {
            var items = new List<DynamicCommandItem>();
            outData = data;
            outAction = action;
            outForcedInvoker = null;
            outContinue = true;

            if (action == RelationAction.Translation)
            {
                if (origInvoker is OccBaseNailboard)
                {
                    outContinue = false;
                    return items;
                }

                return SendSignalTranslationHandlerCableDrawing(
                    origInvoker,
                    forcedInvoker,
                    prevInvoker,
                    action,
                    relHolder,
                    data,
                    out outForcedInvoker,
                    out outContinue,
                    out outAction,
                    out outData, useSnapshot);
            }

            return items;
        }

        // Sorts grip points by falling squared distance from (-50, -50), so the point farthest
        // from that corner comes first. Example: (1,1) at 5202 is placed before (0,0) at 5000.
        // Without grip points, the base position is used.
        public override Point3 GetHookUpDefaultPosition()
        {
            if (GetRenderable() is R2DShrinkTubingOverlap renderable)
            {
                var points = renderable.GetGripPoints();
                if (points.Count > 0)
                {
                    var leftBottom = new Point2(-50, -50);
                    points.Sort((point1, point2) =>
                    {
                        return leftBottom.GetPointPointDistanceSquared(point1) >
                               leftBottom.GetPointPointDistanceSquared(point2)
                            ? -1
                            : 1;
                    });
                    return (Point3) points[0];
                }
            }

            return base.GetHookUpDefaultPosition();
        }

        // Property-grid visibility: the read-only overlapped flag is shown and its editable twin
        // hidden. Per-unit weight and cost are shown, and per-item weight and cost hidden. All
        // other names go to the base class.
        public override bool ShowProperty(string name)
        {
            if ("ComponentOverlappedReadOnly" == name)
            {
                return true;
            }

            if ("ComponentOverlapped" == name)
            {
                return false;
            }

            if ("WeightPerItem" == name)
            {
                return false;
            }

            if ("WeightPerUnit" == name)
            {
                return true;
            }

            if ("CostPerItem" == name)
            {
                return false;
            }

            if ("CostPerUnit" == name)
            {
                return true;
            }

            return base.ShowProperty(name);
        }

        [ApiProperty(
            ApiName = "LineThickness",
            PropertyType = "LengthProperty",
            DataRequest = ApiDataReaderRequest.Read,
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/LineThickness/*")]
        [Editable(
            Name = "pgnLineWidth",
            Description = "pgdLineWidth",
            Category = "pgcAppearance",
            UnitClass = UNIT_CLASS.LENGTH)]
        public virtual ValueHolder LineWidth_VH
        {
            // Returns and stores clones, so callers cannot change the stored width through a
            // shared ValueHolder. The setter also pushes the numeric width to the renderable.
            get => _lineWidth.Clone();
            set
            {
                _lineWidth = value.Clone();
                if (GetRenderable() is R2DShrinkTubingOverlap renderable)
                {
                    renderable.LineWidth = (float) _lineWidth.NumVal;
                }
            }
        }

        [ApiProperty(
            ApiName = "Color",
            PropertyType = "ColorProperty",
            DataRequest = ApiDataReaderRequest.Read,
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/Color/*")]
        [Editable(
            Name = "pgnColor",
            Description = "pgdColor",
            Category = "pgcAppearance")]
        public override FlexColor Color
        {
            get => base.Color;
            set
            {
                base.Color = value;
                if (GetRenderable() is R2DShrinkTubingOverlap renderable)
                {
                    renderable.Color = value;
                }
            }
        }

        [ApiProperty(
            ApiName = "OuterOverlapLength",
            IsReadOnly = true,
            PropertyType = "LengthProperty",
            DataRequest = ApiDataReaderRequest.Read,
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/OuterOverlap/*")]
        [Editable(
            Name = "pgnOverlapLengthOuter",
            ReadOnly = true,
            Description = "pgdOverlapLengthOuter",
            Category = "pgcGeneral",
            UnitClass = UNIT_CLASS.LENGTH)]
        [ForceRefresh]
        public ValueHolder OverlapLengthOuter
        {
            // Returns the stored instance itself, and the setter stores the passed instance
            // without cloning.
            get => _overlapLengthOuter;
            set
            {
                // Negative lengths are ignored silently, and the previous value stays.
                if (value.NumVal < 0)
                {
                    return;
                }

                _overlapLengthOuter = value;

                // Keeps the total length equal to the sum of the two overlaps. This update is
                // skipped while _length is null.
                if (_length != null)
                {
                    _length.NumVal = _overlapLengthOuter.NumVal + _overlapLengthInner.NumVal;
                }
            }
        }

        [ApiProperty(
            ApiName = "InnerOverlapLength",
            IsReadOnly = true,
            PropertyType = "LengthProperty",
            DataRequest = ApiDataReaderRequest.Read,
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/InnerOverlap/*")]
        [Editable(
            Name = "pgnOverlapLengthInner",
            ReadOnly = true,
            Description = "pgdOverlapLengthInner",
            Category = "pgcGeneral",
            UnitClass = UNIT_CLASS.LENGTH)]
        [ForceRefresh]
        public ValueHolder OverlapLengthInner
        {
            // When no value was stored, it starts as half of Length_VH. A Length_VH that was never
            // set yields ValueHolder.Invalid here.
            get
            {
                if (_overlapLengthInner == null)
                {
                    _overlapLengthInner = Length_VH.Clone();
                    _overlapLengthInner.NumVal = Length_VH.NumVal / 2;
                }

                return _overlapLengthInner;
            }
            set
            {
                if (value.NumVal < 0)
                {
                    return;
                }

                _overlapLengthInner = value;

                if (_length != null)
                {
                    _length.NumVal = _overlapLengthOuter.NumVal + _overlapLengthInner.NumVal;
                }
            }
        }

        [ApiProperty(
            ApiName = "TotalOverlapLength",
            IsReadOnly = true,
            PropertyType = "LengthProperty",
            DataRequest = ApiDataReaderRequest.Read,
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/TotalOverlapLength/*")]
        [Editable(
            Name = "pgnOverlapLengthTotal",
            ReadOnly = true,
            Description = "pgdOverlapLengthTotal",
            Category = "pgcGeneral",
            UnitClass = UNIT_CLASS.LENGTH)]
        [ForceRefresh]
        public ValueHolder OverlapLengthTotal
        {
            get
            {
                // Returns a new holder: a clone of the outer length with its string value cleared,
                // plus the inner length. Example: 0.01 + 0.015 gives 0.025. The stored overlaps
                // are not changed.
                var result = OverlapLengthOuter.Clone();
                result.StrVal = "";
                result.NumVal += OverlapLengthInner.NumVal;
                return result;
            }
        }

        [Editable(
            Name = "pgnComponentOverlapped",
            ReadOnly = true,
            Description = "pgdComponentOverlapped",
            Category = "pgcGeneral")]
        [ForceRefresh]
        public bool ComponentOverlappedReadOnly => _componentOverlapped;


        [ApiProperty(
            ApiName = "OverlappingComponent",
            IsReadOnly = true,
            PropertyType = "BooleanProperty",
            DataRequest = ApiDataReaderRequest.Read,
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/OverlappingComponent/*")]
        [Editable(
            Name = "pgnComponentOverlapped",
            Description = "pgdComponentOverlapped",
            Category = "pgcGeneral")]
        [ForceRefresh]
        public bool ComponentOverlapped
        {
            get => _componentOverlapped;
            set => _componentOverlapped = value;
        }

        [ApiProperty(
            ApiName = "ShowInnerLine",
            PropertyType = "BooleanProperty",
            DataRequest = ApiDataReaderRequest.Read,
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/ShowInnerLine/*")]
        [Editable(
            Name = "pgnShowInner",
            Description = "pgdShowInner",
            Category = "pgcAppearance")]
        public bool ShowInner
        {
            get => _showInner;
            // Stores the flag and forwards it to the renderable. AdjustForInnerLine also reads it,
            // so it changes the next computed box.
            set
            {
                _showInner = value;
                if (GetRenderable() is R2DShrinkTubingOverlap renderable)
                {
                    renderable.ShowInner = value;
                }
            }
        }

        [ApiProperty(
            ApiName = "OuterOffset",
            PropertyType = "LengthProperty",
            DataRequest = ApiDataReaderRequest.Read,
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/OuterOffset/*")]
        [Editable(
            Name = "pgnOuterOffset",
            Description = "pgdOuterOffset",
            Category = "pgcAppearance",
            UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder OuterOffset
        {
            // Clones on the way in and out. The setter forwards the numeric offset to the
            // renderable.
            get => _outerOffset.Clone();
            set
            {
                _outerOffset = value.Clone();
                if (GetRenderable() is R2DShrinkTubingOverlap renderable)
                {
                    renderable.OuterOffset = (float) _outerOffset.NumVal;
                }
            }
        }

        [ApiProperty(
            ApiName = "InnerOffset",
            PropertyType = "LengthProperty",
            DataRequest = ApiDataReaderRequest.Read,
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/InnerOffset/*")]
        [Editable(
            Name = "pgnInnerOffset",
            Description = "pgdInnerOffset",
            Category = "pgcAppearance",
            UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder InnerOffset
        {
            // Clones on the way in and out. The setter forwards the numeric offset to the
            // renderable, and AdjustForInnerLine and AdjustParentBoundingBox use it when sizing
            // the box.
            get => _innerOffset.Clone();
            set
            {
                _innerOffset = value.Clone();
                if (GetRenderable() is R2DShrinkTubingOverlap renderable)
                {
                    renderable.InnerOffset = (float) _innerOffset.NumVal;
                }
            }
        }

        [Editable(
            Name = "pgnShrinkDiameter",
            Description = "pgdShrinkDiameter",
            Category = "pgcGeneral",
            UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder ShrinkDiameter => GetLibEntityShrinkTube().ShrinkDiameter.ValueHolder;

        [Editable(
            Name = "pgnBeforeShrink",
            Description = "pgdBeforeShrink",
            Category = "pgcGeneral",
            UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder BeforeShrink => GetLibEntityShrinkTube().BeforeShrink.ValueHolder;

        [ApiProperty(
            ApiName = "LengthCorrection",
            IsReadOnly = true,
            PropertyType = "PercentProperty",
            DataRequest = ApiDataReaderRequest.Read,
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/LengthCorrection/*")]
        [Editable(
            Name = "pgnLengthCorrection",
            ReadOnly = true,
            Description = "pgdLengthCorrection",
            Category = "pgcGeneral",
            UnitClass = UNIT_CLASS.PERCENT)]
        public ValueHolder LengthCorrection
        {
            // Unset correction reads as ValueHolder.Invalid. Assigning null is ignored, and other
            // values are stored as clones.
            get => _lengthCorrection == null ? ValueHolder.Invalid : _lengthCorrection;
            set
            {
                if (value != null)
                {
                    _lengthCorrection = value.Clone();
                }
            }
        }

        [ApiProperty(
            ApiName = "Length",
            IsReadOnly = true,
            PropertyType = "LengthProperty",
            DataRequest = ApiDataReaderRequest.Read,
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/Length/*")]
        [Editable(
            Name = "pgnLength",
            ReadOnly = true,
            Description = "pgdLength",
            Category = "pgcGeneral",
            UnitClass = UNIT_CLASS.LENGTH)]
        public virtual ValueHolder Length_VH
        {
            // Unset length reads as ValueHolder.Invalid. The setter stores a clone, and after that
            // the overlap setters keep it equal to outer plus inner.
            get => _length == null ? ValueHolder.Invalid : _length;
            set => _length = value.Clone();
        }
    }
}
