/*
 * Two replace commands live here. CmdD3DReplaceHousing narrows the replace-part command to the
 * Housing category. CmdD3DRePlacePartDynamic swaps each old occurrence for a new part built from
 * the library entity in PartGuidVer, pairing old and new parts by list index. The first Redo
 * queues delete commands for the old parts, creates the new parts, moves attached parts across and
 * only then runs the deletions. Later Redo and Undo calls replay the two stored multi-command
 * handlers in opposite directions, and both carry pattern configuration from the parts being
 * removed to the parts being kept.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.ProjectCore.Properties;
using CategoryType = QUADATO.Harness.Core.LibEntities.CategoryType;

namespace QUADATO.Harness.Actuator.Commands.Designer.Replace
{
    /// <summary>
    /// Both constructors call InitCmd after the base constructor has finished, so the category and
    /// message key set there are the values this command ends up with.
    /// </summary>
    public class CmdD3DReplaceHousing : CmdD3DReplacePart
    {
        public CmdD3DReplaceHousing(FlexBaseOrganizer org, BookmarkList bmk) : base(org, bmk)
        {
            InitCmd();
        }

        public CmdD3DReplaceHousing(FlexBaseOrganizer org, BookmarkList bmk, OccPart partToReplace)
            : base(org, bmk, partToReplace)
        {
            InitCmd();
        }

        private void InitCmd()
        {
            _category = new[] {CategoryType.Housing};
            _zeroStepMessage = "csdGuidReplaceHousing";
        }

        public override object Clone()
        {
            // Clone yields null, so callers get no copy of this command.
            return null;
        }
    }

    /// <summary>
    /// Command for dynamic part replace.
    /// </summary>
    public class CmdD3DRePlacePartDynamic : CmdD3DRePlaceBase_Deprecated<OccPart>
    {
        /// <summary>
        /// Deletion command handler for old part.
        /// </summary>
        protected CmdOccMultiCmdHandler _oldPartDelMultiCmd;

        /// <summary>
        /// Deletion command handler for new part.
        /// </summary>
        protected CmdOccMultiCmdHandler _newPartsDelMultiCmd;

        /// <summary>
        /// New parts.
        /// </summary>
        protected List<OccPart> _newParts;


        /// <summary>
        /// Creates the command.
        /// </summary>
        protected CmdD3DRePlacePartDynamic(FlexBaseOrganizer org, BookmarkList bmk)
            : base(org, bmk)
        {
            // Part is the default category; the public constructor chains here with a null
            // bookmark list.
            _category = new[] { CategoryType.Part };
            _newParts = new List<OccPart>();
        }

        /// <summary>
        /// Creates the command.
        /// </summary>
        public CmdD3DRePlacePartDynamic(FlexBaseOrganizer org, OccPart partToBeReplaced)
            : this(org, (BookmarkList)null)
        {
            // A null part skips every lookup, so this constructor leaves _occurrences and
            // PartGuidVer untouched.
            if (partToBeReplaced != null)
            {
                // The list starts with the given part and is widened by
                // EnrichByPatternedOccurrences; Undo and Redo later walk this list in step with
                // _newParts.
                _occurrences = EnrichByPatternedOccurrences(new List<OccPart>() { partToBeReplaced });
                // The imported-part record is looked up by the old part's LibID and LibVersion
                // pair.
                var importedInfo = org.FlexLibraryPool.GetImportedPartInfo(new GUIDVer(partToBeReplaced.LibID, partToBeReplaced.LibVersion));
                if (importedInfo != null)
                {
                    if (importedInfo.Path != null)
                    {
                        int foundLatestVersion;
                        string filepath;
                        // Only the file path of the latest version found is used;
                        // foundLatestVersion is not read afterwards.
                        importedInfo.FindLatestVersion(out foundLatestVersion, out filepath);
                        bool isLocked;
                        // The replacement target becomes the GuidVer of the entity loaded from
                        // that latest file; the lock flag is ignored.
                        PartGuidVer = org.FlexLibraryPool.Get3DEntity(filepath, false, out isLocked).GuidVer;
                    }
                }
            }
        }

        /// <summary>
        /// Creates new parts.
        /// </summary>
        private void CreateParts()
        {
            // create new parts
            for (int i = 0; i < _occurrences.Count; i++)
            {
                // create new occurrence from library
                var sortedOccurrences = _organizer.OccurrenceFactory.CreateOccurrenceFromLibrary(PartGuidVer.GUID, PartGuidVer.Version, _organizer, _showLinkDialog, _showLinkDialog ? LinkType.None : LinkType.Mandatory, true);
                // A created occurrence that is not an OccPart is skipped and adds nothing to
                // _newParts.
                var newPart = sortedOccurrences.Occurrence as OccPart;
                if (newPart != null)
                {
                    _newParts.Add(newPart);
                    // After the loop, _createdEntity holds the last part created.
                    _createdEntity = newPart;

                    RelationsContructor.SetupPart(_organizer, sortedOccurrences as SortedOccsPart, true);

                    // prepare graphics
                    newPart.LoadGraphics();
                    // Graphics are loaded and attached to the current scene before the transform
                    // and name are copied from the old part at the same index.
                    newPart.AttachGraphics(_organizer.CurrentView.Scene);
                    var oldPart = _occurrences[i];
                    // copy transform and name from old part
                    newPart.Transform = oldPart.Transform;
                    newPart.Name = oldPart.Name;
                    Replace(oldPart, newPart);

                    newPart.FinalizeLoadGraphic();

                    // Each non-null renderable of the new part takes the old part's highlightable
                    // and selectable flags.
                    newPart.GetRenderable()?.ForEach(r =>
                    {
                        if (r != null)
                        {
                            ((ISelectableHl<IRenderable>)r).Highlightable = oldPart.Highlightable;
                            ((ISelectable<IRenderable>)r).Selectable = oldPart.Selectable;
                        }
                    });

                    // Once the new part's graphics are finalized, AttachGraphics(null) is called
                    // on every graph occurrence in the created set.
                    sortedOccurrences.AllOccurrences.OfType<BaseGraphOcc>().ForEach(bo => bo.AttachGraphics(null));
                }
            }
        }

        /// <summary>
        /// Replaces parts.
        /// </summary>
        /// <param name="oldPart"></param>
        /// <param name="newPart"></param>
        private void Replace(BaseOccurrence oldPart, BaseOccurrence newPart)
        {
            // Constraints are copied first, then harness and cable-unit relations and properties,
            // and user-defined properties are merged last.
            CopyConstraints(oldPart, newPart);

            CopyHarnessAndCableUnitRelationsAndProperties(oldPart, newPart);

            // merge user defined properties
            MergeUserDefinedProperties(oldPart.Properties, newPart.Properties, oldPart, newPart);
        }

        public override void Undo()
        {
            base.Undo();

            var patternCfgs = new List<OccSupportPattern>();
            // Redo breaks when there is no GUID, so Undo stops right after base.Undo.
            if (PartGuidVer.GUID == null)
            {
                return;
            }
            else
            {
                // Pattern configuration is read from the new parts before they are deleted and is
                // applied to the restored old parts at the end.
                patternCfgs = ReadPatternConfiguration(_newParts);
            }

            // Undoing the old parts' deletion brings them back; this relies on Redo having built
            // _oldPartDelMultiCmd.
            _oldPartDelMultiCmd.Undo();
            for (int i = 0; i < _newParts.Count; i++)
            {
                // Attached parts move from each new part back to its old counterpart, the reverse
                // of the order used in Redo.
                MoveAttachedParts(_organizer as FlexDesigner, _newParts[i], _occurrences[i], !_showLinkDialog);
            }

            // create delshandler only once
            if (_newPartsDelMultiCmd == null)
            {
                // The first Undo builds and executes delete commands for the new parts; later Undo
                // calls replay them through Redo.
                _newPartsDelMultiCmd = new CmdOccMultiCmdHandler(_organizer, false, false, false);
                foreach (OccPart newPart in _newParts)
                {
                    _newPartsDelMultiCmd.AddCommand(new CmdDeleteOcc(_organizer, newPart), true);
                }

                _newPartsDelMultiCmd.Execute();
            }
            else
            {
                _newPartsDelMultiCmd.Redo();
            }

            SetPatternConfiguration(_occurrences, patternCfgs);

            RenderControl();
        }

        public override void Redo()
        {
            base.Redo();

            var patternCfgs = new List<OccSupportPattern>();
            if (PartGuidVer.GUID == null)
            {
                // With no GUID to build from, the command breaks before touching any occurrence.
                Break();
                return;
            }
            else
            {
                // Configuration is read from the old parts here and applied to the new parts after
                // the swap.
                patternCfgs = ReadPatternConfiguration(_occurrences);
            }

            // A null handler marks the first Redo, which creates parts; later Redo calls reuse the
            // parts already made.
            if (_oldPartDelMultiCmd == null)
            {
                _oldPartDelMultiCmd = new CmdOccMultiCmdHandler(_organizer, false, false, false);

                foreach (OccPart oldPart in _occurrences)
                {
                    // Delete commands are only queued here; they run after the attached parts have
                    // moved to the new parts.
                    _oldPartDelMultiCmd.AddCommand(new CmdDeleteOcc(_organizer, oldPart), true);
                }

                // create new parts
                CreateParts();

                if (_newParts.Count == 0)
                {
                    // If no new part was created, the command breaks before the queued deletions
                    // execute, so the old parts stay in place.
                    Break();
                    return;
                }

                for (int i = 0; i < _newParts.Count; i++)
                {
                    MoveAttachedParts(_organizer as FlexDesigner, _occurrences[i], _newParts[i], !_showLinkDialog);
                }

                // delete old parts
                _oldPartDelMultiCmd.Execute();
            }
            else
            {
                // Undoing the new parts' deletion restores them, the attachments move across
                // again, and the old parts are deleted once more.
                _newPartsDelMultiCmd.Undo();
                for (int i = 0; i < _newParts.Count; i++)
                {
                    MoveAttachedParts(_organizer as FlexDesigner, _occurrences[i], _newParts[i], !_showLinkDialog);
                }
                _oldPartDelMultiCmd.Redo();
            }

            SetPatternConfiguration(_newParts, patternCfgs);
            // The selection is cleared after a replace, and the view is then rendered.
            _organizer.SelectSet.Clear();
            RenderControl();
        }

        public override object Clone()
        {
            return null;
        }

        public override void Dispose()
        {
            // Each handler is disposed at most once and then set to null; base.Dispose runs
            // whether or not this command was already disposed.
            if (!_disposed)
            {
                if (_oldPartDelMultiCmd != null)
                {
                    _oldPartDelMultiCmd.Dispose();
                    _oldPartDelMultiCmd = null;
                }

                if (_newPartsDelMultiCmd != null)
                {
                    _newPartsDelMultiCmd.Dispose();
                    _newPartsDelMultiCmd = null;
                }
            }

            base.Dispose();
        }

        public override bool IsReplaceble(BaseOccurrence oldOccurrence, GUIDVer newPart)
        {
            // Every old occurrence and target pair is accepted as replaceable.
            return true;
        }
    }
}
