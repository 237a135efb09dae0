/*
 * Commands that import complex entities from a file and that add or remove occurrences of complex
 * entities. The import command asks for a path, opens a reader and builds a dynamic subcommand.
 * That subcommand reads the file into a separate FlexComplexEntity, turns it into a
 * ComplexEntityDiff, merges the diff into the designer, and redoes or undoes through it. The
 * modify and remove commands first collect a complex entity and occurrences through a selector
 * control, stored in the shared _chosenOccs and _ssOccs. The remove command then creates one
 * dynamic remove subcommand per chosen entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.IO;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.IO;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.CableUnits;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.ComplexEntities;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;

namespace QUADATO.Harness.Actuator.Commands.Designer.ComplexEntities
{

    #region  CmdD3DComplexEntityImport

    public class CmdD3DComplexEntityImport : CmdD3DComplexEntityExchangeBase
    {
        public CmdD3DComplexEntityImport(FlexDesigner organizer) : base(organizer, null)
        { }
        /// <summary>
        /// Returns true only when a file was chosen, because a cancelled dialog leaves path empty.
        /// After a successful choice, InitialDirectory moves to the file's parent folder so the
        /// next browse starts there.
        /// </summary>
        protected override bool BrowsePath(out string path)
        {
            path                = string.Empty;
            OpenFileDialog dlg  = new OpenFileDialog { Filter = FileFilter, InitialDirectory = InitialDirectory };
            if (FlexIO.Browse(dlg, _organizer.CurrentView.FindForm()) == DialogResult.OK)
            {
                path                = dlg.FileName;
                InitialDirectory    = FlexIOBase.GetParentPath(path);
            }
            return path.Length > 0;
        }
        public override void Finish()
        {
            RenderControl();
            base.Finish();
        }
        protected override CmdD3DComplexEntityExchangeDynamicBase CreateExchangeSubcomand(IFlexReader file)
        { return new CmdD3DComplexEntityImportDynamic(Designer, file); }
        protected override IFlexReader OpenFile(string path)
        { return FileManager.OpenRead(path, true); }
        protected override void CloseFile(IFlexReader file)
        { FileManager.FinalizeReader(file); }

        protected override CmdD3DBaseWithOp CloneCommand()
        { return new CmdD3DComplexEntityImport(Designer); }
    }

    #endregion

    #region  CmdD3DComplexEntityImportDynamic
    public class CmdD3DComplexEntityImportDynamic : CmdD3DComplexEntityExchangeDynamicBase
    {
        /// <summary>
        /// Holds the occurrences read from the file. It stays null unless DoExchange loaded
        /// successfully, and it is cleared in Dispose. Redo and Undo rely on it being set.
        /// </summary>
        internal ComplexEntityDiff _diff;
        public CmdD3DComplexEntityImportDynamic(FlexDesigner organizer, IFlexReader file) : base(organizer, Enumerable.Empty<OccComplexEntity>(), file)
        {}

        protected override bool DoExchange(FlexContainer cont)
        {
            FlexComplexEntity org               = new FlexComplexEntity(cont, Designer.GetRuntimeEnvironment());
            // LoadException is cleared first, so HandleExchangeErrors only sees an exception
            // raised by this read.
            FlexProject.LoadException           = null;
            org.Lock();

            Dictionary<string, BaseOccurrence> occsDictionary                     = new Dictionary<string, BaseOccurrence>();
            Dictionary<string, FlexBaseOrganizer> orgsDictionary = new Dictionary<string, FlexBaseOrganizer>();

            // These dictionaries are installed on SelfControler only for Read and CreateFull, and
            // are reset to null before anything is registered or merged.
            SelfControler<BaseOccurrence>.UseAlternativeHash(occsDictionary);
            SelfControler<FlexBaseOrganizer>.UseAlternativeHash(orgsDictionary);

            bool read = org.Read(DataReaderRequest.Full);
            // Content whose source environment is Extended is refused when the designer runs
            // Standard. Every other combination is accepted.
            bool wrongEnv = org.SourceEnvironment == CmdRunEnv.Extended && Designer.GetRuntimeEnvironment() == CmdRunEnv.Standard;
            bool loaded = read & !wrongEnv;

            if (loaded)
                _diff               = ComplexEntityDiff.CreateFull(org, Designer);

            SelfControler<BaseOccurrence>.UseAlternativeHash(null);
            SelfControler<FlexBaseOrganizer>.UseAlternativeHash(null);


            if (loaded)
            {
                // The designer's import database is loaded, the file's import database is merged
                // into it, and the result is saved back into the designer's library pool.
                if (org.LibraryPool != null)
                {
                    ImportDatabase importDb = ImportDatabase.LoadWith(Designer.LibraryPool);
                    importDb.Merge(ImportDatabase.LoadWith(org.LibraryPool));
                    importDb.SaveWith(Designer.LibraryPool);
                }
                // Order matters here. The diff is renumbered and registered, and the loading
                // context is moved, before Redo merges it into the designer. Renaming and
                // post-paste adjustment run after the merge.
                _diff.Renumber(org.SceneGraphicsRenumber);
                _diff.Occurrences.ForEach(bo => bo.Register());
                org.LoadingContext.MoveTo(Designer.LoadingContext);
                Redo();
                RenameComplexEntities(_diff.Occurrences.OfType<OccComplexEntity>());
                AdjustOccurrences(Designer, _diff.Occurrences);
            }
            // Release pairs with the Lock above and runs on both the success and the failure path.
            org.Release();

            if (loaded)
                return true;
            
            HandleExchangeErrors(wrongEnv);
            return false;
        }

        /// <summary>
        /// Messages are chosen in this order: environment mismatch, wrong version (with the version
        /// appended), open error (its own message), and otherwise a generic error. LoadException is
        /// cleared after the version and open-error messages.
        /// </summary>
        protected virtual void HandleExchangeErrors(bool wrongEnv)
        {
            if (wrongEnv)
            {
                FlexMessageBox.Warning("Commands", "CannotPasteCE");
                return;
            }
            if (FlexProject.LoadException is WrongVersionException)
            {
                FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR ,
                    Singleton<LRS>.Instance["Studio", "ComplexEntityCannotBeOpened-OldVersion", "ComplexEntityCannotBeOpened-OldVersion"] + $" [{(FlexProject.LoadException as WrongVersionException).Version}]"); 
                FlexProject.LoadException = null;
            }
            else if (FlexProject.LoadException is OpenErrorExceptionL)
            {
                FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, FlexProject.LoadException.Message);
                FlexProject.LoadException = null;
            }
            else FlexMessageBox.Error("Studio", "ComplexEntityCannotBeOpened");
        }

        public override void Dispose()
        {
            // The diff's objects are disposed only when _unDone is set; otherwise only the
            // reference is dropped.
            if(_unDone) _diff?.DisposeObjects();
            _diff               = null;
            base.Dispose();
        }
        /// <summary>
        /// The base redo runs first, then the diff is merged. The selection is then replaced by the
        /// imported complex entities, each reloaded in the tree view. Active dimensions are
        /// refreshed before the scene is updated.
        /// </summary>
        public override void Redo()
        {
            base.Redo();
            _diff.MergeToOrganizer(Designer);
            Designer.SelectSet.Clear();
            foreach (BaseOccurrence bo in _diff.Occurrences.OfType<OccComplexEntity>())
            {
                Designer.ReloadOccInTreeview(bo, HandleTreeviewUpdate);
                Designer.SelectSet.Add(bo);
            }
            foreach (OccActiveDimensionBase d in _diff.Occurrences.OfType<OccActiveDimensionBase>())
                d.UpdateDimension();
                
            UpdateScene();
        }
        public override void Undo()
        {
            // This mirrors Redo in reverse: the diff is removed from the designer before the base
            // undo runs.
            _diff.RemoveFromOrganizer(Designer);
            base.Undo();
        }

        private void AdjustOccurrences(FlexBaseOrganizer org, IEnumerable<BaseOccurrence> occs)
        {
            foreach (BaseOccurrence occ in occs)
                org.AdjustOccurrenceAfterPaste(occ);
        }
        /// <summary>
        /// Pasted entities are grouped by name. For each group the pasted count is compared with
        /// the designer's count of occurrences with that name. Example: two pasted entities named
        /// A. If the designer reports three, both are renamed; if it reports two, the first keeps
        /// its name and the second is renamed.
        /// </summary>
        private void RenameComplexEntities(IEnumerable<OccComplexEntity> ces)
        {
            string name;
            string sep = Settings.Common.NameSeparator;
            foreach (IGrouping<string, OccComplexEntity> ceGrp in ces.ToLookup(ce => ce.Name, ce => ce))
            {
                int pasted  = ceGrp.Count();
                int existing = Designer.GetOccurrencesByName(ceGrp.Key).Count();
                ceGrp.Skip(existing > pasted ? 0 : 1).ForEach(ce =>
                {
                    name        = ce.Name;
                    // Only the part before the first separator is passed to GenerateOccName. Blank
                    // names and names without the separator are passed whole.
                    if (!string.IsNullOrWhiteSpace(name) && name.Contains(sep))
                        name        = name.Substring(0, name.IndexOf(sep));
                    ce.Name     = Designer.OccurrenceFactory.GenerateOccName(ce, name);
                });
            }
        }
    }
    #endregion

    #region  CmdD3DComplexEntityModifyBase

    /// <summary>
    /// A two-stage selection: first a complex entity, then occurrences through an
    /// IComplexEntitySelector control. The _canAdd, _canRemove and _firstLvlAction fields feed
    /// DefineSelection.
    /// </summary>
    public abstract class CmdD3DComplexEntityModifyBase : CmdD3DComplexEntityWithUIControlBase
    {
        protected bool                  _canAdd         = true;
        protected bool                  _canRemove      = true;
        protected Tristate              _firstLvlAction = Tristate.isIndefinable;
        
        protected CmdD3DComplexEntityModifyBase(FlexDesigner designer, OccComplexEntity cplxEntity, IEnumerable<BaseOccurrence> occurrences)
            : base(designer, cplxEntity, occurrences)
        { }
        private IComplexEntitySelector CommandControl
        { get { return _ceCtrl as IComplexEntitySelector; } }
        
        public override void Execute()
        {
            base.Execute();
            // A held hotkey forces interaction even when the control does not require it. Without
            // interaction, the control's current selection is taken and the command finishes at
            // once.
            bool requireInteraction         = CommandControl.RequireInteraction || RedPillMod.HotkeyDown;
            // With no complex entity yet, events are hooked so that OnSelectSetChanged can pick
            // one from the scene selection.
            if(ComplexEntity == null)
                HookEvents();
            if (!requireInteraction)
            {
                _chosenOccs                 = CommandControl.GetSelectedOccs().ToList();
                Finish();
            }
        }
        protected override string GetLrsKeyForDesc(int stage)
        {
            // The description follows progress: no entity yet, no occurrences yet, then fine
            // selection in the tree.
            if (ComplexEntity == null)  return "csdCESelectCE";
            if (_ssOccs.Count == 0)     return "csdCESelectOccs";
            return "csdFineOccSelectionInTree";
        }
        protected override void OnProceedRequest()
        {
            // The control's selection is confirmed only once an entity is known. Otherwise only
            // the base proceed handling runs.
            if (ComplexEntity != null)
                SelectionConfirmed(CommandControl, DialogResult.OK);
            base.OnProceedRequest();
        }
        protected override void OnSelectSetChanged()
        {
            // Only the first complex entity in the selection is considered, and only while none is
            // set. Once it is adopted, events are unhooked and the description is refreshed.
            OccComplexEntity selectedCe     = _organizer.SelectSet.FirstOrDefault(bo => bo is OccComplexEntity) as OccComplexEntity;
            if (ComplexEntity == null && selectedCe != null)
            {
                ComplexEntity = CommandControl.ComplexEntity = selectedCe;
                UnhookEvents();
                UpdateDescription();
            }
        }
        protected SelectionDefinition DefineSelection()
        {
            return new SelectionDefinition
            {
                CanAdd              = _canAdd,
                CanRemove           = _canRemove,
                FirstLevelOccs      = _ssOccs,
                FirstLevelAction    = _firstLvlAction,
                VirtualGroupOccurrence = ComplexEntity,
                Organizer           = Designer
            };
        }
        private void SelectionConfirmed(IComplexEntitySelector selector, DialogResult result)
        {
            // A missing selector or any result other than OK breaks the command instead of
            // finishing it.
            if (selector != null && result == DialogResult.OK)
            {
                _chosenOccs         = selector.GetSelectedOccs().ToList();
                Finish();
            }
            else Break();
        }

        protected override IOccurrenceSelector CreateControl()
        { return SimpleIoCContainer.GetInstance<IComplexEntitySelector>(); }
        protected override void LoadControl(IOccurrenceSelector ctrl)
        {
            (ctrl as IComplexEntitySelector).ComplexEntity  = ComplexEntity;
            ctrl.LoadControl(DefineSelection());
        }

    }
    #endregion

    #region  CmdD3DComplexEntityRemove

    /// <summary>
    /// Removes occurrences from complex entities. Scene selection is disabled through CanSelectOcc
    /// and the empty OnSelectSetChanged, and the command is not repeatable or clonable.
    /// </summary>
    public class CmdD3DComplexEntityRemove : CmdD3DComplexEntityWithUIControlBase
    {
        public CmdD3DComplexEntityRemove(FlexDesigner designer, IEnumerable<BaseOccurrence> occ2remove, OccComplexEntity fromComplexEntity = null)
            : base(designer, fromComplexEntity, occ2remove)
        { _repeatable   = false; }
        private IComplexEntityDeselector CommandControl
        { get { return _ceCtrl as IComplexEntityDeselector; } }

        public override void Execute()
        {
            base.Execute();
            // An entity given at construction skips the control and becomes the only choice.
            if (ComplexEntity != null)
            {
                _chosenOccs = new List<BaseOccurrence> { ComplexEntity };
                Finish();
            }
        }
        protected override CmdD3DBaseWithOp CloneCommand()
        { return null; }
        
        protected override bool CanSelectOcc(BaseOccurrence occ)
        { return false; }
        protected override IEnumerable<IUndoable> CreateSubCommands()
        {
            // Subcommands are produced lazily, one per chosen entry, each cast to
            // OccComplexEntity. CESelector decides which of _ssOccs to remove from that entity.
            foreach (OccComplexEntity ce in _chosenOccs)
            {
                List<BaseOccurrence> occs   = new CESelector(ce).GetOccurrencesToRemove(_ssOccs).ToList();
                yield return new CmdD3DComplexEntityRemoveDynamic(Designer, ce, occs);
            }
        }
        protected override IOccurrenceSelector CreateControl()
        { return SimpleIoCContainer.GetInstance<IComplexEntityDeselector>();    }
        protected override void LoadControl(IOccurrenceSelector ctrl)
        {
            // Nothing is loaded when no occurrences are selected. Otherwise the control lists each
            // complex entity containing a selected occurrence once.
            if (_ssOccs.IsNullOrEmpty())    return;
            IEnumerable<OccComplexEntity> ces = _ssOccs.SelectMany(occ => occ.GetComplexEntities()).Distinct();
            SelectionDefinition def = new SelectionDefinition
            {
                FirstLevelAction    = Tristate.isFalse,
                FirstLevelOccs      = ces.ToList(),
            };
            ctrl.LoadControl(def);
        }

        protected override void OnSelectSetChanged()
        { }
        protected override void OnProceedRequest()
        {
            base.OnProceedRequest();
            // The base proceed handling runs first, then the deselector's selection becomes the
            // chosen entities.
            _chosenOccs             = CommandControl.GetSelectedOccs().ToList();
            Finish();
        }
        protected override string GetLrsKeyForDesc(int stage)
        { return "csdCERemoveOcc"; }
    }
    #endregion

    #region  CmdD3DComplexEntityRemoveDynamic

    /// <summary>
    /// Removes a fixed list of occurrences from one complex entity and adds them back on undo. The
    /// list is copied at construction.
    /// </summary>
    public class CmdD3DComplexEntityRemoveDynamic : CmdD3DComplexEntityDynamicBase
    {
        private List<BaseOccurrence>        _occs;
        public CmdD3DComplexEntityRemoveDynamic(FlexDesigner designer, OccComplexEntity cpxEnt, IEnumerable<BaseOccurrence> occs)
            : base(designer, cpxEnt)
        { _occs                             = occs.ToList();    }

        public override void Execute()
        {
            base.Execute();
            // If any listed occurrence does not belong to the entity, the command breaks and
            // nothing is removed. An empty list passes this check.
            if (_occs.Any(o => !o.GetComplexEntities().Contains(_complexEnt)))
            {
                Break();
                return;
            }

            Redo();

            Finish();
        }
        public override void Redo()
        {
            // Occurrences are removed before the base redo, and Undo adds them back before the
            // base undo.
            RemoveOccs(_occs);
            base.Redo();
        }
        public override void Undo()
        {
            AddOccs(_occs);
            base.Undo();
        }
        public override void Dispose()
        {
			if(_occs != null)_occs.Clear();
			_occs = null;
            base.Dispose();
        }
    }
    #endregion
}
