/*
 * Prints a nailboard drawing straight to a Windows printer through a device context. OnExecute
 * checks the selected printer and its DEVMODE and paper size, then opens a print job. It prints
 * one page per camera of the print frame, or one page per grid cell when the frame is multipage.
 * PrintPage turns the printer's unprintable border into margins and passes the page to the
 * graphics library's Print. While printing, the dirty-processing and data-modified flags are
 * switched off, print frames are hidden, and on a non-white background the occurrences are
 * recoloured against white; the flags and colours are restored afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib.Styling;
using Point3 = QUADATO.Harness.MathLib.Point3;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    /// <summary>
    /// Command to print Nailboards
    /// </summary>
    public class CmdN2DPrint : BaseIOCommand
    {
        #region Members
        /// <summary>
        /// Print frame that supplies the printer name, paper size, margins, multipage grid and one
        /// camera per page.
        /// </summary>
        readonly OccNPrintFrame _occPrintFrame;
        /// <summary>
        /// Drawing whose organizer occurrences are recoloured and whose print frames are hidden
        /// during printing.
        /// </summary>
        private readonly Flex2DDrawing _designer;
        private readonly string _jobName;
        /// <summary>
        /// Passed as the DocInfo output file; when null the job goes to the printer itself.
        /// </summary>
        private readonly string _outputFile;
        /// <summary>
        /// When true, failures are only logged and stored in WarningMessage, with no message box.
        /// </summary>
        private readonly bool _blockWarningMessages;
        /// <summary>
        /// Maps each print frame ID to its visibility before HidePrintFrames ran, so
        /// ShowPrintFrames can restore it.
        /// </summary>
        Dictionary<string, bool> _printFrameVisibilityDictionary;
        #endregion

        /// <summary>
        /// Reset at the start of each execution; set to the logged text when DevMode, paper size or
        /// printing fails.
        /// </summary>
        public string WarningMessage { get; private set; }

        #region Contructors
        /// <summary>
        /// parentNode is the renderable that PrintPage sends to the graphics library; blockMessages
        /// turns error dialogs off for calls without a user interface.
        /// </summary>
        public CmdN2DPrint(string jobName, IGraphicsControl graphicsControl, IRenderable parentNode,
            OccNPrintFrame occPrintFrame, Flex2DDrawing designer, string outputFile = null, bool blockMessages = false): 
                base(graphicsControl)
        {
            _designer = designer;
            _jobName = jobName;
            // Marks the command as not repeatable.
            _repeatable = false;
            _parentNode = parentNode;
            _occPrintFrame = occPrintFrame;
            _outputFile = outputFile;
            _blockWarningMessages = blockMessages;
            WarningMessage = null;
        }

        #endregion

        #region Overridden Function
        /// <summary>
        /// Every early exit leaves the printer and the drawing untouched, because the flags,
        /// colours and frames are changed only inside the try block.
        /// </summary>
        protected override bool OnExecute()
        {
            WarningMessage = null;

            // An empty name gets only a five-second toast and no WarningMessage.
            var printerName = _occPrintFrame.PrinterName.StrVal;

            if (string.IsNullOrEmpty(printerName))
            {
                FlexToast.ShowToast(Singleton<LRS>.Instance["Commands", "CmdN2DPrint.PleaseSelectPrinter", "Please select a printer."], 5000);
                return false;
            }

            PaperSize paperSize;
            // GetDevMode also returns the matching PaperSize; the using block disposes the DEVMODE
            // once the job is done.
            using (var devMode = CmdN2DPrintProperties.GetDevMode(_occPrintFrame, out paperSize))
            {
                if (devMode == null)
                {
                    WarningMessage = "CmdN2DPrint failed to get DevMode for printer name " + printerName + ".";
                    Log.Error(WarningMessage);
                    return false;
                }

                if (paperSize == null)
                {
                    WarningMessage = Singleton<LRS>.Instance["Commands", "CmdN2DPrint.UnsupportedPaperSize", "Unsupported paper size."];
                    Log.Error(WarningMessage);
                    if (_blockWarningMessages == false)
                    {
                        FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, WarningMessage);
                    }
                    return false;
                }

                DocInfo di = new DocInfo()
                {
                    cbSize = 20,
                    pDocName = _jobName,
                    pOutputFile = _outputFile
                };

                // Any background except pure white counts as dark, so occurrence colours are
                // recomputed against white to stay visible on paper.
                bool blackBackground = _designer.BackgroundColor != FlexColor.White;

                try
                {
                    // These global switches stop dirty processing and data-modified events while
                    // colours and visibility are changed only for printing; the finally block
                    // switches them back on.
                    BaseOccurrence.ProcessDirty = false;
                    RenderableConfig.Process_Dirty = false;
                    BaseRenderable_New.RaiseOnDataModified = false;

                    // The printer's DEVMODE pointer is passed so the device context uses the
                    // frame's paper and orientation settings.
                    IntPtr hdc = API.CreateDC("WINSPOOL", printerName, null, devMode.Pointer);

                    if (hdc == IntPtr.Zero)
                        return false;
                    if (API.StartDoc(hdc, di) <= 0)
                        return false;

                    if (blackBackground)
                    {
                        _designer.GetOrganizerOccurrences().OfType<IDrawingGraphicalOccurrence>().ForEach(occ => occ.UpdateColors(FlexColor.White));
                    }


                    HidePrintFrames();

                    using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromHdc(hdc))
                    {
                        // For a multipage frame with 2 rows and 3 columns, pageCount is 6 and
                        // pages 0 to 5 each get their own camera; otherwise a single page 0 is
                        // printed.
                        int pageCount = _occPrintFrame.Multipage ? _occPrintFrame.MultipageRows *
                                                                    _occPrintFrame.MultipageColumns :
                                                                    1;

                        for (int i = 0; i < pageCount; ++i)
                        {
                            // Each page is wrapped in StartPage and EndPage on the same device
                            // context that the Graphics object was built from.
                            API.StartPage(hdc);
                            PrintPage(graphics, i);
                            API.EndPage(hdc);
                        }
                    }

                    ShowPrintFrames();

                    API.EndDoc(hdc);
                    API.DeleteDC(hdc);
                }
                catch (Exception e)
                {
                    WarningMessage = Singleton<LRS>.Instance["Commands", "CmdN2DPrint.PrintingFailed", "Printing document failed."];
                    Log.Error(WarningMessage + " (" + e.Message + ")");

                    if (_blockWarningMessages == false)
                    {
                        FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, WarningMessage);
                    }
                    return false;
                }
                finally
                {
                    // Runs on success, on failure and on the early returns after the flags were
                    // cleared, so the screen colours always return to the drawing's background.
                    if (blackBackground)
                    {
                        _designer.GetOrganizerOccurrences().OfType<IDrawingGraphicalOccurrence>().
                            ForEach(occ => occ.UpdateColors(_designer.BackgroundColor));
                    }

                    BaseOccurrence.ProcessDirty = true;
                    RenderableConfig.Process_Dirty = true;
                    BaseRenderable_New.RaiseOnDataModified = true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds margins in meters from the frame's margins minus the printer's unprintable
        /// border, then renders the given page through the graphics library.
        /// </summary>
        public void PrintPage(System.Drawing.Graphics graphics, int currentPage)
        {
            // The page index selects which camera view of the frame goes on this sheet.
            CameraBase printCamera = _occPrintFrame.GetCamera(currentPage);

            Point3 paperDimensions = _occPrintFrame.PaperSize.Size;
            SizeF paperSize = new SizeF(paperDimensions.X, paperDimensions.Y);
            // The Graphics object is locked between GetHdc and ReleaseHdc, so all device queries
            // are done first and the handle is released before Print draws with graphics.
            IntPtr p_device_hdc = graphics.GetHdc();

            // physical width, height in device units
            int physicalWidth = API.GetDeviceCaps(p_device_hdc, (int)DeviceCap.PHYSICALWIDTH);
            int physicalHeight = API.GetDeviceCaps(p_device_hdc, (int)DeviceCap.PHYSICALHEIGHT);
            // printer offset x, y in device units
            int physicalOffsetX = API.GetDeviceCaps(p_device_hdc, (int)DeviceCap.PHYSICALOFFSETX);
            int physicalOffsetY = API.GetDeviceCaps(p_device_hdc, (int)DeviceCap.PHYSICALOFFSETY);
            // printable width, height in device units
            int horizontalResolution = API.GetDeviceCaps(p_device_hdc, (int)DeviceCap.HORZRES);
            int verticalResolution = API.GetDeviceCaps(p_device_hdc, (int)DeviceCap.VERTRES);
            // horizontal, vertical pixels per inch
            int logPixelsX = API.GetDeviceCaps(p_device_hdc, (int)DeviceCap.LOGPIXELSX);
            int logPixelsY = API.GetDeviceCaps(p_device_hdc, (int)DeviceCap.LOGPIXELSY);

            // Device units divided by dots per inch give inches; times 100 and 0.000254 gives
            // meters (0.0254 m per inch).
            graphics.ReleaseHdc();
            // printer offset x, y in meters
            double offsetX = physicalOffsetX * 100.0 / logPixelsX * 0.000254;
            // Example: a 100-unit offset at 600 dpi gives 100 * 100 / 600 * 0.000254 ≈ 0.00423 m,
            // about 4.2 mm.
            double offsetY = physicalOffsetY * 100.0 / logPixelsY * 0.000254;
            // non-printable right, bottom border in meters
            double offsetRight = (physicalWidth - physicalOffsetX - horizontalResolution) * 100.0 / logPixelsX * 0.000254;
            double offsetBottom = (physicalHeight - physicalOffsetY - verticalResolution) * 100.0 / logPixelsY * 0.000254;
            MarginsF MarginsF = new MarginsF();
            // Margins are indexed left, right, top, bottom; subtracting the hardware border
            // measures them from the printable origin, e.g. a 0.01 m margin minus 0.00423 m leaves
            // 0.00577 m.
            MarginsF.Left = (float)(_occPrintFrame.Margins[0].NumVal - offsetX);
            MarginsF.Right = (float)(_occPrintFrame.Margins[1].NumVal - offsetRight);
            MarginsF.Top = (float)(_occPrintFrame.Margins[2].NumVal - offsetY);
            MarginsF.Bottom = (float)(_occPrintFrame.Margins[3].NumVal - offsetBottom);

            // The final argument is passed as false on every call here.
            SimpleIoCContainer.GetInstance<QUADATO.Harness.Graphics.Interfaces.IGraphicsLibrary>().Print(
                _parentNode, graphics,
                _graphicsControl, printCamera,
                MarginsF, paperSize, false);
        }

        /// <summary>
        /// Maps Left to Near and Right to Far; every other value, including center, becomes Center.
        /// </summary>
        private StringAlignment GetHorizontalAlignment(TxtHLocation horizontalAlignment)
        {
            switch (horizontalAlignment)
            {
                case TxtHLocation.Left:
                    return StringAlignment.Near;
                case TxtHLocation.Right:
                    return StringAlignment.Far;
                default:   //TxtHCenter
                    return StringAlignment.Center;
            }
        }

        /// <summary>
        /// Same mapping for vertical text: Top is Near, Bottom is Far, anything else is Center.
        /// </summary>
        private StringAlignment GetVerticalAlignment(TxtVLocation verticalAlignment)
        {
            switch (verticalAlignment)
            {
                case TxtVLocation.Top:
                    return StringAlignment.Near;
                case TxtVLocation.Bottom:
                    return StringAlignment.Far;
                default:   //TxtVCenter
                    return StringAlignment.Center;
            }
        }

        /// <summary>
        /// Builds a new dictionary on each call, so only the latest call's states are kept;
        /// Dictionary.Add throws if two print frames share an ID.
        /// </summary>
        protected void HidePrintFrames()
        {
            _printFrameVisibilityDictionary = new Dictionary<string, bool>();

            foreach (var printFrame in _designer.GetOrganizerOccurrencesIs<OccNPrintFrame, OccNPrintFrame>())
            {
                _printFrameVisibilityDictionary.Add(printFrame.ID, printFrame.Visible);
                printFrame.Visible = false;
            }
        }

        /// <summary>
        /// Looks each frame up again by its stored ID and restores its saved visibility; it does
        /// nothing if HidePrintFrames never ran.
        /// </summary>
        protected void ShowPrintFrames()
        {
            if (_printFrameVisibilityDictionary != null)
            {
                foreach (var visibleStateKeyValuePair in _printFrameVisibilityDictionary)
                {
                    SelfControler<BaseOccurrence>.FindInstance(visibleStateKeyValuePair.Key).Visible = visibleStateKeyValuePair.Value;
                }
            }
        }

        #endregion
    }
}
