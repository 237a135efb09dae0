/*
 * Translation command for cable drawings, which runs related objects through the base-class
 * machinery with RelAction set to Translation. It also adds a command bar with relative X and Y
 * text boxes and a Go button. Typed values are parsed as lengths and written back formatted. Go
 * applies them as a move followed by finishing the transformation on the operator. Only
 * occurrences without the Translate flag in DisabledActions may take part, through ValidateOcc
 * passed to the operator.
 */
using QUADATO.Harness.Actuator.Commands.Nailboard;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Actuator.Operators.CableDrawing;
using QUADATO.Harness.Actuator.Commands.CableDrawing;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Actuator.Operators.Lib2D;
using QUADATO.Harness.Primitives.ActuatorControls.Transform2D;
using QUADATO.Harness.Primitives.ActionControls;
using System;
using System.Collections.Generic;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Occurrences;
using Action = QUADATO.Harness.Common.Actions.Action;

namespace QUADATO.Harness.Actuator.Commands.CableDrawing 
{
	public class CmdC2DTranslate : CmdC2DBaseTransform
    {
        private Action actLblRelX;
        private Action actLblRelY;
		private Action actRelX;
		private Action actRelY;
		protected Action actOK;

		protected override RelationAction RelAction { get => RelationAction.Translation; }

		public CmdC2DTranslate(FlexCableDrawing drawing, IPropertyReflectionEditor propertyEditor)
			: base(drawing, propertyEditor)
		{
			_Name = "Translation_Manipulator";
		}

		/// <summary>
		/// The cast requires the operator created by GetTransformOperator and a 2D graphics
		/// control. The manipulator is set after base.Execute, which runs first.
		/// </summary>
		public override void Execute()
		{
			base.Execute();

			(_OpWorker as OpC2DTranslate).CurrentManipulator = (_graphicsControl as IGraphicsControl2D).Translate2DManipulator;
            DoShowActions();
        }

        protected override List<ActionControlBase> CreateExposedActionList()
        {
            List<ActionControlBase> list = base.CreateExposedActionList();

            list.Add(new ActionControlLabel(actLblRelX, "Translation", "LblRelX"));
            list.Add(new ActionControlTextBox(actRelX, "Translation", "RelX"));
            list.Add(new ActionControlLabel(actLblRelY, "Translation", "LblRelY"));
            list.Add(new ActionControlTextBox(actRelY, "Translation", "RelY"));
            list.Add(new ActionControl_OK_Button(actOK, "Translation", "OK"));

            // Runs both handlers so the boxes show normalized text as soon as the list is built.
            actRelX_Execute(null, EventArgs.Empty);
            actRelY_Execute(null, EventArgs.Empty);
            return list;
        }

        /// <summary>
        /// The text-box actions reformat their own text when executed. Go reads both boxes and
        /// applies the move.
        /// </summary>
        protected override void SetUpActions()
        {
            base.SetUpActions();
            actLblRelX = new Action();
            actLblRelX.Name = "TransRelX";
            actLblRelX.Text = "Relative X:";
            _ActionListProvider.AddAction(actLblRelX);

            actLblRelY = new Action();
            actLblRelY.Name = "TransRelY";
            actLblRelY.Text = "Relative Y:";
            _ActionListProvider.AddAction(actLblRelY);

            actRelX = new Action();
            actRelX.Name = "RelX";
            actRelX.Text = "";
            actRelX.LRSable = false;
            actRelX.Execute += new EventHandler(actRelX_Execute);
            _ActionListProvider.AddAction(actRelX);

            actRelY = new Action();
            actRelY.Name = "RelY";
            actRelY.Text = "";
            actRelY.LRSable = false;
            actRelY.Execute += new EventHandler(actRelY_Execute);
            _ActionListProvider.AddAction(actRelY);

            actOK = new Action();
            actOK.Name = "EnterVals";
            actOK.Text = "Go";
            actOK.Execute += new EventHandler(actOK_Execute);
            _ActionListProvider.AddAction(actOK);
        }

        protected override Op2DBaseTransform GetTransformOperator()
        {
			// ValidateOcc is passed as a delegate so the operator can reject occurrences that may
			// not translate.
			return new OpC2DTranslate(_cableDrawing, ValidateOcc, _propEditor);
		}

		protected override ManTransformCmdBar GetManCmdBarControl()
		{
			return new ManTranslateCmdBar();
		}

		protected override bool ValidateOcc(BaseOccurrence occ)
		{
			// Example: an occurrence whose DisabledActions contains Translate gives a non-zero
			// mask and is rejected.
			return (occ.DisabledActions & OccurrenceActionType.Translate) == 0;
		}

		public override object Clone()
		{
			// Creates a fresh command with the same drawing and editor. No action text or operator
			// state is copied.
			return new CmdC2DTranslate(_cableDrawing, _propEditor);
		}

        void actRelX_Execute(object sender, EventArgs e)
        {
            ConvertVal(actRelX);
        }

        void actRelY_Execute(object sender, EventArgs e)
        {
            ConvertVal(actRelY);
        }

        void actOK_Execute(object sender, EventArgs e)
        {
            // Each box is parsed and normalized before the move, so the displayed text matches the
            // values applied.
            float newX = ConvertVal(actRelX), newY = ConvertVal(actRelY);

            (_OpWorker as Op2DBaseTransform).PerformMoveTransformation(newX, newY);
            (_OpWorker as Op2DBaseTransform).FinishTransformation();
        }

        /// <summary>
        /// ParseLength yields the value and its precision, and the text is rewritten from them as a
        /// length. The returned value is the parsed one, not a re-parse of the rewritten text.
        /// </summary>
        protected float ConvertVal(Action ac)
        {
            float val = 0; int prec = 0;

            ConvertProp.ParseLength(ac.Text, out val, out prec);

            ac.Text = ConvertProp.ValueToString(val, UNIT_CLASS.LENGTH, prec, int.MaxValue, true);
            return val;
        }
	}
}
