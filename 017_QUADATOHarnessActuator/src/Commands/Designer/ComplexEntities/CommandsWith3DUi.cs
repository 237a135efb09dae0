/*
 * Runs designer commands that build and edit complex entities in the 3D view and move them through
 * a clipboard file. The UI-control base makes a selection control in Execute, lets the user pick
 * occurrences through a select operator and select-set events, and on Finish turns the choice into
 * sub-commands that it queues and runs. The Add command builds such sub-commands, and the dynamic
 * add command does the actual add and remove for undo and redo. Copy places plain occurrences in a
 * temporary complex entity, exports it with the selected entities to a file and publishes the
 * path. Paste imports that file again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Properties;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.ComplexEntities;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Core.Serialization.FlexStream;
using QUADATO.Harness.Actuator.Commands.Designer.ComplexEntities;

namespace QUADATO.Harness.Actuator.Commands.Designer.ComplexEntities
{
    #region Base

    /// <summary>
    /// Base for complex-entity commands driven by a selection control. The order is Execute, then
    /// Finish or Break, and each of these clears the organizer's select and highlight sets.
    /// </summary>
    public abstract class CmdD3DComplexEntityWithUIControlBase : CmdD3DComplexEntityBase
    {

    #region Members

        /// <summary>
        /// Complex-entity representatives of the occurrences passed to the constructor, with nulls
        /// and duplicates removed.
        /// </summary>
        protected List<BaseOccurrence> _ssOccs;
        /// <summary>
        /// Occurrences the user chose; CmdD3DComplexEntityAdd removes the entity's existing
        /// occurrences from it when it builds sub-commands.
        /// </summary>
        protected List<BaseOccurrence> _chosenOccs;
        /// <summary>
        /// Set by HookEvents so that UnhookEvents removes handlers only after they were added; a
        /// second UnhookEvents call does nothing.
        /// </summary>
        private bool _unhookRequired = false;
        /// <summary>
        /// Created in Execute and set back to null by DisposeControl, so a null value means no
        /// control is live.
        /// </summary>
        protected IOccurrenceSelector _ceCtrl;

    #endregion

    #region plumbing

        /// <summary>
        /// Called on every SelectionChanged of the organizer's select set while the events are
        /// hooked.
        /// </summary>
        protected abstract void OnSelectSetChanged();

        /// <summary>
        /// The result is added to _subCommands and executed in Finish, after the control has been
        /// disposed.
        /// </summary>
        protected abstract IEnumerable<IUndoable> CreateSubCommands();

        /// <summary>
        /// Execute calls CreateControl and then LoadControl, both before base.Execute runs.
        /// </summary>
        protected abstract IOccurrenceSelector CreateControl();

        protected abstract void LoadControl(IOccurrenceSelector ctrl);

    #endregion

    #region CTOR,DTOR

        protected CmdD3DComplexEntityWithUIControlBase(FlexDesigner designer
                                                      , IEnumerable<BaseOccurrence> selectedOccs
                                                      ) : this(designer, null, selectedOccs) { }

        protected CmdD3DComplexEntityWithUIControlBase(FlexDesigner designer
                                                      , OccComplexEntity cpxEntity
                                                      )
            : this(designer, cpxEntity, null) { }

        protected CmdD3DComplexEntityWithUIControlBase(FlexDesigner designer
                                                      , OccComplexEntity cpxEntity
                                                      , IEnumerable<BaseOccurrence> selectedOccs
                                                      ) : base(designer, cpxEntity)
        {
            // EmptyIfNull covers the constructors that pass null. Two occurrences with the same
            // representative give one entry.
            _ssOccs = selectedOccs.EmptyIfNull().Select(occ => occ.GetComplexEntityRepresentative()).WhereNotNull().Distinct().ToList();
        }

    #endregion

        protected override bool ShowProceedButton
        {
            get { return true; }
        }

    #region Execute...Dispose

        /// <summary>
        /// The control is created and loaded before base.Execute, so it is already in place when
        /// the base runs. The select and highlight sets are then cleared, so no earlier selection
        /// carries over.
        /// </summary>
        public override void Execute()
        {
            _ceCtrl = CreateControl();
            _ceCtrl.SetupIcons(QUADATO.Harness.Common.IoC.SimpleIoCContainer
                                        .GetInstance<IconProvider>(FlexBaseOrganizer.GetTreeviewIoCKey(_organizer)));
            LoadControl(_ceCtrl);

            base.Execute();

            ClearHLSS();
        }

        /// <summary>
        /// The control is disposed and the sets cleared first. Then the sub-commands are built from
        /// the current state and run before the base finish.
        /// </summary>
        public override void Finish()
        {
            DisposeControl();
            ClearHLSS();

            _subCommands.AddCommands(CreateSubCommands());
            _subCommands.Execute();

            base.Finish();
        }

        /// <summary>
        /// Cancels the command with no sub-commands. It also removes the select-set handler and the
        /// selection filter, which Finish does not do.
        /// </summary>
        public override void Break()
        {
            DisposeControl();
            UnhookEvents();
            ClearHLSS();
            base.Break();
        }

    #endregion

        /// <summary>
        /// A right click in the 3D view acts like the proceed button.
        /// </summary>
        protected override Base3DOper CreateOperator()
        {
            var opr = new OpD3DSelectEntities(this.Designer);
            opr.MouseClick_R += op_MouseClick_R;
            return opr;
        }

        /// <summary>
        /// The handler is removed only when the operator really is an OpD3DSelectEntities; the base
        /// then destroys it.
        /// </summary>
        protected override void DestroyOperator()
        {
            var opr = _oper as OpD3DSelectEntities;
            if (opr != null)
            {
                opr.MouseClick_R -= op_MouseClick_R;
            }

            base.DestroyOperator();
        }

        /// <summary>
        /// The selection control is offered as a custom action in the command group, but only while
        /// it exists.
        /// </summary>
        protected override System.Collections.Generic.List<ActionControlBase> CreateExposedActionList()
        {
            var list = base.CreateExposedActionList();
            if (_ceCtrl != null)
            {
                list.Add(new Primitives.ActionControls.ActionControlCustom(ACTION_GROUP_COMMAND, "stringid", _ceCtrl as System.Windows.Forms.Control));
            }
            return list;
        }

        /// <summary>
        /// Registers CanSelectOcc as the filter for both selecting and highlighting, so the user
        /// can only pick occurrences the subclass accepts.
        /// </summary>
        protected void HookEvents()
        {
            _organizer.SelectSet.SelectionChanged += SelectSet_SelectionChanged;
            base.RegisterSelectHighlight(p => CanSelectOcc(p), p => CanSelectOcc(p));
            _unhookRequired = true;
        }

        protected void UnhookEvents()
        {
            if (_unhookRequired)
            {
                _organizer.SelectSet.SelectionChanged -= SelectSet_SelectionChanged;
                UnregisterSelectHighlight();
            }
            _unhookRequired = false;
        }

        void SelectSet_SelectionChanged(object sender, EventArgs e)
        {
            OnSelectSetChanged();
        }

        /// <summary>
        /// Does nothing when there is no organizer, so it can run during teardown.
        /// </summary>
        private void ClearHLSS()
        {
            if (_organizer == null)
                return;

            _organizer.SelectSet.Clear();
            _organizer.HighlightSet.Clear();
        }

        void op_MouseClick_R(object sender, FMouseEventArgs e)
        {
            OnProceedRequest();
        }

        /// <summary>
        /// Safe to call more than once: after the first call _ceCtrl is null and the method returns
        /// early.
        /// </summary>
        protected void DisposeControl()
        {
            if (_ceCtrl == null)
                return;

            ((IDisposable)_ceCtrl).Dispose();
            _ceCtrl = null;
        }
    }

    #endregion

    #region Add

    /// <summary>
    /// Add-only variant of the modify command: adding is allowed, removing is not, and the
    /// first-level action is set to true.
    /// </summary>
    public class CmdD3DComplexEntityAdd : CmdD3DComplexEntityModifyBase
    {

    #region CTOR,DTOR

        public CmdD3DComplexEntityAdd( FlexDesigner designer
                                     , OccComplexEntity cplxEntity
                                     , IEnumerable<BaseOccurrence> occs2add
                                     )
            : base( designer
                  , cplxEntity
                  , occs2add
                  )
        {
            _canAdd = true;
            _canRemove = false;
            _firstLvlAction = Tristate.isTrue;
        }

        /// <summary>
        /// Starts with no occurrences to add; the user picks them through the control.
        /// </summary>
        public CmdD3DComplexEntityAdd(
            FlexDesigner designer
          , OccComplexEntity cplxEntity
        )
            :this( designer
                 , cplxEntity
                 , Enumerable.Empty<BaseOccurrence>())
        { }

        /// <summary>
        /// Passes a null complex entity, which changes what CanSelectOcc allows.
        /// </summary>
        public CmdD3DComplexEntityAdd(
            FlexDesigner designer
          ,IEnumerable<BaseOccurrence> occs2add
        )
            : this(designer, null, occs2add)
        { }

    #endregion

        /// <summary>
        /// Empty until the command has finished. After that it gathers the occurrences of every
        /// dynamic add sub-command. A Break leaves it empty.
        /// </summary>
        public IEnumerable<BaseOccurrence> AddedOccurrences
        {
            get
            {
                if (!this.IsFinished)
                {
                    return Enumerable.Empty<BaseOccurrence>();
                }

                return this._subCommands
                           .OfType<CmdD3DComplexEntityAddDynamic>()
                           .SelectMany(c => c.Occurrences);
            }
        }

        #region CmdD3DComplexEntityBase Members

        /// <summary>
        /// The clone keeps the target entity but not the occurrences to add.
        /// </summary>
        protected override CmdD3DBaseWithOp CloneCommand()
        {
            return new CmdD3DComplexEntityAdd(this.Designer, ComplexEntity);
        }

        /// <summary>
        /// XOR flips the filter. With no target entity, null==true XOR !isCE selects only complex
        /// entities, e.g. true XOR false = true. With a target entity, false XOR !isCE selects only
        /// non-entity occurrences.
        /// </summary>
        protected override bool CanSelectOcc(BaseOccurrence occ)
        {
            return ( ComplexEntity == null) ^ !(occ.ObjectIs<OccComplexEntity>());
        }

        #endregion

        #region CmdD3DComplexEntityWithUIControlBase Members

        /// <summary>
        /// Occurrences already in the entity are removed before the rest are mapped to
        /// representatives, so a representative can still appear even if it is in the entity.
        /// Because this method is an iterator, the body runs only when AddCommands or its caller
        /// enumerates the result.
        /// </summary>
        protected override IEnumerable<IUndoable> CreateSubCommands()
        {
            var occs = _chosenOccs.Except(ComplexEntity.GetAllOccurrences())
                                  .Select(occ => occ.GetComplexEntityRepresentative())
                                  .WhereNotNull()
                                  .Distinct()
                                  .ToList();

            // The naming command is yielded first, so an empty entity gets its generated name
            // before the add command runs.
            if (ComplexEntity.IsEmpty)
            {
                CmdPropertyChange cmdName;
                if (CouldGenerateName(occs, out cmdName))
                    yield return cmdName;
            }

            yield return new CmdD3DComplexEntityAddDynamic(Designer, ComplexEntity, occs);

        }
        #endregion

        #region red

        /// <summary>
        /// Public access to the action list, which includes the selection control when it exists.
        /// </summary>
        public List<ActionControlBase> GetExposedActions()
        {
            return this.CreateExposedActionList();
        }

        internal IEnumerable<ActionControlBase> GetAditionalExposedActs()
        {
            return this.GetAditionalExposedActions();
        }

        #endregion

    }
    #endregion // CmdD3DComplexEntityAdd

    #region Dynamic

/// <summary>
/// Undoable add of occurrences to one complex entity. Execute either adds them and finishes, or
/// breaks without changing anything.
/// </summary>
public class CmdD3DComplexEntityAddDynamic : CmdD3DComplexEntityDynamicBase
    {
        #region member

        private List<BaseOccurrence> _occs;

        #endregion

        public CmdD3DComplexEntityAddDynamic(FlexDesigner designer
                                 , OccComplexEntity cpxEnt
                                 , IEnumerable<BaseOccurrence> occs) : base(designer, cpxEnt)
        {
            // Copies the input and drops nulls, so later changes to the caller's sequence do not
            // affect it.
            _occs = occs.WhereNotNull().ToList();
        }

        public List<BaseOccurrence> Occurrences
        {
            get { return _occs; }
        }

        #region CommandBase Members

        public override void Execute()
        {
            base.Execute();

            // If any occurrence already belongs to this entity, the whole command breaks and none
            // of the occurrences is added.
            if (this._occs.Any(o => o.GetComplexEntities().Contains(this._complexEnt)))
            {
                this.Break();
                return;
            }
            
            Redo();
            Finish(); // needed for exportation
        }

        /// <summary>
        /// The base redo runs before the add, and Undo removes in the reverse order, before the
        /// base undo.
        /// </summary>
        public override void Redo()
        {
            base.Redo();
            AddOccs(_occs);
        }

        public override void Undo()
        {
            RemoveOccs(_occs);
            base.Undo();
        }

        /// <summary>
        /// Occurrences returns null after Dispose.
        /// </summary>
        public override void Dispose()
        {
            if (_occs != null)
            {
                _occs.Clear();
            }
            this._occs = null;

            base.Dispose();
        }

        #endregion
    }
    #endregion // CmdD3DComplexEntityAddDynamic

    #region Cliboard

    /// <summary>
    /// Clipboard commands work on no fixed entity, so they pass null to the base. They read and
    /// write the complex-entity clipboard file through FileManager.
    /// </summary>
    public abstract class CmdD3DComplexEntityClipboard : CmdD3DComplexEntityDynamicBase
    {
        protected const FlexClipboard.Type CLIPBOARD_TYPE = FlexClipboard.Type.ClipboardComplexEntity;
        public const bool COMPRESSED = false;
        /// <summary>
        /// Bit in an occurrence's DisabledActions that CanCopy tests to block copying.
        /// </summary>
        private const int DISABLED_ACTION_EXPORT = 1024;

        public CmdD3DComplexEntityClipboard( FlexDesigner dsg
                                           ) : base( dsg
                                                   , null
                                                   )
        {}

        #region member

        /// <summary>
        /// Any old clipboard file is deleted before a new one is opened. On any exception the
        /// writer stays null and the result is false.
        /// </summary>
        protected bool OpenClipboardFileForWrite(out IFlexWriter writer)
        {
            writer = null;

            try
            {
                var filename = FlexClipboard.ComplexEntityFileName;
                if (QUADATO.Harness.IO.FlexIOBase.FileExists(filename))
                {
                    FileManager.DeleteFile(filename);
                }

                writer = FileManager.OpenUpdate(filename
                                                   , FlexStreamFileType.Misc
                                                   , COMPRESSED
                                                   , 512
                                                   , true
                                                   , 500f
                                                   );
                return true;
            }
            catch
            { 
                // may be blocked by other QUADATO instances
            }

            return false;
        }

        /// <summary>
        /// Uses the file path of the first compatible clipboard type that has one. If there is
        /// none, the reader is null and the result is false.
        /// </summary>
        protected bool OpenClipboardFileForRead(out IFlexReader reader)
        {
            string filename = GetCompatibleEnvTypes(Designer)
                                            .Select(type => FlexClipboard.GetCompatibleFilePath(type, null))
                                            .WhereNotNull()
                                            .FirstOrDefault();

            reader = filename != null ? FileManager.OpenRead(filename
                                                                 , COMPRESSED
                                                                 )
                                      : null;

            return (reader != null);
        }

        protected void CloseClipboardFile(IFlexWriter writer)
        {
            FileManager.FinalizeWriterStream(writer, true);
        }

        protected void CloseClipboardFile(IFlexReader reader)
        {
            FileManager.FinalizeReader(reader);
        }

        #endregion

        /// <summary>
        /// True only if no occurrence has the export-disabled bit set; an empty selection gives
        /// true.
        /// </summary>
        public static bool CanCopy(IEnumerable<BaseOccurrence> selected)
        {
            return selected.All(o => !QUADATO.Harness.Core.Utils.Utils.TestFlag((int)o.DisabledActions, DISABLED_ACTION_EXPORT));
        }

        public static bool CanPaste(FlexDesigner dsg)
        {
            return GetCompatibleEnvTypes(dsg).Any(et => FlexClipboard.ContainsCompatibleData(et, null));
        }

        /// <summary>
        /// Strips the complex-entity bit from the view's input types, splits the rest into single
        /// flags and adds the complex-entity bit back to each one. Example: input A|B|CE gives A|CE
        /// and B|CE. With no designer or view the result is empty.
        /// </summary>
        private static IEnumerable<FlexClipboard.Type> GetCompatibleEnvTypes(FlexDesigner dsg)
        {
            IEnumerable<FlexClipboard.Type> types = Enumerable.Empty<FlexClipboard.Type>();
            if (dsg != null && dsg.CurrentView != null)
            {
                types = QUADATO.Harness.Core.Utils.Utils
                                    .GetFlags((int)(dsg.CurrentView.SupportedClipBoardTypeIn
                                                    & ~FlexClipboard.Type.ClipboardComplexEntity) // discard compound type
                                             , typeof(FlexClipboard.Type))
                                            .Cast<FlexClipboard.Type>()
                                            .Select(ctype => ctype | FlexClipboard.Type.ClipboardComplexEntity);
            }
            return types;
        }
    }

    public class CmdD3DComplexEntityCopy : CmdD3DComplexEntityClipboard
    {
        #region CTOR,DTOR

        public CmdD3DComplexEntityCopy(FlexDesigner dsg
                                      ,IEnumerable<BaseOccurrence> selectedOccs
                                      ) : base(dsg)
        {
            // Snapshot of the selection, taken once when the command is built.
            _selected = selectedOccs.ToList();
        }

        #endregion

        #region member

        private List<BaseOccurrence> _selected;

        /// <summary>
        /// The selection is split into complex entities, which are exported directly, and other
        /// occurrences, which go through the temporary entity.
        /// </summary>
        IEnumerable<OccComplexEntity> SelectedCEs 
        { 
            get { return _selected.OfType<OccComplexEntity>();  }
        }
        IEnumerable<BaseOccurrence> SelectedOccs 
        { 
            get { return _selected.Where(bo => !bo.ObjectIs<OccComplexEntity>()); }
        }
        #endregion

        #region CmdD3DComplexEntityClipboard Members

        public override void Execute()
        {
            base.BlockDocDirtyChange(); // exports through QUADATO API induce dirty change

            base.Execute();

            // dehighlight selected occs before they're copied
            var hl = _selected.Where(p => p.IsHighlighted).ToList();

            hl.ForEach(o => o.OnDeHighlight());

            IFlexWriter writer;
            // If the file cannot be opened, the command breaks and dirty tracking is unblocked
            // before returning, so the document is not left blocked.
            if (!OpenClipboardFileForWrite(out writer))
            {
                this.Break();

                base.UnblockDocDirtyChange();
                return;
            }

            // A temporary complex entity, named after the designer, holds the plain selected
            // occurrences so they can be exported like an entity.
            var cecmd = new CmdD3DComplexEntityCreateDynamic(Designer, false);
            cecmd.Execute();
            OccComplexEntity dymmy = cecmd.Occurrence as OccComplexEntity;
            dymmy.Name = this.Designer.Name;

            // CESelector widens the plain selection to its mandatory occurrences before they are
            // added to the temporary entity.
            new CmdD3DComplexEntityAddDynamic(Designer, dymmy
                                                      , new CESelector(dymmy)
                                                                  .GetMandatoryOccurrences(SelectedOccs.ToList()
                                                                                          )
                                                      ).Execute();

            // The temporary entity is exported after the selected entities. An entity with no
            // occurrences is not written.
            new CmdD3DComplexEntityExportDynamic( Designer
                                                , SelectedCEs.Append(dymmy) // export ComplexEntity if at least one occ is exportable
                                                             .Where(c => c.GetAllOccurrences().Any())
                                                , writer
                                                ).Execute();

            // The file is finished before its path is put on the clipboard.
            CloseClipboardFile(writer);

            // The data is tagged with the view's output types plus the complex-entity bit, which
            // is the bit CanPaste checks for when it reads.
            FlexClipboard.SetClipboardData( Designer.CurrentView.SupportedClipBoardTypeOut
                                          | FlexClipboard.Type.ClipboardComplexEntity
                                          , writer.FilePath );

            // rehighlight selected after they've been copied
            hl.ForEach(o => o.OnHighlight());

            // The temporary entity is deleted again, and the copy ends with Break rather than
            // Finish.
            CommandBase delDummy = new CmdDeleteOcc(this.Designer, dymmy);
            delDummy.Execute();
            delDummy.Dispose();
            this.Break();

            base.UnblockDocDirtyChange();
        }

        #endregion
    }
    #endregion // CmdD3DComplexEntityCopy

    #region Paste

    /// <summary>
    /// Imports clipboard complex entities into the designer and keeps the import command so it can
    /// undo, redo and dispose it.
    /// </summary>
    public class CmdD3DComplexEntityPaste : CmdD3DComplexEntityClipboard
    {
        public CmdD3DComplexEntityPaste(FlexDesigner dsg) : base(dsg)
        {
            _repeatable = false;
            _render = true;
        }

        #region CommandBase Members

        public override void Execute()
        {
            base.Execute();

            IFlexReader reader;
            // Because of short-circuiting, the file is opened only when CanPaste finds compatible
            // data.
            if (!CanPaste(this.Designer) || !OpenClipboardFileForRead(out reader))
            {
                this.Break();
                return;
            }

            // Kept in a field because Undo, Redo and Dispose all act on this import.
            _importCmd = new CmdD3DComplexEntityImportDynamic(this.Designer, reader);
            _importCmd.Execute();

            RenderControl();

            CloseClipboardFile(reader);

            Finish();
        }

        /// <summary>
        /// Stays null when Execute breaks, which is why every use has a null check.
        /// </summary>
        CmdD3DComplexEntityImportDynamic _importCmd;

        public override void Dispose()
        {
            _importCmd?.Dispose();

            base.Dispose();
        }

        /// <summary>
        /// The base redo runs before the import redo, and the view is redrawn afterwards. Undo
        /// reverses the import before the base undo.
        /// </summary>
        public override void Redo()
        {
            base.Redo();
            _importCmd?.Redo();

            RenderControl();
        }

        public override void Undo()
        {
            _importCmd?.Undo();

            RenderControl();
            base.Undo();
        }

        #endregion
    }

    #endregion
}
