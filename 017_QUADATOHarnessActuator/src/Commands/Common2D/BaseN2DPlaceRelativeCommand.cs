/*
 * Adds a distance entry to a nailboard placement command: a label action and a text box action.
 * The text box text is parsed as a length, reformatted, kept in MagDistance and passed to the
 * drawing operator when that operator is an OpN2DPlaceToControlPoint. The text box starts from the
 * drawing's stored default distance. Each edit writes the new text back to that default, so later
 * commands start from it. SetUpActions must run before CreateExposedActionList, because the list
 * building writes into the text box action it creates.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using Action = QUADATO.Harness.Common.Actions.Action;


namespace QUADATO.Harness.Actuator.Commands.Common2D
{
    public abstract class BaseN2DPlaceRelativeCommand : BaseN2DPlaceCommand
    {

        #region Members

        /// <summary>
        /// Label and text box actions for the distance. They are created and registered in
        /// SetUpActions and wrapped into controls by CreateExposedActionList.
        /// </summary>
        protected Action _actlbldistance;
        protected Action _acttxtdistance;

        /// <summary>
        /// Last parsed distance, refreshed both when the action list is built and whenever the text
        /// box action executes.
        /// </summary>
        private float _magDistance;

        #endregion

        #region Properties

        public float MagDistance
        {
            get { return _magDistance; }
        }

        #endregion

        #region Constructor

        public BaseN2DPlaceRelativeCommand(FlexNailboard nailboard, IRenderable parentNode)
            : base(nailboard, parentNode)
        {
            _drawing = nailboard;
        }

        #endregion

        #region Com 3D Drawing

        protected override List<ActionControlBase> CreateExposedActionList()
        {
            List<ActionControlBase> _ActionList = new List<ActionControlBase>();

            if (_showActs)
            {
                // The stored default only seeds the text box when it exists. With null, the text
                // box keeps its current text and neither _magDistance nor the operator is changed
                // here.
                ValueHolder val = this.Drawing.DrawingData.DefaultMagDistance;
                if (val != null)
                {
                    _acttxtdistance.Text = val.StrVal;
                    _magDistance = ConvertVal(_acttxtdistance);

                    // Any other operator type gets no distance, so then only this command's field
                    // holds the value.
                    OpN2DPlaceToControlPoint op = _OpDraw as OpN2DPlaceToControlPoint;
                    if (op != null)
                        op.MagDistance = _magDistance;
                }

                // Base controls come first, so the distance label and text box are appended after
                // them in the exposed list.
                _ActionList.AddRange(base.CreateExposedActionList());
                _ActionList.Add(new ActionControlLabel(_actlbldistance, "aGuide", "D"));
                _ActionList.Add(new ActionControlTextBox(_acttxtdistance, "aGuide", "dVal"));
                // Parses once more to bring the text box text into its formatted length form.
                ConvertVal(_acttxtdistance);
            }

            return _ActionList;
        }

        protected override void SetUpActions()
        {
            _actlbldistance = new Action();
            _actlbldistance.Name = "Distance";
            _actlbldistance.Text = " Distance:";
 
            _actionListProvider.AddAction(_actlbldistance);

            _acttxtdistance = new Action();
            _acttxtdistance.Name = "DistanceVal";
            _acttxtdistance.LRSable = true;
            // The edited distance is applied only when this action executes, through
            // _acttxtdistance_Execute.
            _acttxtdistance.Execute += new EventHandler(_acttxtdistance_Execute);
 
            _actionListProvider.AddAction(_acttxtdistance);

            base.SetUpActions();
        }

        void _acttxtdistance_Execute(object sender, EventArgs e)
        {
            // The text is parsed and reformatted before it is stored, so the saved default holds
            // the formatted string rather than the raw input.
            _magDistance = ConvertVal(_acttxtdistance);
            this.Drawing.DrawingData.DefaultMagDistance = new ValueHolder(_acttxtdistance.Text);

            OpN2DPlaceToControlPoint op = _OpDraw as OpN2DPlaceToControlPoint;
            if (op != null)
                op.MagDistance = _magDistance;
        }

        protected float ConvertVal(Action ac)
        {
            float val = 0.0f;
            int prec = 0;

            // The text is rewritten only on a successful parse, using the precision the parser
            // reported. On failure the text stays as typed and whatever ParseLength wrote into val
            // is returned.
            if (ConvertProp.ParseLength(ac.Text, out val, out prec))
            {
                ac.Text = ConvertProp.ValueToString(val, UNIT_CLASS.LENGTH, prec);
            }
            return val;
        }

        #endregion
    }
}
