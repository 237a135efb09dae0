using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.Actuator.Commands.BaseCommands
{
    /// <summary>
    /// Graphics-aware base: remembers the view and its scene, and redraws after undo, redo, finish
    /// and break when rendering is allowed.
    /// </summary>
    public abstract class BaseRecordableCommandGraph : BaseRecordableCommand, IRecordableGraphicsCommand, IRenderSuppressible
    {
        #region data request

        AbortRequestImpl _reqAbort;
        ProceedRequest _reqProceed;

        #endregion

        protected BaseRecordableCommandGraph()
        {
            // Without a view there is nothing to draw, so rendering starts off.
            AllowRender = false;
        }

        protected BaseRecordableCommandGraph(IGraphicsControl view)
        {
            RedPillMod.Assert(view != null, "dev.owner", "View should be passed to command constructor!");

            View = view;
            AllowRender = true;
            if (view != null)
            {
                ConstructionParent = view.ConstructionVolWYSIWYG;
                ParentRenderable = view.Scene; // store the view's scene at the command construction time - as the current scene may get replaced when trees are changing (alteration, compare, ...)
            }
        }

        public IGraphicsControl View { get; private set; }

        public void SetGraphicsControl(IGraphicsControl ctrl)
        {
            // Null keeps the old view; AllowRender then tracks whether any view is present,
            // overriding an earlier suppression.
            View = ctrl ?? View;
            AllowRender = View != null;
            if (View != null)
            {
                ConstructionParent = View.ConstructionVolWYSIWYG;
                ParentRenderable = View.Scene; // store the view's scene at the command construction time - as the current scene may get replaced when trees are changing (alteration, compare, ...)
            }
        }

        protected bool ProceedEnabled
        {
            // False while no proceed request has been created; setting it before then is ignored.
            get { return _reqProceed != null && _reqProceed.ActionEnabled; }
            set
            {
                if (_reqProceed != null)
                {
                    _reqProceed.ActionEnabled = value;
                }
            }
        }

        protected DataRequest<ProceedData> CreateProceedRequest(System.Action onProceed)
        {
            // The request is created once; later calls return it and ignore the new callback.
            return _reqProceed ?? (_reqProceed = new ProceedRequest(this, onProceed));
        }

        protected override DataRequest<AbortData> CreateAbortRequest()
        {
            // One abort request per command; answering it breaks the command.
            return _reqAbort ?? (_reqAbort = new AbortRequestImpl(this, Break));
        }

        #region parent

        /// <summary>
        /// the renderable, that shoud aims as parent to each new renderable created in this command
        /// </summary>
        protected IRenderable ConstructionParent { get; set; }

        /// <summary>
        /// store parent of view renderable of command at the command
        /// construction time
        /// </summary>
        protected IRenderable ParentRenderable { get; private set; }

        #endregion

        protected override BaseRecordableCommand FillClone(BaseRecordableCommand brc)
        {
            if (brc is BaseRecordableCommandGraph recordableGraphicsCommand)
                recordableGraphicsCommand.SetGraphicsControl(View);

            // Unlike other overrides this does not call base.FillClone.
            return brc;
        }

        #region redraw

        public override void Undo()
        {
            base.Undo();

            RenderControl();
        }

        public override void Redo()
        {
            base.Redo();

            RenderControl();
        }

        public override void Finish()
        {
            // Render happens before base.Finish and base.Break, while the command is still active.
            RenderControl();
            base.Finish();
        }

        public override void Break()
        {
            RenderControl();
            base.Break();
        }

        #region IRenderSuppressible

        protected bool _render = true;

        public bool AllowRender
        {
            get
            {
                return _render;
            }
            set
            {
                _render = value;
            }
        }

        #endregion

        protected void RenderControl()
        {
            // No redraw when suppressed by a composite or when no view is attached.
            if (AllowRender && View != null)
            {
                View.Render();
            }
        }

        #endregion
    }
}
