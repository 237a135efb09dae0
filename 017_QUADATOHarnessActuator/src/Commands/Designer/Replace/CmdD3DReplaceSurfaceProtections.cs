using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Actuator.Commands.Designer.Replace
{
    /// <summary>
    /// Class providing replace features for the surface protections.
    /// </summary>
    [CommandRecord("ReplaceSP")]
    public class CmdD3DReplaceSurfaceProtections: CmdD3DReplaceMulticmdBaseR
    {
        /// <summary>
        /// Constructor of the surface protection replace command.
        /// </summary>
        public CmdD3DReplaceSurfaceProtections()
        {

        }

        /// <summary>
        /// Constructor of the replace command for the surface protections.
        /// </summary>
        /// <param name="org">currently used organizer</param>
        /// <param name="bmk">list of bookmarks of the selected components to be replaced</param>
        /// <param name="cat">accepted categories</param>
        public CmdD3DReplaceSurfaceProtections(FlexBaseOrganizer org, BookmarkList bmk, CategoryType[] cat) : base(org, bmk, cat) { }

        /// <summary>
        /// Constructor of the replace command for the surface protections.
        /// </summary>
        /// <param name="org">currently used organizer</param>
        /// <param name="bmk">list of bookmarks of the selected components to be replaced</param>
        public CmdD3DReplaceSurfaceProtections(FlexBaseOrganizer org, BookmarkList bmk) : this(org, bmk, new CategoryType[] { CategoryType.SurfaceProtection, CategoryType.FlexTube, CategoryType.BraidedSleeve, CategoryType.Loom, CategoryType.ShrinkTube, CategoryType.WrapTape }) { }

        /// <summary>
        /// This method is called everytime user wants to replace something.
        /// </summary>
        /// <returns></returns>
        protected override CommandBatch<Command> CreateCommandBatch()
        {
            // Each selected surface protection adds four subcommands in a fixed order: place the
            // new part, merge properties, switch master relations, then delete the old one. The
            // merge and switch steps follow the placement, and the delete comes last so the old
            // part still exists while its data is carried over.
            CommandBatch<Command> batch = new CommandBatch<Command>(4);
            foreach (BaseOccurrence bo in _selectedChilds)
            {
                OccSurfaceProtectionBase sp = bo as OccSurfaceProtectionBase;
                #region Members
                // This dereferences sp before the null check below, so every entry in
                // _selectedChilds must be an OccSurfaceProtectionBase or this line throws.
                IEnumerable<BaseOccurrence> masterBundles = sp.GetParentBundles().Select(b => b as BaseOccurrence);
                // An empty name is passed when the library entity types differ; in that case the
                // placement command picks the name.
                string mlName = "";
                #endregion
                // The old name is kept only when the old and new library entities have the same
                // runtime type.
                if (sp != null)
                {
                    // if sp is ml
                    if (sp.GetLibEntity().GetType() == Organizer.LibraryPool.GetEntity(PartGuidVer, true, false).GetType())
                    {
                        mlName = sp.Name;

                    }

                    // The new part goes onto the same parent bundles as the old one, and it takes
                    // the old name when one was kept above.
                    batch.AddCommand(CreateReplaceCommand(), new Input[] { new LibraryPartInput(PartGuidVer), new NameInput(mlName), RecordableCommandsUtil.GetOccsInput(masterBundles, null) });
                    batch.AddCommand(new CmdD3DMergeOccurrencesProperties(_org as FlexDesigner, sp, null),null);            
                    // The link dialog is suppressed when _showLinkDialog is set, because the third
                    // argument is its negation.
                    batch.AddCommand(new CmdD3DSwitchOccurrencesMasterRelations(_org as FlexDesigner, sp, null, !_showLinkDialog), null);
                    // delete old 
                    batch.AddCommand(new CmdDeleteOcc(_org, _org.CurrentView, sp, false), null);
                }
                
            }
            return batch;
        }

        /// <summary>
        /// Method to check wether a bookmark to be selected for replace is allowed or not.
        /// </summary>
        /// <param name="oldOccurrence">occurrence to be replaced</param>
        /// <param name="newPart">occurrenct to be used as replace part</param>
        /// <returns>true if replacement allowed</returns>
        public override bool IsReplaceble(BaseOccurrence oldOccurrence, GUIDVer newPart)
        {
            // newPart is not checked; any surface protection occurrence qualifies.
            if (oldOccurrence is OccSurfaceProtectionBase)
            {
                return true;
            }

            return false;
        }

        protected override BaseRecordableCommand CreateClone()
        {
            // The clone keeps the accepted categories, so a replay offers the same part families
            // as the original command.
            return new CmdD3DReplaceSurfaceProtections(_org, _bookmarks, _cats);
        }

        protected override BaseRecordableCommand CreateReplaceCommand()
        {
            return new CmdD3DPlaceSurfaceProtectionR(_org, _bookmarks, _cats)
            {
                ShowLinkDialog = _showLinkDialog,
                HandleTreeviewUpdate = HandleTreeviewUpdate
            };
        }

        protected override IEnumerable<BaseOccurrence> GetCreatedOccurrences()
        {
            // Only placement subcommands that have finished count here, so created parts come from
            // finished commands only.
            return _finishedCmds.OfType<CmdD3DPlaceSurfaceProtectionR>().Select(c => c.CreatedOccurrence);
        }

        protected override List<BaseOccurrence> SelectOccsToReplace(IEnumerable<BaseOccurrence> selected)
        {
            // Selecting a bundle stands for its surface protection. A bundle with a null
            // SurfaceProtection adds a null entry here, because OfType does not filter it out;
            // CanSelect is what keeps such bundles from being selected.
            return selected.OfType<OccSurfaceProtectionBase>().Concat(selected.OfType<OccBundle>().Select(b => b.SurfaceProtection)).OfType<BaseOccurrence>().ToList();
        }

        public override bool CanSelect(BaseOccurrence occ)
        {
            OccBundle b = occ as OccBundle;
            OccSurfaceProtectionBase sp = occ as OccSurfaceProtectionBase;
            // && binds tighter than ||, so either a bundle that carries a protection or a
            // protection itself is accepted.
            return b != null && b.SurfaceProtection != null || sp != null;
        }

        protected override string CsdGuidVer
        {
            get
            {
                return "csdGuidReplaceSF";
            }
        }

        protected override string CsdOccSel
        {
            get
            {
                return null;
            }
        }
        private void UpdateParentBundle(IEnumerable<BaseOccurrence> parent)
        {
            foreach (BaseOccurrence occ in parent)
            {
                OccBundle bundle = occ as OccBundle;
                // Bundles without a ParentOrganizer are skipped. The control is still re-rendered
                // once after the loop, even when no bundle was updated.
                if (bundle != null && bundle.ParentOrganizer != null)
                {
                    CmdD3DRouteBase.UpdateBundle(bundle);
                }
            }
            RenderControl();
        }

    }
}
