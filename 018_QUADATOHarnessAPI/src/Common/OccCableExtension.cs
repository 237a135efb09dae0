/*
 * Maps a cable's subparts from the underlying project occurrence to API occurrences, opening
 * Common data access around the lookup and routing caught exceptions through ExceptionResolver.
 */
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.API.Common {
    internal static class OccCableExtension {
        internal static IEnumerable<IOccurrence> GetCableSubparts(this ICable cable) {
            try {
                BaseOccurrence apiOccurrence = cable as BaseOccurrence;

                ProjectCore.Occurrences.BaseOccurrence hpdOccurrence = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common);

                // The Select projection is deferred, so each subpart is converted by
                // _occFactory.GetApiOccurrence only when the caller enumerates the result, after
                // HpdAccessEnd has run.
                IEnumerable<IOccurrence> result = ProjectCore.Occurrences.Designer.IOccCableExtension.GetCableSubparts(hpdOccurrence).Select(c => apiOccurrence._occFactory.GetApiOccurrence(c));

                apiOccurrence.HpdAccessEnd(hpdOccurrence);

                return result;
            }
            catch (Exception ex) {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
    }
}
