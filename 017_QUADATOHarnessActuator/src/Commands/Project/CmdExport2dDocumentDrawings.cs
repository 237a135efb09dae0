/*
 * Exports a set of 2D drawings as documents. Each drawing found by its id is first rendered to its
 * own PDF in a new temporary folder. For PDF output those files are merged into one document per
 * project. For other output types each file is copied separately to the export directory. Around
 * each copy, the export action's pre- and post-processing runs with the command kind and output
 * type, and a false result from either breaks the command. The temporary folder is deleted after
 * the copy step; directory and access errors are rethrown as harness IO exceptions after Break.
 */
using QUADATO.Harness.Actuator.Commands.EPIS;
using QUADATO.Harness.Actuator.Commands.EPIS.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.DataStructures;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.EPIS;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.IO;
using QUADATO.Harness.IO.IOExceptions;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.ProjectCore;
using PdfSharp.Pdf.IO;
using System;
using System.Collections.Generic;
using System.IO;

namespace QUADATO.Harness.Actuator.Commands.Project
{
    public class CmdExport2dDocumentDrawings : CmdExportDrawingDocumentsBase
    {
        // Begin #34814
        private IEpisExportAction _exportAction;

        /// <summary>
        /// Command kind passed to the export action on every pre- and post-processing call,
        /// together with the output type.
        /// </summary>
        private EpisCommandEnum _episCommand;
        // End #34814


        #region Constructor
        public CmdExport2dDocumentDrawings(List<DrawingId> drawingsIDs,
                                bool execPrePostActions)
            : base(drawingsIDs, null, execPrePostActions, true)
        {
        }

        // Begin #34814
        // Added parameter to check the epis command is what type?
        public CmdExport2dDocumentDrawings(List<DrawingId> drawingsIDs,
                                        bool execPrePostActions,
                                        FlexProject project, 
                                        OutputDocumentTypes outputType,
                                        IEpisExportAction exportAction,
                                        EpisCommandEnum episCommand) : base (drawingsIDs,
                                                                       null, 
                                                                       execPrePostActions,
                                                                       project, 
                                                                       outputType, 
                                                                       false)
        {
            // Only this constructor sets the export action and command; an instance built with the
            // other constructor has a null action, so any PreProcess or PostProcess
            // call would fail.
            _episCommand = episCommand;
            _exportAction = exportAction;
        }
        // End #34814

        #endregion


        #region Public interface

        public override void Execute()
        {
            base.Execute();

            //# 31405
            if (_wireHarnessAndCableUnitIds.Count == 0)
            {
                // With no drawing ids there is nothing to export, so the command ends normally
                // with Finish rather than breaking.
                Finish();
                return;
            }

            // Begin #34814
            List<Pair<string, string>> pdfFileNames = new List<Pair<string, string>>();
            // Collects the path of every file copied to the export directory; it is only appended
            // to in this method.
            List<string> outputAllFiles = new List<string>();
            // End #34814

            base.Execute();

            // Any failure inside the export calls Break before the exception leaves the method, so
            // the command never stays half-run.
            try
            {
                //# 31405 - create export directory
                string exportDir = CreateDirectory(_outputType, _project.Name, _outputType.GetExportScheme(), EPISInfo.GetCurrentProjectCultureCode());

                // Begin #34814
                string tempDir = FlexIOBase.GetTempDir();
                // A GUID in "N" format (32 hex digits, no dashes) gives this run its own
                // subfolder, keeping its intermediate PDFs apart from other files in the temp
                // directory.
                string tempDirForFiles = FlexIOBase.BuildPath(tempDir, Guid.NewGuid().ToString("N"));
                FlexIOBase.CreateDir(tempDirForFiles);

                // Ids that don't resolve to a Flex2DDrawing are skipped without error, so
                // pdfFileNames can be shorter than the id list, or empty.
                foreach (DrawingId drawingId in _wireHarnessAndCableUnitIds)
                {
                    string tempPdfFileName = FlexIOBase.BuildPath(tempDirForFiles, Guid.NewGuid().ToString("N") + ".pdf");
                    Flex2DDrawing flexDrawing = SelfControler<FlexBaseOrganizer>.FindInstance(drawingId.Id) as Flex2DDrawing;
                    if (flexDrawing != null)
                    {
                        // Each drawing is written as a separate PDF, using the format mapped to
                        // the current output type.
                        ExportDrawingToPdf(tempPdfFileName, flexDrawing, flexDrawing.BackgroundColor, _outputFormats[_outputType]);

                        // The pair keeps the temp path (First) with the drawing name (Second); the
                        // per-drawing branch uses the name to build the exported file name.
                        Pair<string, string> _pdfFileName = new Pair<string, string>(tempPdfFileName, flexDrawing.Name);
                        pdfFileNames.Add(_pdfFileName);
                    }
                }

                // The merged document is created on both branches but is only filled and saved
                // when the output type is Pdf.
                PdfSharp.Pdf.PdfDocument outputDocument = new PdfSharp.Pdf.PdfDocument();
                outputDocument.PageLayout = PdfSharp.Pdf.PdfPageLayout.OneColumn;

                if (_outputType == OutputDocumentTypes.Pdf)
                {
                    foreach (Pair<string, string> itPdfFileName in pdfFileNames)
                    {
                        string pdfFileName = itPdfFileName.First;
                        if (FlexIOBase.FileExists(pdfFileName))
                        {
                            // PdfSharp needs Import mode to copy pages into another document;
                            // pages are appended in the order of pdfFileNames, so the merged file
                            // follows the drawing order.
                            PdfSharp.Pdf.PdfDocument inputDocument = PdfSharp.Pdf.IO.PdfReader.Open(pdfFileName, PdfDocumentOpenMode.Import);
                            for (int idx = 0; idx < inputDocument.Pages.Count; idx++)
                            {
                                outputDocument.AddPage(inputDocument.Pages[idx]);
                            }
                        }
                    }

                    string tempExportFile = FlexIOBase.BuildPath(tempDirForFiles, Guid.NewGuid().ToString("N") +
                                                                                  "." +
                                                                                  _fileExtensions[_outputType]);

                    tempExportFile = EPIS.BaseEpisRecordableCommand.CheckExistenceAndCreateName(tempExportFile);

                    // If no drawing produced a page, nothing is saved and the command breaks
                    // instead of exporting an empty file.
                    if (outputDocument.Pages.Count > 0)
                    {
                        outputDocument.Save(tempExportFile);
                    }
                    else
                    {
                        Break();
                        return;
                    }

                    // For Pdf output CreateOutputName ignores the document name, so one file per
                    // project, scheme and culture is produced.
                    string shortExportName = CreateOutputName(_project.Name, null);
                    string exportName = CreateFullFileName(_outputType, exportDir, shortExportName);

                    // The pre-action runs once, after the merged file exists and just before it is
                    // copied to the export directory.
                    if (!PreProcess())
                    {
                        Break();
                        return;
                    }

                    FlexIOBase.CopyFile(tempExportFile, exportName, OVER_MODE.UPDATE, false, false);
                    outputAllFiles.Add(exportName);

                    // The temporary files are removed before the post-action, which receives only
                    // the final export path.
                    if (FlexIOBase.DirExists(tempDirForFiles))
                    {
                        FlexIOBase.DeleteDir(tempDirForFiles, true);
                    }

                    if (!PostProcess(exportName))
                    {
                        Break();
                        return;
                    }
                }
                else
                {
                    // This is set from the first PDF's parent folder, which is tempDirForFiles,
                    // since every PDF was built there; one deletion below then clears them all.
                    string tempPathForAction = string.Empty;
                    foreach(var itPdfFileName in pdfFileNames)
                    {
                        var pdfFileName = itPdfFileName.First;

                        if (!FlexIOBase.DirExists(tempPathForAction))
                        {
                            tempPathForAction = FlexIOBase.GetParentPath(pdfFileName);
                        }
                        
                        if (FlexIOBase.FileExists(pdfFileName))
                        {
                            // Here each drawing gets its own name. For wire-harness drawings it is
                            // the project, scheme, culture and drawing name. For other types it is
                            // the project and drawing name.
                            var shortExportName = CreateOutputName(_project.Name, itPdfFileName.Second);
                            var exportName = CreateFullFileName(_outputType, exportDir, shortExportName);

                            // In this branch the pre- and post-actions run once per copied file,
                            // not once in total as for the merged PDF.
                            if (!PreProcess())
                            {
                                Break();
                                return;
                            }

                            FlexIOBase.CopyFile(pdfFileName, exportName, OVER_MODE.UPDATE, false, false);
                            outputAllFiles.Add(exportName);

                            // A failed post-action stops the loop; the temporary folder is still
                            // deleted before the cancel check below.
                            if (!PostProcess(exportName))
                            {
                                Break();
                                break;
                            }

                        }
                    }

                    if (FlexIOBase.DirExists(tempPathForAction))
                    {
                        FlexIOBase.DeleteDir(tempPathForAction, true);
                    }

                    //If the execution is canceled in the middle of execution, it should not call the FinishCommand() which may call prepost.
                    if (IsCanceled)
                    {
                        return;
                    }
                }
                // End #34814
            }
            catch (DirectoryNotFoundException e)
            {
                Break();
                throw new DirectoryPathNameIsInvalidException(e);
            }
            catch (UnauthorizedAccessException e)
            {
                Break();
                throw new AccessDeniedException(e);
            }
            catch (Exception)
            {
                Break();
                throw;
            }

            // Reached after the Pdf branch succeeds, and after the per-drawing branch whenever
            // IsCanceled is false.
            Finish();
        }

        // Begin - WI #34877

        /// <summary>
        /// Executes the pre action.And break the command if any error occurred in action..
        /// </summary>
        /// <returns>Return false if PreProcess fails.</returns>
        private bool PreProcess()
        {
          
          // The export action's result decides whether the command continues; a false result
          // breaks the command before returning.
          if (!_exportAction.PreProcess(_episCommand, _outputType))
            {
                Break();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Executes the post action.And break the command if any error occurred in action.
        /// </summary>
        /// <returns>Return false if PostProcess fails.</returns>
        private bool PostProcess(string exportName)
        {
          

            // The path of the copied file is passed on, so the action works with the final output,
            // not with a temporary file.
            if (!_exportAction.PostProcess(_episCommand, _outputType, exportName))
            {
                Break();
                return false;
            }
            return true;
        }

        // End - WI #34877

        #endregion

        #region Private helpers
        private string CreateOutputName(string projectName, string documentName)
        {
            // Example: with project P, scheme S, culture C, separator s and document D, this gives
            // PsSsC for Pdf and PsSsCsD for wire-harness drawings. Other types get the current
            // project's name, not the projectName argument, followed by sD.
            if (_outputType == OutputDocumentTypes.Pdf)
            {
                return projectName + TransferDirSubDirSeparator +
                       _outputType.GetExportScheme() + TransferDirSubDirSeparator +
                       EPISInfo.GetCurrentProjectCultureCode();
            }
            else if (_outputType == OutputDocumentTypes.WireHarnessDrawings)
            {
                return projectName + TransferDirSubDirSeparator +
                       _outputType.GetExportScheme() + TransferDirSubDirSeparator +
                       EPISInfo.GetCurrentProjectCultureCode() + TransferDirSubDirSeparator + 
                       documentName;
            }
            else
            {
                return FlexProject.CurrentProject.Name + TransferDirSubDirSeparator + documentName;
            }
        }
        #endregion

        #region ICloneable overrides

        public override object Clone()
        {
            // The ids, the pre/post flag, the project, output type, export action and command are
            // copied.
            return new CmdExport2dDocumentDrawings(_wireHarnessAndCableUnitIds, _execPrePostActions,
                                                   _project, _outputType, _exportAction, _episCommand);
        }

        #endregion
    }
}
