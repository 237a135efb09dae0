/*
 * Contains the batch command that runs platform panel imports and an updater that turns
 * differences between an occurrence and its model line into commands. The batch suspends tree view
 * updates while it executes, undoes or redoes. It turns rendering off in each sub-command as that
 * sub-command finishes, and redraws its own view after undo or redo. The updater yields a
 * property-change command and, if needed, a command that moves the occurrence and its attached
 * parts into the harness its model line belongs to.
 */
using QUADATO.Harness.ProjectCore.Occurrences;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Props;



using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Designer.Import.P8Import.PropertyUpdaters;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Extensions;
using System.Collections;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Common;
using QUADATO.Harness.PlatformCore.DataModels;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import.P8Import
{
    /// <summary>
    /// Tree view updates are disabled in Execute and enabled again only in Finish or Break, so one
    /// of those must end every run.
    /// </summary>
    public class CmdD3DPlatformImportPanelMulti : CommandBatchMulticommand, IRenderSuppressible
    {
        private IGraphicsControl _view = null;

        public CmdD3DPlatformImportPanelMulti(IUserInputProvider inputProvider, IGraphicsControl grControl = null) : 
            base(inputProvider, new Command[] { })
        {
            _view = grControl;
            // Rendering starts enabled only when a graphics control was given, since RenderControl
            // has nothing to draw otherwise.
            AllowRender = _view != null;

            base.CancelProgressOnBreak = false;
            base.SupressRender = false;
            _repeatable = false;
            this.RequiresWaitCursor = false;
        }

        public bool AllowRender { get; set; }

        public override void Finish()
        {
            base.EnableTreeViewUpdate();
            base.BaseFinish();
        }

        public override void Break()
        {
            base.EnableTreeViewUpdate();
            base.BaseBreak();
            base.Break();
        }

        public override void Undo()
        {
            base.DisableTreeViewUpdate();
            base.Undo();
            base.EnableTreeViewUpdate();
            RenderControl();
        }

        public override void Redo()
        {
            base.DisableTreeViewUpdate();
            base.Redo();
            base.EnableTreeViewUpdate();
            RenderControl();
        }


        public override void Execute()
        {
            base.DisableTreeViewUpdate();
            base.Execute();
        }

        public override void Dispose()
        {
            _view = null;
            base.Dispose();
        }


        /// <summary>
        /// Affects only the sub-commands already in Commands that implement IRenderSuppressible;
        /// commands added later keep their own setting.
        /// </summary>
        public void AllowRenderToSubcommands(bool value)
        {
            this.Commands.OfType<IRenderSuppressible>().ForEach(cmd => cmd.AllowRender = value);
        }

        protected override void CmdHandler_SubCommandStarting(object sender, CommandFinishedEventArgs e)
        {
            // Subscribers hear of a starting sub-command before the base handler processes it.
            OnSubcommandStart?.Invoke(sender, e);
            base.CmdHandler_SubCommandStarting(sender, e);
        }

        protected override void CmdHandler_SubCommandFinished(object sender, SubCommandFinishEventArgs e)
        {
            IRenderSuppressible cmdFinished = e?.Command as IRenderSuppressible;
            if (cmdFinished != null)
            {
                // A finished sub-command is stopped from rendering, so after the batch it no
                // longer redraws on its own.
                cmdFinished.AllowRender = false;
            }
            base.CmdHandler_SubCommandFinished(sender, e);
        }

        private void RenderControl()
        {
            // After undo or redo the view is redrawn once, and only when rendering is allowed and
            // a view exists.
            if (this.AllowRender == true)
            {
                _view?.Render();
            }
        }

        // Events
        public event CommandFinishedEventHandler OnSubcommandStart;
    }

    #region OccurrenceUpdater

    /// <summary>
    /// Compares one occurrence with its platform model line and yields the commands that bring the
    /// occurrence in line with it.
    /// </summary>
    public class OccurrenceUpdater
    {
        private readonly BaseOccurrence _occ;
        private readonly BaseLine _model;
        private readonly PlatformDataSearcher _dataSearcher;
        private readonly ChangedItemFactory _chFactory;

        public OccurrenceUpdater(
            BaseOccurrence occ, 
            BaseLine model, 
            PlatformDataSearcher dataSearcher)
        {
            _occ = occ;
            _model = model;
            _dataSearcher = dataSearcher;
            _chFactory = new ChangedItemFactory(occ, model);
        }

        /// <summary>
        /// Runs lazily, so nothing is compared until the result is enumerated. The property-change
        /// command always comes first. A harness command follows only for a full update, and only
        /// when the occurrence's parent harness differs from the harness found for the model's
        /// harness line.
        /// </summary>
        public IEnumerable<Command> GetUpdateCommands(bool identifyingPropsOnly)
        {
            UpdatePropertyFlags flags = identifyingPropsOnly
                ? UpdatePropertyFlags.Identifying
                : UpdatePropertyFlags.All;

            var xcutCmd = new CmdPropertyChange(null, false, false);
            xcutCmd.AddChangedItems(GetChangedItems(flags));

            yield return xcutCmd;
            if (identifyingPropsOnly)
            {
                yield break;
            }

            OccHarness homeHarness = FindModelHarness();
            if (_occ.GetParentHarness() != homeHarness)
            {
                yield return GetHarnessUpdateCommand(homeHarness);
            }
        }

        private IEnumerable<ChangedItem> GetChangedItems(UpdatePropertyFlags flags)
        {
            // A missing occurrence or model gives an empty change list, so the property-change
            // command carries no changes.
            return _occ == null || _model == null
                ? Enumerable.Empty<ChangedItem>()
                : _chFactory.GetChangedItems(flags);
        }

        private OccHarness FindModelHarness()
        {
            var harness = (BaseLine)_model.GetHarnessLine();
            // Returns null when the harness line has no matching occurrence or the match is not an
            // OccHarness.
            return _dataSearcher.FindOccurrence(harness) as OccHarness;
        }

        private Command GetHarnessUpdateCommand(OccHarness harness)
        {
            // Recursive propagation is requested only for surface protection occurrences.
            bool recursive = _occ is OccSurfaceProtectionBase;

            // The occurrence itself is listed first, followed by all parts attached to it at any
            // depth, or by none if that list is null.
            var occs = _occ
                .GetAllAttachedPartsRecursively()
                .EmptyIfNull()
                .Prepend(_occ);

            return new CmdD3DPropagateHarnessID(
                _occ.ParentOrganizer,
                occs,
                harness,
                recursive);
        }
    }

    #endregion
}
