/*
 * Reads, assigns and bulk-assigns the wire harness of occurrences by working on their designer
 * counterparts. A read opens the occurrence, takes its parent harness and turns it into an API
 * harness through the occurrence factory. A single assignment looks up the designer harness by the
 * ID of the given API harness in the same organizer, or uses null to clear it, and then runs
 * InvokePropagateHarnessIdCommand. A bulk assignment resolves every occurrence by ID, refuses any
 * that does not allow a user-set harness, runs one CmdD3DPropagateHarnessID through the command
 * invoker and raises a property-grid update event.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using OccHarness = QUADATO.Harness.ProjectCore.Occurrences.Designer.OccHarness;
using QUADATO.Harness.Actuator.Commands.Designer;
using NotSupportedException = QUADATO.Harness.API.Exceptions.NotSupportedException;
using ArgumentException = QUADATO.Harness.API.Exceptions.ArgumentException;

#endregion

namespace QUADATO.Harness.API.Common
{
    #region Internal Methods

    internal static class WireHarnessAddableExtensions
    {
        /// <summary>
        /// Gets wire harness.
        /// </summary>
        /// <param name="occurrence">The occurrence.</param>
        /// <returns>The wire harness.</returns>
        internal static IOccWireHarness GetWireHarness(this IWireHarnessAddable occurrence)
        {
            IOccWireHarness result;
            try
            {
                var apiOcc = (BaseOccurrence)occurrence;
                var doOcc = apiOcc.HpdAccessBegin(ApiDataReaderRequest.Common);
                var harness = doOcc.GetParentHarness();
                // The factory is found through the occurrence as I3DOccurrence, so an occurrence
                // that is not one fails the cast; a parent harness that the factory does not map
                // to IOccWireHarness gives null.
                result = BaseOccsFactory.GetOccFactory((I3DOccurrence)occurrence).GetApiOccurrence(harness) as IOccWireHarness;
                apiOcc.HpdAccessEnd(doOcc);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }

            return result;
        }

        /// <summary>
        /// Assign a wire harness.
        /// </summary>
        /// <param name="occurrence">The occurrence.</param>
        /// <param name="value">The value.</param>
        internal static void SetWireHarness(this IWireHarnessAddable occurrence, IOccWireHarness value)
        {
            try
            {
                var apiOcc = (BaseOccurrence)occurrence;
                var doOcc = apiOcc.HpdAccessBegin(ApiDataReaderRequest.Full);

                // This check runs on the designer occurrence before any lookup, so a refused
                // occurrence throws NotSupportedException whatever value is.
                if (!doOcc.AllowSetHarnessByUser())
                {
                    throw new NotSupportedException("Harness cannot be assigned to " + doOcc.Name + ".");
                }

                OccHarness designerHarness;
                // A null value is allowed and clears the assignment by passing a null designer
                // harness to the command.
                if (value != null)
                {
                    // Need to find a designer harness based on the api harness.
                    designerHarness = doOcc.ParentOrganizer.GetOrganizerOccurrences<OccHarness, OccHarness>().FirstOrDefault(n => n.ID == value.ID);

                    // Matching is by ID among the OccHarness occurrences of this organizer, so a
                    // harness with no match there raises ArgumentException naming it.
                    if (designerHarness == null)
                    {
                        throw new ArgumentException(string.Format("Wire harness '{0}' does not exist in this document.", value.Name));
                    }
                }
                else
                {
                    designerHarness = null;
                }

                // reset harness ID and commit
                apiOcc.InvokePropagateHarnessIdCommand(doOcc, designerHarness);
                apiOcc.HpdAccessEnd(doOcc);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
        }

        /// <summary>
        /// Assigns the specified wire harness to the specified occurrences
        /// </summary>
        /// <param name="apiHarness">Wire harness which is to be assigned</param>
        /// <param name="occurrences">Occurrences to which the wire harness is to be assigned</param>
        internal static void AddToWireHarness(this IOccWireHarness apiHarness, IEnumerable<IWireHarnessAddable> occurrences)
        {
            try
            {
                // Validate parameters
                Validations.ValidateNonNullArgumentsWithCollections(() => new[] { occurrences });

                // If there aren't any occurrences to add a harness to, there is nothing to do
                if (!occurrences.Any())
                {
                    // An empty sequence returns before HpdAccessBegin, so nothing is opened and no
                    // command runs.
                    return;
                }

                BaseOccurrence ao = apiHarness as BaseOccurrence;
                // The harness is opened as OccHarness and its ParentOrganizer taken as
                // FlexDesigner, and occurrence IDs are resolved in that organizer.
                OccHarness designerHarness = ao.HpdAccessBegin(ApiDataReaderRequest.Full) as OccHarness;
                FlexDesigner organizer = designerHarness.ParentOrganizer as FlexDesigner;

                var list = new List<ProjectCore.Occurrences.BaseOccurrence>();

                // All occurrences are checked before the command is built, so one refused
                // occurrence throws and none of them is assigned.
                foreach (var occurrence in occurrences)
                {
                    var designerOcc = organizer.GetOccurrenceByID(occurrence.ID);
                    if (!designerOcc.AllowSetHarnessByUser())
                    {
                        throw new NotSupportedException("Harness cannot be assigned to " + designerOcc.Name + ".");
                    }

                    list.Add(designerOcc);
                }

                // One command covers the whole list, and the organizer's AutoPropagetHarnessID
                // setting is passed to it before the invoker executes it.
                CmdD3DPropagateHarnessID cmd = new CmdD3DPropagateHarnessID(organizer, list, designerHarness, organizer.Settings.AutoPropagetHarnessID);
                organizer.CommandInvoker.ExecuteCommand(cmd);
                // After execution the property grid is told to refresh, with PG_Harness as the
                // argument.
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, organizer, "PG_Harness");
                ao.HpdAccessEnd(designerHarness);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
        }
    }
    #endregion
}
