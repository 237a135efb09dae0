/*
 * Base for 3D construction commands that drive a Base3DConstructWithHelpers operator and let the
 * user pick the helper it works against: face, plane, free point or key point.
 * SetUpActionsStandardSet builds the four helper actions, maps their shortcuts by runtime
 * environment and registers them. CreateExposedActionList turns them into radio controls in the
 * "aCat" group, with the checked one taken from _helperType. The helper choice is held both in
 * _helperType and on the operator, so it survives while the operator is null and is pushed to it
 * whenever one exists. Suspend and Awake detach and reattach the operator, while Finish and Break
 * tear it down through CancelOps.
 */
using System;
using System.Collections.Generic;

using QUADATO.Harness.Core;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Commands;

using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;

using QUADATO.Harness.Graphics.GraphicsControls;

using QUADATO.Harness.Actuator.Operators;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Primitives.ActionControls;

using QUADATO.Harness.Actuator.Commands.BaseCommands;

using Action = QUADATO.Harness.Common.Actions.Action;

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    public abstract class BaseActionCmd3D : BaseActionCmd
    {
        /// <summary>
        /// Helper-selection actions. They stay null until SetUpActionsStandardSet runs, and the
        /// Execute handlers and CreateRadio_* methods rely on them being set.
        /// </summary>
        protected Action actFace;
        protected Action actPlane;
        protected Action actNothing;
        protected Action actKeyPoint;
        /// <summary>
        /// When true, the helper actions are still added to the provider, but they get no Execute
        /// handlers and CreateExposedActionList exposes no radios for them.
        /// </summary>
        protected bool _hideHelpers = false;


        /// <summary>
        /// The operator doing the construction. CancelOps sets it to null, so any member that reads
        /// it after Finish or Break must expect null.
        /// </summary>
        public abstract Base3DConstructWithHelpers Operator { get; set; }

        /// <summary>
        /// Cached helper choice that outlives the operator. The constructor seeds it, and the
        /// helper handlers and the HelperType setter update it.
        /// </summary>
        private Base3DConstructWithHelpers.HelperTypes _helperType;
        /// <summary>
        /// Reads from the operator when one exists and falls back to the cached field otherwise.
        /// The setter writes both, so the choice is kept after CancelOps clears the operator.
        /// </summary>
        public Base3DConstructWithHelpers.HelperTypes HelperType
        {
            get
            {
                if (Operator != null)
                    return Operator.HelperType;

                return _helperType;
            }
            set
            {
                if (Operator != null)
                    Operator.HelperType = value;

                _helperType = value;
            }
        }

        protected string _UndoName = "";
        public override string UndoName { get { return _UndoName; } set { _UndoName = value; } }

        protected string _UndoDescription = "---";
        public override string UndoDescription { get { return _UndoDescription; } set { _UndoDescription = value; } }

        /// <summary>
        /// When false, the Face and Plane radios are left out of the exposed list. The box command
        /// clears it after its first stage.
        /// </summary>
        protected bool _showPlaneFace = true;

        protected BaseActionCmd3D(IGraphicsControl view, IRenderable parentNode, CmdRunEnv runtimeEnvironment, Base3DConstructWithHelpers.HelperTypes helperType)
            : base(view, parentNode, runtimeEnvironment)
        {
            this._helperType = helperType;
        }

        /// <summary>
        /// Actions are hidden before the operator is detached. Operator must not be null here,
        /// because this path does not check it, unlike Dispose and CancelOps.
        /// </summary>
        public override void Suspend()
        {
            DoHideActions();
            Operator.Detach();
            _cmdStatus = CommandStatus.SUSPENDED;
        }

        /// <summary>
        /// Mirrors Suspend: the actions are shown again and the same operator is reattached. This
        /// also requires a non-null Operator.
        /// </summary>
        public override void Awake()
        {
            DoShowActions();
            Operator.Attach();
            _cmdStatus = CommandStatus.WORKING;
        }

        /// <summary>
        /// The null check is needed because Finish or Break may already have disposed and cleared
        /// the operator through CancelOps.
        /// </summary>
        public override void Dispose()
        {
            if (Operator != null)
                Operator.Dispose();

            base.Dispose();
        }

        /// <summary>
        /// Renders while the operator is still attached, then cancels it. Unlike Break, this path
        /// leaves the created object in its parent.
        /// </summary>
        public override void Finish()
        {
            _graphicsControl.Render();
            CancelOps();
            base.Finish();
        }

        /// <summary>
        /// Removes the partly built object from its parent before cancelling the operator, then
        /// renders so the view no longer shows it.
        /// </summary>
        public override void Break()
        {
            if (Operator != null &&
                Operator.CreatedObject != null &&
                Operator.CreatedObject.Parent != null
                )
            {
                Operator.CreatedObject.Parent.Remove(Operator.CreatedObject);
            }

            CancelOps();
            _graphicsControl.Render();
            base.Break();
        }

        /// <summary>
        /// Runs in the order detach, dispose, clear. A second call does nothing, because Operator
        /// is then null.
        /// </summary>
        protected virtual void CancelOps()
        {
            if (Operator == null)
                return;

            Operator.Detach();
            Operator.Dispose();
            Operator = null;
        }

        /// <summary>
        /// Registers the actions in the order Face, Plane, Free, KeyPoint and only then runs the
        /// base action setup. Subclasses call this last in their own SetUpActions.
        /// </summary>
        protected virtual void SetUpActionsStandardSet()
        {
            actFace = new Action
            {
                Name = "Face",
                Text = "Face",
                ShowShortcut = true,
                Image = Properties.Resources._16_Face.ToBitmap(),
                GlobalShortCut = false,
            };

            actPlane = new Action
            {
                Name = "Plane",
                Text = "Plane",
                ShowShortcut = true,
                Image = Properties.Resources._16_SurfacePos.ToBitmap(),
                GlobalShortCut = false,
            };

            actNothing = new Action
            {
                Name = "Free",
                Text = "Free",
                ShowShortcut = true,
                Image = Properties.Resources._16_Free1.ToBitmap(),
                GlobalShortCut = false,
            };

            actKeyPoint = new Action
            {
                Name = "KeyPoint",
                Text = "KeyPoint",
                ShowShortcut = true,
                Image = Properties.Resources._16_Keypoint.ToBitmap(),
                GlobalShortCut = false,
            };


            // Only Modeller and Documenter get shortcut mappings. Documenter maps no Plane
            // shortcut, and any other environment leaves all four actions unmapped.
            switch (RuntimeEnvironment)
            {
                case CmdRunEnv.Modeller:
                    actFace.MappedAction = MappableAction.SelectHelperFace_Lib3D.ToString();
                    actPlane.MappedAction = MappableAction.SelectHelperPlane_Lib3D.ToString();
                    actKeyPoint.MappedAction = MappableAction.SelectHelperKeypoint_Lib3D.ToString();
                    actNothing.MappedAction = MappableAction.SelectHelperFreepoint_Lib3D.ToString();
                    break;
                case CmdRunEnv.Documenter:
                    actFace.MappedAction = MappableAction.SelectHelperFace_Lib3D.ToString();
                    actKeyPoint.MappedAction = MappableAction.SelectHelperKeypoint_Lib3D.ToString();
                    actNothing.MappedAction = MappableAction.SelectHelperFreepoint_Lib3D.ToString();
                    break;
            }

            if (!_hideHelpers)
            {
                actFace.Execute += new EventHandler(actFace_Execute);
                actPlane.Execute += new EventHandler(actPlane_Execute);
                actKeyPoint.Execute += new EventHandler(actKeyPoint_Execute);
                actNothing.Execute += new EventHandler(actNothing_Execute);
            }

            _actionListProvider.AddAction(actFace);
            _actionListProvider.AddAction(actPlane);
            _actionListProvider.AddAction(actNothing);
            _actionListProvider.AddAction(actKeyPoint);

            base.SetUpActions();
        }
        /// <summary>
        /// Example: with helpers shown, no clip plane selected and _showPlaneFace true, the list is
        /// Face, Plane, Free, KeyPoint. If a clip plane is selected or _showPlaneFace is false,
        /// only Free and KeyPoint remain. With _hideHelpers set, the list is empty.
        /// </summary>
        protected override List<ActionControlBase> CreateExposedActionList()
        {
            List<ActionControlBase> list = new List<ActionControlBase>();
            
            if (!_hideHelpers)
            {
                // A null Operator counts as "no clip plane selected", so Face and Plane are
                // offered before the operator exists.
                if (Operator == null || !Operator.ClipPlaneSelected)
                {
                    if (_showPlaneFace)
                    {
                        list.Add(CreateRadio_Face(_helperType));
                        list.Add(CreateRadio_Plane(_helperType));
                    }
                }

                list.Add(CreateRadio_Nothing(_helperType));
                list.Add(CreateRadio_KeyPoint(_helperType));
            }

            return list;
        }
        /// <summary>
        /// Each helper handler stores the choice, pushes it to the operator and marks its own
        /// action as checked. Operator must be non-null when the action fires.
        /// </summary>
        protected virtual void actFace_Execute(object sender, EventArgs e)
        {
            _helperType = Base3DConstructWithHelpers.HelperTypes.Face;
            Operator.HelperType = _helperType;
            ActHelper.NotifyChecked(actFace);
        }

        protected virtual void actKeyPoint_Execute(object sender, EventArgs e)
        {
            _helperType = Base3DConstructWithHelpers.HelperTypes.KeyPoint;
            Operator.HelperType = _helperType;
            ActHelper.NotifyChecked(actKeyPoint);
        }

        protected virtual void actNothing_Execute(object sender, EventArgs e)
        {
            _helperType = Base3DConstructWithHelpers.HelperTypes.Nothing;
            Operator.HelperType = _helperType;
            ActHelper.NotifyChecked(actNothing);
        }

        protected virtual void actPlane_Execute(object sender, EventArgs e)
        {
            _helperType = Base3DConstructWithHelpers.HelperTypes.Plane;
            Operator.HelperType = _helperType;
            ActHelper.NotifyChecked(actPlane);
        }

        /// <summary>
        /// Each CreateRadio_* method puts its action in the shared "aCat" group and checks it only
        /// when selectedHelper names that helper, so at most one of the four starts checked.
        /// </summary>
        protected ActionControlRadio CreateRadio_Face(Base3DConstructWithHelpers.HelperTypes selectedHelper)
        {
            return ActHelper.CreateRadio(actFace, "aCat", "Face", selectedHelper == Base3DConstructWithHelpers.HelperTypes.Face);
        }
        protected ActionControlRadio CreateRadio_Plane(Base3DConstructWithHelpers.HelperTypes selectedHelper)
        {
            return ActHelper.CreateRadio(actPlane, "aCat", "Plane", selectedHelper == Base3DConstructWithHelpers.HelperTypes.Plane);
        }
        protected ActionControlRadio CreateRadio_KeyPoint(Base3DConstructWithHelpers.HelperTypes selectedHelper)
        {
            return ActHelper.CreateRadio(actKeyPoint, "aCat", "KeyPoint", selectedHelper == Base3DConstructWithHelpers.HelperTypes.KeyPoint);
        }
        protected ActionControlRadio CreateRadio_Nothing(Base3DConstructWithHelpers.HelperTypes selectedHelper)
        {
            return ActHelper.CreateRadio(actNothing, "aCat", "Free", selectedHelper == Base3DConstructWithHelpers.HelperTypes.Nothing);
        }

        /// <summary>
        /// Yields the requested radios in the order Face, Plane, Free, KeyPoint. As an iterator it
        /// builds nothing until the result is enumerated, and it reads the action fields at that
        /// time.
        /// </summary>
        protected IEnumerable<ActionControlBase> CreateRadio_Helpers(bool face, bool plane, bool free, bool keypoint, Base3DConstructWithHelpers.HelperTypes selectedHelper )
        {
            if (face)
                yield return CreateRadio_Face(selectedHelper);

            if (plane)
                yield return CreateRadio_Plane(selectedHelper);

            if (free)
                yield return CreateRadio_Nothing(selectedHelper);

            if (keypoint)
                yield return CreateRadio_KeyPoint(selectedHelper);
        }
    }
}
