/*
 * Abstract base for cable-drawing points whose graphics come from a library symbol. It loads the
 * symbol into an R2DCSymbol, records whether that load succeeded, and removes connect points and
 * measures so the symbol acts as one selectable block. Read-only copies of colour, size, line
 * pattern and line width are exposed for the property grid. Translation signals are handled in two
 * matching steps. InternalSnaphotCreate stores the current transform when a move of another
 * control point or end symbol should carry this point along, and SendSignal repeats the same
 * checks before handing off to the cable-drawing translation handler. Both steps stop when the
 * layout-graph route between the two occurrences passes through a leading part.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.CableUnitGraph;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    [Serializable]
    [SerializedClass("occccontrolpointlibentity")]
    public abstract class OccCPointLibEntity : OccCPoint, ICableDrawingLibEntity
    {
        /// <summary>
        /// Set by LoadSymbolRenderable from the library load result, and persisted under
        /// "corrSmblLoaded"; it starts as false until a symbol has been loaded.
        /// </summary>
        [SerializedAttribute("corrSmblLoaded")]
        protected bool _correctSymbolLoaded;

        public OccCPointLibEntity()
        {
            Initialize();
        }

        public OccCPointLibEntity(FlexCableDrawing Organizer) : base(Organizer)
        {
            Initialize();
        }

        private void Initialize()
        {
            _correctSymbolLoaded = false;
        }

        /// <summary>
        /// Color value used to display/draw occurrence
        /// </summary>
        [EditableAttribute(Name = "pgnColor", Description = "pgdColor",
            Category = "pgcAppearance", ReadOnly = true)]
        public virtual FlexColor Color_RO
        {
            get => base.Color;
        }

        /// <summary>
        /// Dimensions of renderable
        /// </summary>
        [EditableAttribute(Name = "pgnSize", Description = "pgdSize",
            Category = "pgcAppearance", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        public ValueHolder Size_VH_RO
        {
            get => _size;
        }

        /// <summary>
        /// Line pattern used to display/draw occurrence
        /// </summary>
        [EditableAttribute(Name = "pgnLinePattern", Description = "pgdLinePattern",
            Category = "pgcAppearance", ReadOnly = true)]
        public LPattern LinePattern_RO
        {
            get => base.LinePattern;
        }

        /// <summary> 
        /// Line width
        /// </summary>
        [EditableAttribute(Name = "pgnLineWidth", Description = "pgdLineWidth",
            Category = "pgcAppearance", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        public ValueHolder LineW_VH_RO
        {
            get => LineW_VH;
        }

        /// <summary>
        /// Loads symbol from library and makes renderable
        /// </summary>
        /// <returns> Renderable that describes loaded symbol </returns>
        public virtual R2DCSymbol LoadSymbolRenderable()
        {
            R2DCSymbol result = new R2DCSymbol();
            // The load result is stored first so that the alignment call can receive it as an
            // argument.
            _correctSymbolLoaded = CableDrawingUtilities.OccCGraphLoadSymbolRenderable(this, result);
            CableDrawingUtilities.OccWithSideAllignRenderable(this, result, _correctSymbolLoaded);

            // Assure highlighting for the complete symbol
            List<IRenderable> connectPoints = new List<IRenderable>();
            // ChildrenFlat covers every nested renderable. Setting TransferSelection on each one
            // makes selecting any part of the symbol select the whole symbol.
            foreach (IRenderable renderable in result.ChildrenFlat())
            {
                renderable.TransferSelection = true;
                if (renderable is R2DConnectPoint || renderable is R2DMeasure)
                {
                    connectPoints.Add(renderable);
                }
            }
            // Connect points and measures are disposed in a second loop, after the walk over the
            // flattened children has finished.
            foreach (IRenderable renderable in connectPoints)
            {
                renderable.Dispose();
            }
            return result;
        }

        /// <summary>
        /// The result always starts with this occurrence, followed by any nail-work symbols that
        /// the drawing lists as slaved to it.
        /// </summary>
        public override IEnumerable<IDrawingGraphicalOccurrence> GetBOMAnnParentOccs()
        {
            //*** Create new list with single value ***
            var r_result = new List<IDrawingGraphicalOccurrence>() { this };

            //*** Add related nailWork symbols ***
            r_result.AddRange(Drawing.GetSlavedOccsIs<OccBaseNailWorkSymbol>(this).Cast<IDrawingGraphicalOccurrence>());
            return r_result;
        }

        protected override bool Countable
        {
            get =>  true;
        }

        public override bool ChangesPathVisibility => false;

        /// <summary>
        /// Both size properties are hidden and Selectable is always shown; every other name is
        /// decided by the base class.
        /// </summary>
        public override bool ShowProperty(string name)
        {
            // Deprecated
            if (name == "Size_VH_RO")
            {
                return false;
            }

            // Deprecated
            if (name == "Size_VH")
            {
                return false;
            }

            if (name == "Selectable")
            {
                return true;
            }
            return base.ShowProperty(name);
        }

        public override Point3 GetHookUpDefaultPosition()
        {
            // For renderables of this type, the default hook-up position is the maximum corner of
            // the bounding box; other renderables use the base position.
            if ((GetRenderable() is BaseRenderable_NI instance))
            {
                return instance.BoundingBox.max;
            }
            return base.GetHookUpDefaultPosition();
        }

        protected override List<IRenderable> PostHandleLoadedGraphics(IRenderable root)
        {
            // The base result is discarded and this override always returns null.
            base.PostHandleLoadedGraphics(root);
            List<R2DConnectPoint> connectPoints = new List<R2DConnectPoint>();
            // Only the root's direct children are scanned here, unlike LoadSymbolRenderable, which
            // walks all nested renderables.
            foreach (IRenderable renderable in root.Children)
            {
                if (renderable is R2DConnectPoint)
                {
                    connectPoints.Add((R2DConnectPoint)renderable);
                }
            }
            // The connect points are removed from the root and disposed only after the child loop
            // has ended.
            foreach (R2DConnectPoint connectPoint in connectPoints)
            {
                root.Remove(connectPoint);
                connectPoint.Dispose();
            }
            return null;
        }

        public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker,
            RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker,
            out bool outContinue, out RelationAction outAction,
            out object outData)
        {
            // Every out value is set before any check, so each early return leaves outContinue
            // false and no forced invoker.
            outData = data;
            outAction = action;
            outForcedInvoker = null;
            outContinue = false;

            if (action != RelationAction.Translation)
                return;

            // Because && binds tighter than ||, this reads as: the invoker is a control point that
            // is not a pin, or it is an end symbol that is not tied to this point through the
            // connectable object.
            if ( origInvoker is OccCControlPoint && !(origInvoker is OccCPin) ||
                    (origInvoker is OccCControlPathEndSymbol) && (!HasConnectableObject || ConnectableObject.Point != this))
            {
                // The side is identified by the connectable object when one is present, otherwise
                // by this point's own ID.
                string side = (HasConnectableObject ? ConnectableObject.ID : ID);
                string from = (origInvoker as BaseOccurrence)?.ID;
                // Stops when the invoker is not a BaseOccurrence or its ID is null.
                if (from == null) return;

                bool sameSide = _layoutGraph.Value.AreOnSameSide(from, side);
                bool onSamePath = _layoutGraph.Value.AreOnSamePath(origInvoker as BaseOccurrence, this);

                if (sameSide && onSamePath)
                {
                    // Walks the layout-graph route from the side node to the invoker's node; if
                    // any node on it is a leading part, the move is not passed on to this point.
                    foreach(CuLayoutGraphNode node in _layoutGraph.Value.FindRoute(
                        _layoutGraph.Value.GetNodeByID(side), _layoutGraph.Value.GetNodeByID((origInvoker as BaseOccurrence).ID)))
                    {
                        if(SelfControler<BaseOccurrence>.FindInstance(node.ID) is OccCLeadingPartBase)
                        {
                            outContinue = false;
                            return;
                        }
                    }
                    // Captures translation, rotation, scale and matrix so the later SendSignal can
                    // work from this snapshot, and only then allows the signal to continue.
                    _internalCustomStorage = new TransformSnapshot(Translation, Rotation, Scale, Transform.Matrix);
                    outContinue = true;
                }
            }
        }

        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker,
            RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker,
            out bool outContinue, out RelationAction outAction,
            out object outData, bool useSnapshot)
        {
            outData = data;
            outAction = action;
            outForcedInvoker = null;
            outContinue = false;

            // The same checks as InternalSnaphotCreate follow, so a point that took a snapshot
            // also passes them here.
            if (action != RelationAction.Translation)
                return new List<DynamicCommandItem>();

            if (origInvoker is OccCControlPoint && !(origInvoker is OccCPin) ||
                (origInvoker is OccCControlPathEndSymbol) && (!HasConnectableObject || ConnectableObject.Point != this))
            {
                string side = (HasConnectableObject ? ConnectableObject.ID : ID);
                string from = (origInvoker as BaseOccurrence)?.ID;
                // This path returns null, while every other stop returns an empty list, so callers
                // have to handle both.
                if (from == null) return null;

                bool sameSide = _layoutGraph.Value.AreOnSameSide(from, side);
                bool onSamePath = _layoutGraph.Value.AreOnSamePath(origInvoker as BaseOccurrence, this);

                if (sameSide && onSamePath)
                {
                    foreach (CuLayoutGraphNode node in _layoutGraph.Value.FindRoute(
                        _layoutGraph.Value.GetNodeByID(side), _layoutGraph.Value.GetNodeByID((origInvoker as BaseOccurrence).ID)))
                    {
                        if (SelfControler<BaseOccurrence>.FindInstance(node.ID) is OccCLeadingPartBase)
                        {
                            outContinue = false;
                            return new List<DynamicCommandItem>();
                        }
                    }

                    // The handler receives all inputs and useSnapshot and sets every out value,
                    // overwriting the defaults assigned above.
                    return SendSignalTranslationHandlerCableDrawing(origInvoker, forcedInvoker, prevInvoker,
                        action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData,
                        useSnapshot);
                }
            }
            return new List<DynamicCommandItem>();
        }
    }
}
