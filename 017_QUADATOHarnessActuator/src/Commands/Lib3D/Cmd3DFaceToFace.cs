/*
 * Aligns two faces with an Op3DFaceToFace operator and adds an offset input to the shared
 * alignment flow. SetUpActions adds a label and a value action, whose text starts at zero in the
 * default length unit. When the value action executes, its text is parsed as a length and written
 * to the operator's Offset.
 */
using System;
using System.Collections.Generic;

using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.DataHolders;
using QUADATO.Harness.Primitives;
using Action = QUADATO.Harness.Common.Actions.Action;

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    /// <summary>
    /// Aligns two faces in a specified point such that the face normals are co-directional.
    /// </summary>
    public class Cmd3DFaceToFace : Cmd3DAlignBase
    {
        /// <summary>
        /// These hold the offset label and the value action, created in SetUpActions and used again
        /// when the exposed controls are built.
        /// </summary>
        private Action        _actOffsetLbl;
        private Action        _actOffsetVal;

        public Cmd3DFaceToFace(IGraphicsControl graphicsControl)
            : base(graphicsControl, Operators.Lib3D.Base3DConstructWithHelpers.HelperTypes.Face)
        {
        }

        public override void Execute()
        {
            _opConstruct = new Op3DFaceToFace(_graphicsControl);
            base.Execute();
        }

        public override object Clone()
        {
            return new Cmd3DFaceToFace(_graphicsControl);
        }

        protected override void SetUpActions()
        {
            _actOffsetLbl               = new Action();
            _actOffsetLbl.Name          = "OffsetLbl";
            _actOffsetLbl.Text          = "Offset:";
            _actionListProvider.AddAction(_actOffsetLbl);

            _actOffsetVal               = new Action();
            _actOffsetVal.Name          = "OffsetVal";
            // The value action is marked as not LRSable, unlike the label.
            _actOffsetVal.LRSable       = false;
            // Executing the value action routes its text into the operator's Offset.
            _actOffsetVal.Execute      += actOffsetVal_Execute;
            _actionListProvider.AddAction(_actOffsetVal);

            // The initial text is 0.0 formatted in the default length unit from the settings.
            _actOffsetVal.Text = ConvertProp.ValueToString( 0.0f, UNIT_CLASS.LENGTH, Core.Settings.Settings.GetUnits().GetDefaultUnit( UNIT_CLASS.LENGTH ), int.MaxValue, true );

            // The offset actions are added before the base actions.
            base.SetUpActions();
        }

        protected override List<ActionControlBase> CreateExposedActionList()
        {
            List<ActionControlBase> al = base.CreateExposedActionList();

            al.Add(new Primitives.ActionControls.ActionControlLabel(_actOffsetLbl, "", "OffsetLbl"));
            // The text box is created with TextBoxEvents.Enter, so the value is applied when Enter
            // is pressed.
            al.Add(ActHelper.CreateTBox(_actOffsetVal, "", "OffsetVal", Primitives.ActionControls.TextBoxEvents.Enter, 64));

            return al;
        }

        protected override string LrsKeyBase => "Face2Face";

        private void actOffsetVal_Execute(object sender, EventArgs e)
        {
            // The value is parsed by ActHelper.ParseUpdateLength, and it is ignored while no
            // operator exists.
            if (_opConstruct != null) ((Op3DFaceToFace) _opConstruct).Offset = ActHelper.ParseUpdateLength(_actOffsetVal, true);
        }
    }
}
