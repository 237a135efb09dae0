/*
 * Extension methods that let API-side occurrences print a plot frame and list their displayed
 * decorations. Each method casts the API occurrence to its base class, opens access to the
 * underlying occurrence with HpdAccessBegin, does its work, and closes access with HpdAccessEnd in
 * a finally block, so access is released even when validation or the work throws. Every exception
 * caught, including the ArgumentExceptions raised for bad paths, is passed through
 * ExceptionResolver.ResolveAllExceptions and the resolved exception is thrown instead.
 */
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace QUADATO.Harness.API.Common {
    internal static class Occ2DUtilsExtension {
        /// <summary>
        /// Passing no path (null) skips both path checks and hands null on to RunPrintCommand; a
        /// non-null path must be absolute, well formed and not yet existing.
        /// </summary>
        internal static void PrintPlotFrame(this IOccPlotFrame occurrence, string outputFileFullPath = null) {
            try {
                bool DoWriteOuputFile = outputFileFullPath != null;

                // Full data access is requested here, unlike the Common requests used elsewhere in
                // these extensions. HpdAccessEnd is called when the method leaves.
                OccNPrintFrame printFrame = ((Occurrences.BaseOccurrence)occurrence).HpdAccessBegin(ApiDataReaderRequest.Full) as OccNPrintFrame;
                try {

                // The frame's parent organizer is used as the drawing to print; if it is not a
                // Flex2DDrawing, the as-cast yields null and that null is passed to
                // RunPrintCommand.
                Flex2DDrawing containiong2DDrawing = printFrame.GetParentOrganizer() as Flex2DDrawing;

                if (DoWriteOuputFile) {
                    // A path is rejected when it is relative, when its file-name part holds a
                    // character from GetInvalidFileNameChars, or when the whole path holds one
                    // from GetInvalidPathChars; for example "out.pdf" fails the rooted test.
                    if (!Path.IsPathRooted(outputFileFullPath)
                        || Path.GetFileName(outputFileFullPath).Intersect(Path.GetInvalidFileNameChars()).Any()
                        || outputFileFullPath.Intersect(Path.GetInvalidPathChars()).Any()) {
                        throw new Exceptions.ArgumentException("Provided file path \"" + outputFileFullPath + "\" is not valid.");
                    }
                }

                // Existing files are never overwritten, so a caller who wants to replace output
                // must delete the file before printing again.
                if (DoWriteOuputFile && File.Exists(outputFileFullPath)) {
                    throw new Exceptions.ArgumentException("File \"" + outputFileFullPath + "\" already exists. Please, specify a new file. If you intend to replace already existing file, delete it first and print again.");
                }

                HelperFunctions.RunPrintCommand(printFrame, containiong2DDrawing, outputFileFullPath);
                }
                finally {
                    ((Occurrences.BaseOccurrence)occurrence).HpdAccessEnd(printFrame);
                }
            }
            catch (Exception ex) {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Only decorations the DecorationManager reports as displayed are returned, each wrapped
        /// with the API-side decorationSet; if AvoidDecorationCreation is true on the occurrence,
        /// the result is empty.
        /// </summary>
        internal static IEnumerable<DecorationItem> GetDecorations(this I2DDecorableOccurrence decorationSet) {
            try {
                Base2DOccurrence apiDecorableOccurrence = decorationSet as Base2DOccurrence;

                var accessedOcc = apiDecorableOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common);
                IDecorableOccurrence decoratedOcc = accessedOcc as IDecorableOccurrence;
                try {

                // When the occurrence cannot carry decorations, an empty list is returned; access
                // is ended on this path as well.
                if (decoratedOcc == null) { return new List<DecorationItem>(); }

                // The null-conditional makes a missing DecorationOccurrence yield a null manager,
                // which the next check turns into an empty list.
                DecorationManager decorationManager = decoratedOcc.DecorationOccurrence?.DecorationManager;

                if (decorationManager == null) { return new List<DecorationItem>(); }

                // The query is materialised before HpdAccessEnd, so DoDisplayDecoration and
                // AvoidDecorationCreation are evaluated while access is open.
                var result = (
                    from decoration in decoratedOcc.DecorationSet
                    where decorationManager.DoDisplayDecoration(decoration, decoratedOcc) && !decoratedOcc.AvoidDecorationCreation
                    select new DecorationItem(decoration, decorationSet)
                ).ToList();

                return result;
                }
                finally {
                    apiDecorableOccurrence.HpdAccessEnd(accessedOcc);
                }
            }
            catch (Exception ex) {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
    }
}
