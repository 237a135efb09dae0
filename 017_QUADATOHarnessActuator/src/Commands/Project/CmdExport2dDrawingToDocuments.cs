/*
 * Exports one 2D drawing to a given output file in a chosen symbol output format. The drawing id
 * is wrapped in a one-element list for the base class. Execute looks it up, renders it with its
 * own background colour and finishes; an id that doesn't resolve to a Flex2DDrawing writes nothing
 * but still finishes.
 */
using QUADATO.Harness.Actuator.Commands.EPIS;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.DataStructures;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.EPIS;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.ProjectCore;
using PdfSharp.Pdf.IO;
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.Actuator.Commands.Project
{
    public class CmdExport2dDrawingToDocuments : CmdExportDrawingDocumentsBase
    {
        //# 31116
        SymbolOutputFormat _outputFormat;

        #region Constructor
        public CmdExport2dDrawingToDocuments(DrawingId drawingId, 
                                      string outputFileName,
                                      SymbolOutputFormat outputFormat,
                                      FlexProject project)
            : base(new List<DrawingId>() { drawingId }, outputFileName)
        {
            // This sets the project explicitly; the other constructor leaves _project as the base
            // constructor set it.
            _project = project;
            _outputFormat = outputFormat;
        }

        public CmdExport2dDrawingToDocuments(DrawingId drawingId,
                                      string outputFileName,
                                      SymbolOutputFormat outputFormat)
            : base(new List<DrawingId>() { drawingId }, outputFileName)
        {
            _outputFormat = outputFormat;
        }
        #endregion

        #region Public interface

        public override void Execute()
        {
            base.Execute();

            // Both constructors pass a one-element list, and every export in this loop writes to
            // the same _outputFileName.
            foreach (DrawingId drawingId in _wireHarnessAndCableUnitIds)
            {
                //# 31116
                var flexDrawing = SelfControler<FlexBaseOrganizer>.FindInstance(drawingId.Id) as Flex2DDrawing;
                if (flexDrawing != null)
                {
                    ExportDrawingToPdf(_outputFileName, flexDrawing, flexDrawing.BackgroundColor, _outputFormat);
                }
            }

            Finish();
        }

        #endregion

        #region ICloneable overrides

        public override object Clone()
        {
            // The clone is built with the constructor that takes no project, so _project is not
            // passed to the copy.
            return new CmdExport2dDrawingToDocuments(_wireHarnessAndCableUnitIds[0], _outputFileName, _outputFormat);
        }

        #endregion
    }
}
