/*
 * Exchanges complex entities with a file. The abstract exchange base asks a subclass for a path
 * and clears the selection. It then opens the file and runs one dynamic exchange sub-command
 * through _subCommands, closes the file in a finally block, and finishes or breaks depending on
 * whether that sub-command finished. The export subclass supplies a save dialog and a writable
 * stream, blocks the document dirty state for the whole command, and routes Finish to Break. Its
 * dynamic command builds a separate organizer from the entities, prunes data that cannot stand
 * outside the document, writes it, and releases it.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.ComplexEntities;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.ProjectCore.Exceptions;
using QUADATO.Harness.Core.Serialization.FlexStream;
using QUADATO.Harness.Core.Collections;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.Core;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Core.Settings;
using System;

namespace QUADATO.Harness.Actuator.Commands.Designer.ComplexEntities
{
    #region CmdD3DComplexEntityExchangeBase

    public abstract class CmdD3DComplexEntityExchangeBase : CmdD3DComplexEntityBase
    {
        /// <summary>
        /// Never null after construction: a null argument gives an empty list. The first entity
        /// also becomes the base ComplexEntity.
        /// </summary>
        protected List<OccComplexEntity> _entities;
        protected const bool COMPRESSED = true;

        #region Constructors

        protected CmdD3DComplexEntityExchangeBase(FlexDesigner organizer, IEnumerable<OccComplexEntity> entities)
            : base(organizer, entities != null ? entities.FirstOrDefault() : null)
        {
            if (entities != null)
                this._entities = entities.ToList();
            else
                this._entities = new List<OccComplexEntity>();
        }

        #endregion Constructors

        #region Command members

        /// <summary>
        /// Returns false when no path was chosen; Execute then breaks before touching the selection
        /// or any file.
        /// </summary>
        protected abstract bool BrowsePath(out string path);
        /// <summary>
        /// Backed by the studio settings, so the folder chosen last is offered again by later
        /// commands.
        /// </summary>
        protected string InitialDirectory
        {
            get { return StudioSettings.Instance.Path_ComplexEntity; }
            set { StudioSettings.Instance.Path_ComplexEntity = value; }
        }

        public override void Execute()
        {
            base.Execute();
            string path;
            if (!BrowsePath(out path))
            {
                Break();
                return;
            }

            Designer.SelectSet.Clear();

            #region Read the file

            IFlexReader file = null;
            try
            {
                // A null file breaks the command quietly, with no exception raised.
                file = OpenFile(path);
                if (file == null)
                {
                    Break();
                    return;
                }
                // The sub-command runs inside the try. Any exception, including one from the
                // exchange itself, is logged, breaks this command and is rethrown as
                // DocumentImportFailedException with the path as Source. The finally block still
                // closes the file.
                _subCommands.AddCommand(CreateExchangeSubcomand(file));
                _subCommands.Execute();
            }
            catch (Exception e)
            {
                QUADATO.Harness.Common.Log.WriteException(e);
                this.Break();
                throw new DocumentImportFailedException { Source = path };
            }
            finally
            {
                if (file != null)
                    CloseFile(file);
            }

            #endregion Read the file

            // Depends on the handler's finished state, so an exchange that reports false ends in
            // Break.
            if (_subCommands.IsFinished)
                Finish();
            else
                Break();
        }

        protected string FileFilter
        {
            // The localized text or the fallback has {0} filled with "hxce"; the fallback gives
            // "### Flex Complex Entity (hxce) | *.hxce".
            get { return Singleton<LRS>.Instance["ComplexEntityFileFilter", "### Flex Complex Entity ({0}) | *.{0}"].FormatMe("hxce"); }
        }

        protected abstract IFlexReader OpenFile(string path);
        protected abstract void CloseFile(IFlexReader file);
        protected abstract CmdD3DComplexEntityExchangeDynamicBase CreateExchangeSubcomand(IFlexReader file);

        #endregion Command members

        #region Base3DCommandWithOperator members & properties [inactive]

        /// <summary>
        /// Exchange commands run no interactive operator and provide no clone.
        /// </summary>
        protected override QUADATO.Harness.Actuator.Operators.Lib3D.Base3DOper CreateOperator()
        {
            // not using operator
            return null;
        }
        protected override QUADATO.Harness.Actuator.Commands.Designer.BaseCommands.CmdD3DBaseWithOp CloneCommand()
        {
            return null;
        }

        #endregion Base3DCommandWithOperator members & properties

        #region Override [empty] methods

        /// <summary>
        /// The view is re-rendered after the sub-commands are reverted or replayed.
        /// </summary>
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

        /// <summary>
        /// Every stage gets an empty description key.
        /// </summary>
        protected override string GetLrsKeyForDesc(int stage)
        {
            return string.Empty;
        }

        #endregion Override methods
    }

    #endregion CmdD3DComplexEntityExchangeBase

    #region CmdD3DComplexEntityExport

    public class CmdD3DComplexEntityExport : CmdD3DComplexEntityExchangeBase
    {
        #region Constructors

        public CmdD3DComplexEntityExport(FlexDesigner organizer, IEnumerable<OccComplexEntity> entities)
            : base(organizer, entities)
        {
        }
        #endregion Constructors

        #region Command members

        public override void Execute()
        {
            // The dirty state stays blocked until Break. Cancel, failure and success all end in
            // Break, which lifts the block again.
            this.BlockDocDirtyChange();
            base.Execute();
        }

        public override void Finish()
        {
            // avoid changing ce's before exporting, disables comon part from the end method
            this.Break();
        }

        public override void Break()
        {
            base.Break();
            this.UnblockDocDirtyChange();
        }
        #endregion Command members

        #region Override methods

        /// <summary>
        /// Returns true only when the dialog returns OK with a non-empty file name. The parent
        /// folder of that file is then stored as the next initial directory.
        /// </summary>
        protected override bool BrowsePath(out string path)
        {
            path = string.Empty;
            System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
            dlg.Filter = this.FileFilter;
            dlg.InitialDirectory = this.InitialDirectory;
            if (QUADATO.Harness.Core.IO.FlexIO.Browse(dlg, _organizer.CurrentView.FindForm()) == System.Windows.Forms.DialogResult.OK)
            {
                path = dlg.FileName;
                this.InitialDirectory = QUADATO.Harness.IO.FlexIOBase.GetParentPath(path);
            }
            return path.Length > 0;
        }

        protected override IFlexReader OpenFile(string path)
        {
            // The stream is handled as an IFlexReader by the base class but cast to IFlexWriter in
            // CloseFile and CreateExchangeSubcomand, so it must implement both.
            return FileManager.OpenUpdate(path, FlexStreamFileType.Sequential, COMPRESSED, 512, true, 500f);
        }

        protected override void CloseFile(IFlexReader file)
        {
            FileManager.FinalizeWriterStream((IFlexWriter)file);
        }

        protected override CmdD3DComplexEntityExchangeDynamicBase CreateExchangeSubcomand(IFlexReader file)
        {
            return new CmdD3DComplexEntityExportDynamic(this.Designer, this._entities, (IFlexWriter)file);
        }

        #endregion Override methods
    }

    /// <summary>
    /// Dynamic Command for export by writing to a file
    /// </summary>
    public class CmdD3DComplexEntityExportDynamic : CmdD3DComplexEntityExchangeDynamicBase
    {
        public CmdD3DComplexEntityExportDynamic(FlexDesigner organizer, IEnumerable<OccComplexEntity> entities, IFlexWriter file)
            : base(organizer, entities, file)
        { }

        protected override bool DoExchange(FlexContainer cont)
        {
            // Filled by CreateOrganizer and queried below to decide which annotation links
            // survive.
            QUADATO.Harness.Core.Collections.RenumberDictionary renum = new QUADATO.Harness.Core.Collections.RenumberDictionary();
            // An empty or null entity list, or an organizer that cannot be built, makes the
            // command break.
            if (_entities == null || _entities.Count == 0)
                return false;

            QUADATO.Harness.ProjectCore.FlexComplexEntity ceOrg = QUADATO.Harness.ProjectCore.Occurrences.Designer.ComplexEntities.ComplexEntityUtils.CreateOrganizer(_entities, cont, renum);

            if (ceOrg == null)
            {
                return false;
            }

            // The return values are discarded; the call is made on each distinct terminal of all
            // entities before the library pool is created.
            _entities.SelectMany(ce => ce.GetAllOccurrences()).OfType<IOccTerminal>().Distinct().ForEach(wt => wt.GetApplicatorList());
            ceOrg.CreateLibPool(Designer.LibraryPool.LibraryProvider);

            // filter library parts
            var importDataBase = QUADATO.Harness.ProjectCore.ImportDatabase.LoadWith(Designer.LibraryPool);
            importDataBase.Filter(ceOrg.GetOrganzierOccurrencesGuidVers());
            importDataBase.SaveWith(ceOrg.LibraryPool);

            // Captured before writing so its loaders can be released afterwards.
            var sn = ceOrg.CurrentView.Scene.Node;

            // remove refpoints outside MasterBundle
            foreach (var sp in ceOrg.GetOrganizerOccurrences<OccSharedPoint, OccSharedPoint>().
                Select(sp => ceOrg[sp.ID]).
                OfType<OccSharedPoint>().
                Where(sp => !sp.GetMasterBundles().CountAtLeast(2)).
                ToList())
            {
                OccEndPoint refSp;
                // Registration is blocked in both directions only for the duration of the
                // conversion.
                using (SelfControler<BaseOccurrence>.BlockRegistrationBoth_Using(true))
                {
                    refSp = sp.ConvertTo<OccEndPoint>();
                }
                ceOrg[refSp.ID] = refSp;
            }

            // remove occ's with missing master or slave
            ceOrg.GetOrganizerOccurrences().OfType<BaseOccConstraint>().Where(occ => occ.ConstraintMasterInternal == null || occ.ConstraintSlaveInternal == null).ForEach(con => ceOrg.RemoveOccurrence(con));

            // remove missing occ links from annotations
            ceOrg.GetOrganizerOccurrences().OfType<OccAnnotation>().Select(occ => occ.GetRenderable()).OfType<QUADATO.Harness.Graphics.Renderables.Lib3D.R3DAnnotation>().
                Where(a => a.TargetLink != null).
                ForEach(a =>
                {
                    // A target link whose id was not renumbered into the organizer is cleared, so
                    // the annotation keeps no dangling target.
                    if (!renum.Contains(a.TargetLink.LinkId))
                        a.TargetLink = null;
                });

            ceOrg.Write();

            // release loading
            sn.Loader = null;
            sn.AllSubNodes().Where(n => n.HasOwnLoader).ForEach(n => n.Loader = null);
            ceOrg.DisposeData();
            ceOrg.Dispose();

            return true;
        }
    }

    #endregion CmdD3DComplexEntityExport
}
