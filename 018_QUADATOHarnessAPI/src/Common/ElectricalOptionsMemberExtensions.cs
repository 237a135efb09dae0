/*
 * Builds ElectricalOption lists for harness occurrences and writes the chosen options back. Each
 * option in the core occurrence's ElOptions.ElOptionsAll becomes one ElectricalOption, marked used
 * when its Id is in ElOptionsIDs. Reads and writes happen between HpdAccessBegin and HpdAccessEnd
 * on the API BaseOccurrence, and writes go through BaseOccurrence.InvokePropertyChangeCommand with
 * a new ExchElOptions. The editable getter returns a BindingList whose ListChanged event calls
 * ChangeElectricalOptions, which assigns the whole list back to the member's ElectricalOptions
 * property.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using CoreProps = QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.API.Common
{
    internal static class ElectricalOptionsMemberExtensions
    {
        /// <summary>
        /// Returns a detached array whose used flags are taken when the call runs; no change
        /// handler is attached, unlike the IElectricalOptionsMember overload. The cast requires the
        /// member to be an API BaseOccurrence, and any failure is rethrown through
        /// ExceptionResolver.
        /// </summary>
        internal static ElectricalOption[] GetElectricalOptions(this IReadOnlyElectricalOptionsMember occurrence)
        {
            try
            {
                var apiOccurrence = (BaseOccurrence)occurrence;
                var hpdOcc = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common);
                var electricalOptions = hpdOcc.ElOptions.ElOptionsAll
                    .Select(o => new ElectricalOption(o.Id, o.Name, o.Description, hpdOcc.ElOptionsIDs.Contains(o.Id))).ToArray();
                apiOccurrence.HpdAccessEnd(hpdOcc);

                return electricalOptions;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Reads the same data straight from a core occurrence the caller already holds, with no
        /// HpdAccessBegin/End and no exception resolution; a null occurrence yields null, not an
        /// empty array.
        /// </summary>
        internal static ElectricalOption[] GetElectricalOptionsFromOcc(this IReadOnlyElectricalOptionsMember elOptionsMember, CoreProps.BaseOccurrence occurrence)
        {
            if (occurrence is null)
                return null;

            return occurrence.ElOptions.ElOptionsAll
                .Select(o => new ElectricalOption(o.Id, o.Name, o.Description, occurrence.ElOptionsIDs.Contains(o.Id))).ToArray();
        }

        /// <summary>
        /// Builds the same options as the read-only overload, but as a BindingList that reports
        /// edits, so later changes to the returned list are written back to the occurrence.
        /// </summary>
        internal static IList<ElectricalOption> GetElectricalOptions(this IElectricalOptionsMember occurrence)
        {
            try
            {
                var apiOccurrence = (BaseOccurrence)occurrence;
                var hpdOcc = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common);
                var elOptions = new BindingList<ElectricalOption>(hpdOcc.ElOptions.ElOptionsAll
                    .Select(o => new ElectricalOption(o.Id, o.Name, o.Description, hpdOcc.ElOptionsIDs.Contains(o.Id))).ToArray()) { RaiseListChangedEvents = true };
                // Each ListChanged event reaches ChangeElectricalOptions, which hands the complete
                // list to the member's ElectricalOptions property; the handler stays attached to
                // the returned list.
                elOptions.ListChanged += occurrence.ChangeElectricalOptions;
                apiOccurrence.HpdAccessEnd(hpdOcc);
                return elOptions;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Rebuilds the used-id list in ElOptionsAll order, taking for each option the first entry
        /// in value with the same Id; entries whose Id is not in ElOptionsAll are ignored. Example:
        /// ElOptionsAll A, B, C and value {C used, A unused, B used} gives ids [B, C].
        /// </summary>
        internal static void SetElectricalOptions(this IElectricalOptionsMember occurrence, IList<ElectricalOption> value)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                var apiOccurrence = (BaseOccurrence)occurrence;
                var hpdOcc = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common);
                var elOptions = new List<string>();
                foreach (var elOption in hpdOcc.ElOptions.ElOptionsAll)
                {
                    if (value.FirstOrDefault(t => t.Id == elOption.Id).IsUsed)
                    {
                        elOptions.Add(elOption.Id);
                    }
                }
                // The command receives the current ElOptions as the old value and a new
                // ExchElOptions built from the collected ids as the new value.
                BaseOccurrence.InvokePropertyChangeCommand(hpdOcc, nameof(hpdOcc.ElOptions), hpdOcc.ElOptions, new ProjectCore.ExchElOptions(elOptions, hpdOcc));
                apiOccurrence.HpdAccessEnd(hpdOcc);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Same write as SetElectricalOptions, applied to the occurrence argument: that member's
        /// BaseOccurrence is opened, and the ids follow its ElOptionsAll order.
        /// </summary>
        internal static void SetElectricalOptionsOfOcc(this IElectricalOptionsMember elOptionsMember, IElectricalOptionsMember occurrence, IList<ElectricalOption> value)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                var apiOccurrence = (BaseOccurrence)occurrence;
                var hpdOcc = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common);
                var elOptions = new List<string>();
                foreach (var elOption in hpdOcc.ElOptions.ElOptionsAll)
                {
                    if (value.FirstOrDefault(t => t.Id == elOption.Id).IsUsed)
                    {
                        elOptions.Add(elOption.Id);
                    }
                }
                BaseOccurrence.InvokePropertyChangeCommand(hpdOcc, nameof(hpdOcc.ElOptions), hpdOcc.ElOptions, new ProjectCore.ExchElOptions(elOptions, hpdOcc));
                apiOccurrence.HpdAccessEnd(hpdOcc);
            }
            catch (Exception ex)
            {
               throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Serves as the ListChanged handler: sender is the BindingList that changed, so every edit
        /// writes the complete list, not only the changed item; a sender that is not an
        /// IList&lt;ElectricalOption&gt; assigns null.
        /// </summary>
        internal static void ChangeElectricalOptions(this IElectricalOptionsMember member, object sender, ListChangedEventArgs e)
        {
            member.ElectricalOptions = sender as IList<ElectricalOption>;        
        }
    }
}
