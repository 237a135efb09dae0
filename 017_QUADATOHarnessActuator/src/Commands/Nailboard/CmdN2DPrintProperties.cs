/*
 * Edits the printer settings stored on a print frame through the Windows printer properties
 * dialog, as an undoable command. GetDevMode starts from the printer's default DEVMODE and swaps
 * in the frame's stored DEVMODE bytes when they fit this printer. It then sets paper size and
 * orientation from the frame's paper size, matching one of the printer's paper sizes or falling
 * back to a user-defined size. Execute shows the dialog on that buffer; on OK it keeps the
 * previous bytes, stores the new ones and copies the chosen paper and orientation onto the frame.
 * Undo and Redo swap the stored bytes back and forth.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Text;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Tools.BaseDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public class CmdN2DPrintProperties : Command
    {
        #region Fields
        #region Private
        private readonly OccNPrintFrame _occPrintFrame;
        /// <summary>
        /// DEVMODE bytes stored by the last confirmed dialog, written back by Redo.
        /// </summary>
        private byte[] _currentDevModeData;
        /// <summary>
        /// The frame's DEVMODE bytes from before the dialog, written back by Undo; null if the
        /// frame had none.
        /// </summary>
        private byte[] _previousDevModeData;
        #endregion
        #endregion
        #region Constructor
        public CmdN2DPrintProperties(OccNPrintFrame occPrintFrame)
        {
            _occPrintFrame = occPrintFrame;
        }
        #endregion
        #region Overrides

        public override void Execute()
        {
            base.Execute();

            // An empty printer name and a missing default DEVMODE both end with the same toast,
            // shown for 5000 ms, and the command returns without calling Finish or Break.
            var printerName = _occPrintFrame.PrinterName.StrVal;
            if (string.IsNullOrEmpty(printerName))
            {
                FlexToast.ShowToast(Singleton<LRS>.Instance["Commands", "CmdN2DPrint.PleaseSelectPrinter", "Please select a printer."], 5000);
                return;
            }

            PaperSize selectedPaperSize;
            var devMode = GetDevMode(_occPrintFrame, out selectedPaperSize);

            if (devMode == null)
            {
                FlexToast.ShowToast(Singleton<LRS>.Instance["Commands", "CmdN2DPrint.PleaseSelectPrinter", "Please select a printer."], 5000);
                return;
            }

            // Input and output point at the same buffer: the dialog opens with the prepared
            // settings (DM_IN_BUFFER), prompts the user (DM_IN_PROMPT) and writes the edited
            // settings back into that buffer (DM_OUT_BUFFER).
            var result = API.DocumentProperties(
                IntPtr.Zero,
                IntPtr.Zero,
                printerName,
                devMode.Pointer,
                devMode.Pointer,
                DevModeMode.DM_IN_BUFFER |
                DevModeMode.DM_IN_PROMPT |
                DevModeMode.DM_OUT_BUFFER);

            if (result == 1 /*IDOK*/)
            {
                // The previous bytes are saved before the frame's data is overwritten, so Undo can
                // restore them.
                _previousDevModeData = _occPrintFrame.DevModeData;

                _occPrintFrame.DevModeData = _currentDevModeData = devMode.ToByteArray();

                var backgroundSize = _occPrintFrame.PaperSize;
                // DefaultKey receives the DEVMODE paper number as invariant-culture text, and an
                // orientation of 2, DMORIENT_LANDSCAPE, sets Landscape. The paper size value is
                // read, changed and then assigned back to the frame.
                backgroundSize.DefaultKey = devMode.PaperSize.ToString(CultureInfo.InvariantCulture);
                backgroundSize.Landscape = devMode.Orientation == 2;
                _occPrintFrame.PaperSize = backgroundSize;

                Finish();

                // Listeners are told that the UI needs a refresh once Finish has run.
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.UI_RefreshNeeded, this);
            }
            else
            {
                // If the dialog is cancelled or fails, the command breaks and the frame stays
                // unchanged.
                Break();
            }
        }
        public override void Undo()
        {
            base.Undo();

            _occPrintFrame.DevModeData = _previousDevModeData;
            // Marks the document as changed, because the frame's data now differs from what was
            // saved.
            _occPrintFrame.SetDocumentDirty();
        }
        public override void Redo()
        {
            base.Redo();

            _occPrintFrame.DevModeData = _currentDevModeData;
            _occPrintFrame.SetDocumentDirty();
        }
        /// <summary>
        /// Gets or sets the undo action name.
        /// </summary>
        public override string UndoName
        {
            get { return Singleton<LRS>.Instance["PropGrid", "pgnPrinterProperties", "Printer Properties"]; }
            // The setter ignores any value; the name comes from the localized resource.
            set { }
        }
        /// <summary>
        /// Gets or sets the undo description.
        /// </summary>
        public override string UndoDescription
        {
            get { return UndoName; }
            set { }
        }
        public override void Suspend()
        {

        }
        public override void Awake()
        {

        }
        /// <summary>
        /// Duplicates the model data for the command.
        /// </summary>
        /// <returns>The duplicate command.</returns>
        public override object Clone()
        {
            // The copy gets only the frame; its saved byte arrays start out null.
            return new CmdN2DPrintProperties(_occPrintFrame);
        }

        #endregion

        #region Helper
        
        /// <summary>  
        /// Returns a DevMode object for the given printer and paper size.
        /// </summary>
        /// <param name="occPrintFrame">print frame occurence.</param>
        /// <param name="paperSize">Paper size to read properties from.</param>
        /// <returns>The printer's default devmode if the printer doesn't contain a devmode for that paper size.</returns>   
        public static DevMode GetDevMode(OccNPrintFrame occPrintFrame, out PaperSize paperSize)
        {
            var printerName = occPrintFrame.PrinterName.StrVal;
            // success stays false until the DEVMODE is about to be returned, so the finally block
            // disposes it if an exception is thrown.
            var success = false;
            DevMode devMode = null;
            paperSize = null;

            try
            {
                devMode = DevMode.GetDefaultDevMode(printerName);
                if (devMode == null)
                {
                    // Without a default DEVMODE, null is returned and paperSize stays null.
                    return null;
                }
               
                // Stored bytes are used only when their length equals the default DEVMODE's size
                // and their first 64 bytes, the 32 UTF-16 characters of the DEVMODE device name,
                // match this printer's device name once trailing nulls are trimmed. Otherwise the
                // default is kept.
                if (occPrintFrame.DevModeData != null
                    && occPrintFrame.DevModeData.Length == devMode.Size
                    && Encoding.Unicode.GetString(occPrintFrame.DevModeData, 0, 64).TrimEnd('\0') == devMode.DeviceName)
                {
                    // The default object is disposed before it is replaced by one built from the
                    // stored bytes.
                    devMode.Dispose();
                    devMode = new DevMode(occPrintFrame.DevModeData);
                }

                var printerSettings = new PrinterSettings()
                {
                    PrinterName = printerName
                };

                // Frame size is converted to hundredths of an inch, the unit of PaperSize; 0.210
                // / 0.000254 gives 826. The DEVMODE paper fields below take tenths of a millimetre,
                // 2.54 of them to each hundredth of an inch.
                var devWidth = (int)(occPrintFrame.PaperSize.Size.X / 0.000254);
                var devHeight = (int)(occPrintFrame.PaperSize.Size.Y / 0.000254);
                var isLandscape = occPrintFrame.PaperSize.Landscape;

                // Matching allows a difference of less than 2 hundredths of an inch per side and
                // first tries the sizes with width and height swapped. For example, a frame of
                // 0.210 by 0.297 gives 826 by 1169; a size of 827 by 1169 fails the swapped test
                // (827 against 1169) but passes the direct one, off by 1 and 0.
                paperSize = printerSettings.PaperSizes.Cast<PaperSize>().FirstOrDefault(ps =>
                                Math.Abs(ps.Width - devHeight) < 2 &&
                                Math.Abs(ps.Height - devWidth) < 2) ??
                            printerSettings.PaperSizes.Cast<PaperSize>().FirstOrDefault(ps =>
                                Math.Abs(ps.Width - devWidth) < 2 &&
                                Math.Abs(ps.Height - devHeight) < 2);

                if (paperSize == null)
                {
                    // A custom size is built only when the printer lists a user-defined size (raw
                    // kind 256); otherwise paperSize stays null and the DEVMODE keeps its own
                    // paper settings.
                    if (printerSettings.PaperSizes.Cast<PaperSize>().Any(ps => ps.RawKind == 256/*DMPAPER_USER*/))
                    {
                        paperSize = new PaperSize()
                        {
                            PaperName = "User",
                            Width = devWidth,
                            Height = devHeight,
                            RawKind = 256
                        };

                        // Flags the width and length fields as set, since a user-defined paper is
                        // given by them.
                        devMode.Fields |= DevModeFields.PaperWidth | DevModeFields.PaperLength;
                    }
                }

                if (paperSize != null)
                {
                    devMode.PaperSize = (short)paperSize.RawKind;
                    // For example, 827 hundredths of an inch times 2.54 rounds to 2101 tenths of a
                    // millimetre.
                    devMode.PaperWidth = (short)Math.Round(paperSize.Width * 2.54);
                    devMode.PaperLength = (short)Math.Round(paperSize.Height * 2.54);
                    // Orientation 1 is portrait and 2 is landscape, the standard DEVMODE values.
                    devMode.Orientation = (short)(isLandscape ? 2 : 1);
                }

                success = true;

                // The caller owns the returned DEVMODE.
                return devMode;
            }
            finally
            {
                if (!success && devMode != null)
                {
                    devMode.Dispose();
                }
            }
        }
        #endregion
    }
}
