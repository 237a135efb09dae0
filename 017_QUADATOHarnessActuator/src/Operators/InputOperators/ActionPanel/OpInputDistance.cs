namespace QUADATO.Harness.Actuator.Operators.InputOperators.ActionPanel
{
    using QUADATO.Harness.Actuator.Commands.BaseCommands;
    using QUADATO.Harness.Common.Actions;
    using QUADATO.Harness.Common.Extensions;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.Primitives.ActionControls;
    using System.Collections.Generic;
    using System.Linq;
    using QUADATO.Harness.Core.Commands.Recordable.Interfaces;

    /// <summary>
    /// OpInput for showing input of a distance
    /// </summary>
    public class OpInputDistance : OpInputActionPanelOK
    {
        private Action _actLabelDistance;
        private Action _actBoxDistance;

        //ActionControls Events
        const TextBoxEvents TBOX_EVENTS = TextBoxEvents.TextChanged | TextBoxEvents.MouseWheel | TextBoxEvents.Enter;
        private const string _cat = "aCoord";

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="requestor"></param>
        public OpInputDistance(IRecordableCommand requestor)
            : base(requestor)
        {
        }

        protected override IEnumerable<Action> SetUpActions()
        {
            // The label and input-box actions come before the base OK actions, so the LRS loading
            // and the panel see the distance actions first.
            return SetUpActions_Labels().Concat(SetUpActions_InputBox()).Concat(base.SetUpActions()); // base for ok button actions
        }

        /// <summary>
        /// Label for the distance input
        /// </summary>
        /// <returns></returns>
        protected IEnumerable<Action> SetUpActions_Labels()
        {
            _actLabelDistance = new Action()
            {
                Name = "Distance",
                Text = " Distance:",
            };

            return new[] { _actLabelDistance };
        }

        private IEnumerable<Action> SetUpActions_InputBox()
        {
            _actBoxDistance = new Action()
            {
                Name = "DistanceVal",
                LRSable = false,
            };
            // Editing the box re-parses and updates it as the user types, while the value returned
            // here is discarded; the confirmed value is parsed again in GetInputData.
            _actBoxDistance.Execute += (s, e) => ActHelper.ParseUpdateLength(_actBoxDistance, false);

            return new[] { _actBoxDistance };
        }

        /// <summary>
        /// add the controls to ActionPanel
        /// </summary>
        /// <returns></returns>
        protected override List<ActionControlBase> CreateExposedActionList()
        {
            // Create controls for input box
            List<ActionControlBase> retList = new List<ActionControlBase>()
            {
                new ActionControlLabel(_actLabelDistance, _cat, "Distance"),
                ActHelper.CreateTBox(_actBoxDistance, _cat, "DistanceVal", TBOX_EVENTS),
            };

            retList.AddRange(base.CreateExposedActionList());  // add base (OK) ActionControls

            return retList;
        }

        /// <summary>
        /// Input OK button action deriving this function and return the correct input
        /// </summary>
        public override void InputConfirmed()
        {
            object input = GetInputData();
            // ConvertInput wraps the raw parsed value into the Input passed on to the requesting
            // command.
            RaiseValueConfirmed(ConvertInput(input));
        }

        /// <summary>
        /// Virtual function for the user input to return user data
        /// </summary>
        /// <returns></returns>
        public virtual object GetInputData()
        {
            // Parsing happens at confirm time, so whatever text is in the box when OK is pressed
            // is the value that gets confirmed.
            return ActHelper.ParseUpdateLength(_actBoxDistance, false);
        }
    }

    /// <summary>
    /// op for getting input point3
    /// </summary>
    public class OpInputPoint3 : OpInputActionPanelOK
    {
        private Action _actLabelX;
        private Action _actLabelZ;
        private Action _actLabelY;

        private Action _actBoxX;
        private Action _actBoxY;
        private Action _actBoxZ;

        //ActionControls Events
        const TextBoxEvents TBOX_EVENTS = TextBoxEvents.TextChanged | TextBoxEvents.MouseWheel | TextBoxEvents.Enter;

        private const string _cat = "aCoord";

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="requestor"></param>
        /// <param name="space3D"></param>
        public OpInputPoint3(IRecordableCommand requestor, bool space3D = true)
            : base(requestor)
        {
            // Space3D only decides whether the Z label and box are exposed; the Z actions are
            // still created and registered in either case.
            Space3D = space3D;
        }

        /// <summary>
        /// determine if 3D in space
        /// </summary>
        public bool Space3D { get; set; }

        protected override IEnumerable<Action> SetUpActions()
        {
            // Same ordering as the distance operator: coordinate labels, then input boxes, then
            // the base OK actions.
            return SetUpActions_Labels().Concat(SetUpActions_Input3Box()).Concat(base.SetUpActions()); // base for ok button actions
        }

        /// <summary>
        /// Labels for the coordinate inputs
        /// </summary>
        /// <returns></returns>
        protected IEnumerable<Action> SetUpActions_Labels()
        {
            _actLabelX = new Action()
            {
                Name = "Xcoord",
                Text = " X:",
            };

            _actLabelY = new Action()
            {
                Name = "Ycoord",
                Text = " Y:",
            };

            _actLabelZ = new Action()
            {
                Name = "Zcoord",
                Text = " Z:",
            };

            // The Z label is always created, even in 2D, so CreateExposedActionList can reference
            // it without a null check.
            return new[] { _actLabelX, _actLabelY, _actLabelZ };
        }

        private IEnumerable<Action> SetUpActions_Input3Box()
        {
            _actBoxX = new Action()
            {
                Name = "XcoordVal",
                LRSable = false,
            };
            _actBoxX.Execute += (s, e) => ActHelper.ParseUpdateLength(_actBoxX, false);

            _actBoxY = new Action()
            {
                Name = "YcoordVal",
                LRSable = false,
            };
            _actBoxY.Execute += (s, e) => ActHelper.ParseUpdateLength(_actBoxY, false);

            _actBoxZ = new Action()
            {
                Name = "ZcoordVal",
                LRSable = false,
            };
            _actBoxZ.Execute += (s, e) => ActHelper.ParseUpdateLength(_actBoxZ, false);

            return new[] { _actBoxX, _actBoxY, _actBoxZ };
        }

        /// <summary>
        /// add the controls to ActionPanel
        /// </summary>
        /// <returns></returns>
        protected override List<ActionControlBase> CreateExposedActionList()
        {
            // Create controls for input box
            List<ActionControlBase> retList = new List<ActionControlBase>()
            {
                new ActionControlLabel(_actLabelX, _cat, "X"),
                ActHelper.CreateTBox(_actBoxX, _cat, "Xval", TBOX_EVENTS),
                new ActionControlLabel(_actLabelY, _cat, "Y"),
                ActHelper.CreateTBox(_actBoxY, _cat, "Yval", TBOX_EVENTS),
            };

            // In 2D only the X and Y controls are shown, but GetInputData still reads the hidden Z
            // box.
            if (Space3D)
            {
                retList.AddRange
                (
                    new ActionControlLabel(_actLabelZ, _cat, "Z"),
                    ActHelper.CreateTBox(_actBoxZ, _cat, "Zval", TBOX_EVENTS)
                );
            }

            // The OK controls are appended last so they sit after the coordinate inputs on the
            // panel.
            retList.AddRange(base.CreateExposedActionList()); // add base (OK) ActionControls

            return retList;
        }

        /// <summary>
        /// Input OK button action deriving this function and return the correct input
        /// </summary>
        public override void InputConfirmed()
        {
            object input = GetInputData();
            RaiseValueConfirmed(ConvertInput(input));
        }

        /// <summary>
        /// Virtual function for the user input to return user data
        /// </summary>
        /// <returns></returns>
        public virtual object GetInputData()
        {
            // All three boxes are always passed in; in 2D the Z box is never shown, so its value
            // is whatever the box holds untouched.
            return ActHelper.ParseUpdatePoint(_actBoxX, _actBoxY, _actBoxZ, false);
        }
    }

    /// <summary>
    /// op for getting input position that in 3D ignore the rotation parameters
    /// </summary>
    public class OpInputPosition : OpInputPoint3
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="requestor"></param>
        /// <param name="space3D"></param>
        public OpInputPosition(IRecordableCommand requestor, bool space3D = true)
            : base(requestor, space3D)
        {
        }

        /// <summary>
        /// Virtual function for the user input to return user data
        /// </summary>
        /// <returns></returns>
        public override object GetInputData()
        {
            // The cast assumes the base parse result is a Point3 and throws if it is anything
            // else.
            Point3 pt = (Point3) base.GetInputData();
            // Only a translation is built, so the position never carries a rotation; for example
            // (10, 5, 0) becomes a pure translation by those amounts.
            return MathLib.Matrix4.FromTranslation(pt);
        }
    }
}
