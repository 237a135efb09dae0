/*
 * Drives interactive placement of a single pin on a parent node. Execute builds a construction
 * operator through the overridable CreateOp, passes it half of the current size as the radius, and
 * subscribes to its creation and lock events. Point input and length input are both forwarded to
 * that operator, with the length kept as a diameter and halved each time. The size starts from the
 * library pin size setting and is carried into clones through LastSize, so a repeated command
 * keeps the last entered size.
 */
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Primitives.ActionControls;
using System.Collections.Generic;
using static QUADATO.Harness.Actuator.Operators.Lib3D.Base3DConstructWithHelpers;

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    public class Cmd3DConstructPin : Base3DConstructCommand
    {
        #region Fields
        protected LibEntity _parentEntity;
        protected PinType _pinType;
        /// <summary>
        /// Diameter of the pin. Every value handed to the operator is half of it, so a size of 4
        /// gives a radius of 2.
        /// </summary>
        protected float _pinSize = (float)LibrarySettings.Instance.PinSize.NumVal;
        /// <summary>
        /// When false, the size input controls are left out of the exposed action list; the flat
        /// super pin command turns it off.
        /// </summary>
        protected bool _showRad = true;
        #endregion Fields

        #region Constructors
        public Cmd3DConstructPin(IGraphicsControl graphicsControl, IRenderable parent, LibEntity parentEntity, HelperTypes helperType, PinType? pinType = null) : base(graphicsControl, parent, helperType)
        {
            _parentEntity = parentEntity;
            // An explicit pin type wins. Otherwise a pin-based parent supplies its own type, and
            // any other parent gives Undefined.
            _pinType = pinType ?? ((parentEntity is PinBaseEnt sp) ? sp.PinType : PinType.Undefined);
        }
        #endregion Constructors

        #region Properties
        internal float LastSize
        {
            get => _pinSize;
            set
            {
                // Works on a clone, so the shared library setting keeps its value while the box
                // shows the new size in that setting's length format.
                ValueHolder v = LibrarySettings.Instance.PinSize.Clone();
                v.NumVal = _pinSize = value;
                actBoxRealLength.Text = ConvertProp.GetStringFromLength(v);
            }
        }
        #endregion Properties

        #region Methods

        #region Construction & Execution
        public override void Execute()
        {
            base.Execute();
            // CreateOp is virtual and runs after base.Execute, so subclasses swap in their own
            // operator while the radius and event wiring below stay shared.
            CreateOp();
            (_opConstruct as Operators.Lib3D.Construction.Op3DConstructPin).PinRadius = _pinSize * 0.5f;
            _opConstruct.ObjectCreated += CmdConstruct_ObjectCreated;
            _opConstruct.EnableLock += _opConstruct_EnableLock;
        }

        protected virtual void CreateOp()
        {
            _opConstruct = new Operators.Lib3D.Construction.Op3DConstructPin(_graphicsControl, _parentNode, HelperType, LibrarySettings.Instance.PinColor, _pinType);
        }

        public override object Clone()
        {
            // The clone keeps the last size and the pin type.
            return new Cmd3DConstructPin(_graphicsControl, _parentNode, _parentEntity, HelperType, _pinType) { LastSize = _pinSize };
        }
        #endregion Construction & Execution

        #region Actions
        protected override void SetUpActions()
        {
            SetUpActions_InputPoint();
            SetUpActions_InputSize(ConvertProp.GetStringFromLength(LibrarySettings.Instance.PinSize.Clone()));
            SetUpActionsStandardSet();
        }
        protected override List<ActionControlBase> CreateExposedActionList()
        {
            List<ActionControlBase> retList = base.CreateExposedActionList();

            retList.AddRange(CreateExposedActions_InputPoint());
            if (_showRad) { retList.AddRange(CreateExposedActions_InputSize()); }

            return retList;
        }
        protected override string LrsKeyBase { get { return "csdPin"; } }

        protected override void HandlePointInput(Point3 point)
        {
            // The size box handler runs first, so any size change it makes reaches the operator
            // before the point does.
            OnActBoxLenExec();
            if (_opConstruct != null)
            {
                ((Operators.Lib3D.Construction.Op3DConstructPin)_opConstruct).Point = point;
            }
        }

        protected override void HandleLengthInput(float len)
        {
            // Length input is taken as the diameter and kept for LastSize and clones; the operator
            // gets it only once it exists.
            _pinSize = len;
            if (_opConstruct != null)
            {
                ((Operators.Lib3D.Construction.Op3DConstructPin)_opConstruct).PinRadius = _pinSize * 0.5f;
            }
        }
        #endregion Actions
        #endregion Methods
    }
}
