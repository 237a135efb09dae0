/*
 * Deletes occurrences from the designer data with a notice, prunes electrical option IDs on the
 * organizer's occurrences against the project's list, and fills a clone of the data.
 * DeleteWithMessage builds a message from the occurrence names and hands the array to
 * DeleteOccurrences, which runs one command for the whole set. FillClone copies the relation
 * tables, clones each accepted occurrence and the coordinate system while registration is blocked,
 * and records old-to-new IDs in the caller's map. Only after that map is complete are the clone's
 * occurrences and relations renumbered from it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Interpolation;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Persistence.Serialization;
using DevComponents.DotNetBar;

namespace QUADATO.Harness.ProjectCore
{
    //================================================================================
    // class FlexDesigner
    //================================================================================
    /// <summary>
    /// Class represents abstract flexible designer.
    /// </summary>
    public abstract partial class FlexDesigner : FlexBaseDesigner
    {
        #region FlexDesignerData

        /// <summary>
        /// Class represents abstract FlexDesigner data structure.
        /// </summary>
        public abstract partial class FlexDesignerData : FlexBaseDesignerData
        {
            #region Methods
            private bool DeleteWithMessage(IEnumerable<BaseOccurrence> occsToDelete, string msgFormat, bool silent)
            {
                // Reuses the input when it is already an array, so the sequence is enumerated only
                // once for both the message and the delete.
                var occsToDeleteArray = occsToDelete as BaseOccurrence[] ?? occsToDelete.ToArray();

                // An empty set shows no message, runs no command and reports false.
                if (occsToDeleteArray.IsNullOrEmpty())
                    return false;

                // The names are joined with ", " and put into the format, so occurrences A and B
                // give a message containing "A, B".
                msgFormat = msgFormat.FormatMe(occsToDeleteArray.Select(c => c.Name).Aggregate(", "));

                // Both branches still go on to delete; silent only decides where the message is
                // sent.
                if (!silent)
                    FlexMessageBox.ShowText(FlexMessageBox.Type.INFO, msgFormat);
                else
                    RedPillMod.FailByPET(msgFormat);

                DeleteOccurrences(occsToDeleteArray);
                return true;
            }

            private void DeleteOccurrences(IEnumerable<BaseOccurrence> occsToDelete)
            { 
                // A single command deletes the whole set, so the deletion runs as one command
                // rather than one per occurrence.
                var dynCmd = SimpleIoCContainer.GetInstance<IStudioCommandFactory>().CreateCommand(_organizer,
                    new DynamicCommandItem(this, DynamicCommands.DeleteMultipleOcc, occsToDelete.ToArray()));
                dynCmd.Execute();
                dynCmd.Dispose();
            }

            public bool CleanUpElectricalConfigurationIDList()
            {
                if ((_organizer == null) || (_organizer.Project == null))
                    return false;

                // The set holds every option ID the project currently defines, and each occurrence
                // checks its own IDs against it.
                var checkedItems = new HashSet<string>();
                checkedItems.AddRange(_organizer.Project.ElOptions.Select(o => o.Id));
                bool anyChanged = false;
                foreach (var occ in _organizer.GetOrganizerOccurrences())
                    anyChanged |= occ.UpdateElOptionsIDs(checkedItems);

                return anyChanged;
            }

            protected void FillClone(FlexDesignerData clone, Dictionary<string, string> renum, IEnumerable<BaseOccurrence> getAllOccs, Func<BaseOccurrence, bool> canConvertOcc, out List<string> rendsToRemove)
            {
                // Collects renderable IDs of occurrences left out of the clone, so the caller can
                // drop them.
                rendsToRemove = new List<string>();
                // Relations are cloned first, so removals below touch only the clone's tables.
                clone._relOcc_Rend = _relOcc_Rend.Clone();
                clone._relOrg_Occ = _relOrg_Occ.Clone();
                clone._relOcc_Occ = _relOcc_Occ.Clone();
                clone._extPreview = _extPreview;

                clone._occurrences = new List<BaseOccurrence>();

                // Registration stays blocked only while occurrences and the coordinate system are
                // cloned and renumbered.
                using (SelfControler<BaseOccurrence>.BlockRegistration_Using())
                {
                    foreach (var occ in getAllOccs)
                    {
                        if (!canConvertOcc(occ))
                        {
                            // The renderable IDs are read before the relations are removed, since
                            // GetSlaves could no longer find them afterwards.
                            rendsToRemove.AddRange(clone._relOcc_Rend.GetSlaves(occ.ID).Select(r => r.ID));
                            clone._relOcc_Rend.RemoveRelations(occ.ID);
                            clone._relOrg_Occ.RemoveRelations(occ.ID);
                            clone._relOcc_Occ.RemoveRelations(occ.ID);
                            continue;
                        }

                        var clonedOcc = Utils.MemoryClone(occ);
                        clone._occurrences.Add(clonedOcc);
                        clonedOcc.ParentOrganizer = clone._organizer;
                        clonedOcc.GraphicLoaded = true;
                        // The cloned occurrence is marked as having loaded, attached graphics, so
                        // it is not treated as needing its own.
                        clonedOcc._graphicsAttached = true; // graphics shared with source organizer and must not be removed

                        var oldID = clonedOcc.ID;
                        var newID = clonedOcc.RenumberItem();
                        // Dictionary.Add throws if the old ID is already in the map, so the
                        // caller's map must not already contain these IDs.
                        renum.Add(oldID, newID);
                    }

                    if (_coordinateSystem != null)
                    {
                        clone._coordinateSystem = Utils.MemoryClone(_coordinateSystem);
                        var oldID = clone._coordinateSystem.ID;
                        // The coordinate system gets a new ID in the same map as the occurrences.
                        var newID = clone._coordinateSystem.RenumberItem();
                        renum.Add(oldID, newID);
                    }
                }

                // Runs only once the map is complete, so each occurrence can translate references
                // to any cloned item, including ones cloned after it.
                clone._occurrences.ForEach(occ => occ.AfterRenumber(renum));
                clone._relOcc_Rend.ReNumber(renum);
                clone._relOrg_Occ.ReNumber(renum);
                clone._relOcc_Occ.ReNumber(renum);
                clone._currentElConfigurationID = _currentElConfigurationID;
            }
            #endregion
        }
        #endregion
    }
}
