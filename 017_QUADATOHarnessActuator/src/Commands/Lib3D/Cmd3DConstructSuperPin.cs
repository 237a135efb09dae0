/*
 * Defines three pin construction commands that differ mainly in the operator their CreateOp builds
 * and the colour taken from the library settings. The super pin and flat super pin commands
 * inherit the virtual master pin flow and pass its pin count to their operators. The flat variant
 * hides the round size input and adds width, height and length boxes, each of which edits one
 * component of the operator's PinSize vector. The connection point command is a non-repeatable
 * plain pin command fixed to the connection pin type. Each Clone builds a fresh command from the
 * same control, parent node, entity and helper type.
 */
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Actuator.Operators.Lib3D.Construction;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Primitives.ActionControls;
using System.Collections.Generic;
using static QUADATO.Harness.Actuator.Operators.Lib3D.Base3DConstructWithHelpers;

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    /// <summary>
    /// Class Cmd3DConstructSuperPin that is a sub class of Cmd3DConstructVirtualMasterPin.
    /// It is used for the construction of super pins.
    /// </summary>
    public class Cmd3DConstructSuperPin : Cmd3DConstructVirtualMasterPin
    {
        public Cmd3DConstructSuperPin(IGraphicsControl graphicsControl, IRenderable parent, LibEntity parentEntity, HelperTypes helperType) : base(graphicsControl, parent, parentEntity, helperType) { }

        /// <summary>
        /// The pin count worked out by the base constructor is handed to the operator along with
        /// the super pin colour.
        /// </summary>
        protected override void CreateOp()
        {
            _opConstruct = new Op3DConstructSuperPin(_graphicsControl, _parentNode, HelperType, LibrarySettings.Instance.SuperPinColor, _pinType, _operatorCreatedPinsCount);
        }

        public override object Clone()
        {
            return new Cmd3DConstructSuperPin(_graphicsControl, _parentNode, _parentEntity, HelperType);
        }
    }

    /// <summary>
    /// Builds a flat super pin whose size is a three-component vector instead of a single diameter.
    /// </summary>
    public class Cmd3DConstructFlatSuperPin : Cmd3DConstructVirtualMasterPin
    {

        /// <summary>
        /// Text boxes for the three size components. Each box's Execute handler writes one
        /// component of the operator's PinSize.
        /// </summary>
        protected Action actBoxSizeW;
        protected Action actBoxSizeH;
        protected Action actBoxSizeL;

        /// <summary>
        /// Caption actions shown before each size box.
        /// </summary>
        protected Action actLabelSizeW;
        protected Action actLabelSizeH;
        protected Action actLabelSizeL;

        public Cmd3DConstructFlatSuperPin(IGraphicsControl graphicsControl, IRenderable parent, LibEntity parentEntity, HelperTypes helperType) : base(graphicsControl, parent, parentEntity, helperType)
        {
            // Hides the inherited diameter input, since the size comes from the three boxes
            // instead.
            _showRad = false;
        }

        protected override void CreateOp()
        {
            _opConstruct = new Op3DConstructFlatSuperPin(_graphicsControl, _parentNode, HelperType, LibrarySettings.Instance.SuperPinColor, _pinType, _operatorCreatedPinsCount);
            // The vector is width, length, height. With a setting of 10 it becomes (10, 1, 1.5),
            // which matches the start texts built in SetUpActions.
            var s = (float)LibrarySettings.Instance.FlatSuperPinSize.NumVal;
            ((Op3DConstructFlatSuperPin)_opConstruct).PinSize = new Vector3(s, .1f * s, .15f * s);
        }

        public override object Clone()
        {
            return new Cmd3DConstructFlatSuperPin(_graphicsControl, _parentNode, _parentEntity, HelperType);
        }

        #region Actions
        protected override void SetUpActions()
        {
            base.SetUpActions();
            actLabelSizeW = new Action { Name = "Width", Text = "_Width_" };
            _actionListProvider.AddAction(actLabelSizeW);

            actLabelSizeH = new Action { Name = "Height", Text = "_Height_" };
            _actionListProvider.AddAction(actLabelSizeH);

            actLabelSizeL = new Action { Name = "Length", Text = "_Length_" };
            _actionListProvider.AddAction(actLabelSizeL);

            ValueHolder vhSizeW = LibrarySettings.Instance.FlatSuperPinSize.Clone();
            ValueHolder vhSizeH = LibrarySettings.Instance.FlatSuperPinSize.Clone();
            // Height starts at 15% and length at 10% of the setting, matching the z and y factors
            // used in CreateOp.
            vhSizeH.NumVal *= .15f;
            ValueHolder vhSizeL = LibrarySettings.Instance.FlatSuperPinSize.Clone();
            vhSizeL.NumVal *= .1f;

            // Each box gets its own handler and starts with a formatted value computed from the
            // setting, not read from the operator's vector.
            actBoxSizeW = new Action { Name = "WidthVal", LRSable = false, Text = ConvertProp.ValueToString(vhSizeW, UNIT_CLASS.LENGTH) };
            actBoxSizeW.Execute += actBoxWidth_Execute;
            _actionListProvider.AddAction(actBoxSizeW);

            actBoxSizeH = new Action { Name = "HeightVal", LRSable = false, Text = ConvertProp.ValueToString(vhSizeH, UNIT_CLASS.LENGTH) };
            actBoxSizeH.Execute += actBoxHeight_Execute;
            _actionListProvider.AddAction(actBoxSizeH);

            actBoxSizeL = new Action { Name = "LengthVal", LRSable = false, Text = ConvertProp.ValueToString(vhSizeL, UNIT_CLASS.LENGTH) };
            actBoxSizeL.Execute += actBoxLength_Execute;
            _actionListProvider.AddAction(actBoxSizeL);
        }

        protected override List<ActionControlBase> CreateExposedActionList()
        {
            List<ActionControlBase> retList = base.CreateExposedActionList();

            retList.Add(new ActionControlLabel(actLabelSizeW, "aGeometry", "Width"));
            // Each caption sits before its box in the aGeometry group, in width, height, length
            // order.
            retList.Add(ActHelper.CreateTBox(actBoxSizeW, "aGeometry", "WidthVal", TextBoxEvents.All, 64));

            retList.Add(new ActionControlLabel(actLabelSizeH, "aGeometry", "Height"));
            retList.Add(ActHelper.CreateTBox(actBoxSizeH, "aGeometry", "HeightVal", TextBoxEvents.All, 64));

            retList.Add(new ActionControlLabel(actLabelSizeL, "aGeometry", "Length"));
            retList.Add(ActHelper.CreateTBox(actBoxSizeL, "aGeometry", "LengthVal", TextBoxEvents.All, 64));
            return retList;
        }

        /// <summary>
        /// Parses the length box into the y component. Values below 0.00001, including zero or
        /// negative input, are raised to 0.00001 so the component stays positive, and the box text
        /// is then rewritten in the parsed number format.
        /// </summary>
        private void actBoxLength_Execute(object sender, System.EventArgs e)
        {
            ConvertProp.ParseLength(actBoxSizeL.Text, out var tempLen, out var numFormat);

            if (tempLen < .00001)
            {
                tempLen = .00001f;
            }

            // Only y changes; x and z keep whatever the other boxes or CreateOp set.
            Vector3 size = ((Op3DConstructFlatSuperPin)Operator).PinSize;
            size.y = tempLen;
            ((Op3DConstructFlatSuperPin)Operator).PinSize = size;

            ActHelper.UpdateText(actBoxSizeL, tempLen, UNIT_CLASS.LENGTH, numFormat);
        }

        private void actBoxHeight_Execute(object sender, System.EventArgs e)
        {
            // Same clamp and rewrite as for length, applied to the z component.
            ConvertProp.ParseLength(actBoxSizeH.Text, out var tempLen, out var numFormat);

            if (tempLen < .00001)
            {
                tempLen = .00001f;
            }

            Vector3 size = ((Op3DConstructFlatSuperPin)Operator).PinSize;
            size.z = tempLen;
            ((Op3DConstructFlatSuperPin)Operator).PinSize = size;

            ActHelper.UpdateText(actBoxSizeH, tempLen, UNIT_CLASS.LENGTH, numFormat);
        }

        private void actBoxWidth_Execute(object sender, System.EventArgs e)
        {
            // Same steps for width, writing the x component.
            ConvertProp.ParseLength(actBoxSizeW.Text, out var tempLen, out var numFormat);

            if (tempLen < .00001)
            {
                tempLen = .00001f;
            }

            Vector3 size = ((Op3DConstructFlatSuperPin)Operator).PinSize;
            size.x = tempLen;
            ((Op3DConstructFlatSuperPin)Operator).PinSize = size;

            ActHelper.UpdateText(actBoxSizeW, tempLen, UNIT_CLASS.LENGTH, numFormat);
        }

        #endregion Actions
    }
    /// <summary>
    /// Class Cmd3DConstructConnectionPt that is a sub class of Cmd3DConstructPin.
    /// It is used for the construction of a connection point.
    /// </summary>
    public class Cmd3DConstructConnectionPt : Cmd3DConstructPin
    {
        #region Constructors
        /// <summary>
        /// Constructor of class Cmd3DConstructConnectionPt.
        /// </summary>
        /// <param name="graphicsControl">The target graphics control</param>
        /// <param name="parent">The parent node of the connection point to be constructed.</param>
        /// <param name="parentEntity">Link to the LibraryElement that is to host the connection point by operation of the command.</param>
        /// <param name="helperType">Type of helper objects that shall be used in the construction.</param>
        public Cmd3DConstructConnectionPt(IGraphicsControl graphicsControl, IRenderable parent, LibEntity parentEntity, HelperTypes helperType) : base(graphicsControl, parent, parentEntity, helperType, PinType.Connection)
        {
            // Sets _repeatable to false here, which the plain pin command it extends does not do.
            _repeatable = false;
        }
        #endregion Constructors

        protected override void CreateOp()
        {
            // Only a colour is passed; no pin type reaches this operator, unlike the plain pin
            // operator, which gets _pinType.
            _opConstruct = new Op3DConstructConnectionPt(_graphicsControl, _parentNode, HelperType, LibrarySettings.Instance.ConnectionPinColor);
        }

        public override object Clone()
        {
            return new Cmd3DConstructConnectionPt(_graphicsControl, _parentNode, _parentEntity, HelperType);
        }
    }
}
