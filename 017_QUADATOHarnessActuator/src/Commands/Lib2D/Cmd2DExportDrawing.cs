/*
 * Exports the scene of a graphics control to a single file through the IExportSymbol service from
 * the IoC container. The file's extension picks the output format, and unknown extensions fall
 * back to DXF. The run environment given at construction picks which configured background color
 * goes with the export. The save dialog's filter index is read from library settings when the
 * command is built and written back in Finish. The export directory comes from common settings,
 * with the personal directory as the fallback when the setting is blank.
 */
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Exchange;
using QUADATO.Harness.Core.IO;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Common.IoC;

namespace QUADATO.Harness.Actuator.Commands.Lib2D
{
    public class Cmd2DExportDrawing : CmdExportBase
	{
		/// <summary>
		/// Maps lowercased extensions to formats. tif/tiff and jpg/jpeg are both listed, so either
		/// spelling gives TIFF or JPG.
		/// </summary>
		private static Dictionary<string, SymbolOutputFormat> FormatMap;

		static Cmd2DExportDrawing()
		{
			FormatMap = new Dictionary<string, SymbolOutputFormat>();
			FormatMap.Add("dxf", SymbolOutputFormat.DXF);
			FormatMap.Add("dwg", SymbolOutputFormat.DWG);
			FormatMap.Add("ps", SymbolOutputFormat.PS);
			FormatMap.Add("pdf", SymbolOutputFormat.PDF);
			FormatMap.Add("svg", SymbolOutputFormat.SVG);
			FormatMap.Add("bmp", SymbolOutputFormat.BMP);
			FormatMap.Add("png", SymbolOutputFormat.PNG);
			FormatMap.Add("gif", SymbolOutputFormat.GIF);
			FormatMap.Add("tif", SymbolOutputFormat.TIFF);
			FormatMap.Add("tiff", SymbolOutputFormat.TIFF);
			FormatMap.Add("jpg", SymbolOutputFormat.JPG);
			FormatMap.Add("jpeg", SymbolOutputFormat.JPG);
		}

        public Cmd2DExportDrawing(IGraphicsControl graphicsControl, CmdRunEnv environment)
            : base(graphicsControl)
        {
            // Kept for DoExchange, which uses it to choose the background color.
            _runEnv = environment;
            InitialSaveFilterIndex = LibrarySettings.Instance.LibraryExport2D_FilterIndex;
            AddToHistoryList = false;
        }

		protected override string[] SupportedExtensions
		{
			get { return ExchangeManager.Export2DExtensions; }
		}

		protected override string InitialDirectory
		{
			get
			{
				string path = Core.Settings.Settings.Common.Path_2DExport;
				// Blank or whitespace-only settings count as unset.
				if (!string.IsNullOrWhiteSpace(path))
					return path;
				return FlexIO.GetPersonalDir();
			}
			set { Core.Settings.Settings.Common.Path_2DExport = value; }
		}

		protected override void Finish(CommandStatus FinishType)
		{
			// Stores the filter index last used in the dialog, so the next export starts with it.
			LibrarySettings.Instance.LibraryExport2D_FilterIndex = InitialSaveFilterIndex;

			base.Finish(FinishType);
		}

		public override bool CheckLicense
		{
			get { return false; }
		}

		protected override ExchangeResult DoExchange(string[] filenames)
		{
			var exporter = SimpleIoCContainer.GetInstance<IExportSymbol>();
			// Only the first file name is exported.
			string fileName = filenames[0];

			// Lowercased so that, for example, "PNG" and "png" find the same key.
			var format = FlexIO.GetExtension(fileName).ToLower();
			SymbolOutputFormat symboltype;
			if (!FormatMap.TryGetValue(format, out symboltype))
				symboltype = SymbolOutputFormat.DXF;

			FlexColor bkgColor;
			switch (_runEnv)
			{
				case CmdRunEnv.Studio:
					bkgColor = StudioSettings.Instance.BackgroundNBColor1;
					break;
				case CmdRunEnv.Cdm:
					bkgColor = StudioSettings.Instance.BackgroundCableDrawingColor1;
					break;
				case CmdRunEnv.Library2D:
					bkgColor = LibrarySettings.Instance.Background2DColor1;
					break;
				default:
					// Any other environment passes FlexColor.Invalid as the background.
					bkgColor = FlexColor.Invalid;
					break;
			}
			exporter.Export(_graphicsControl.Scene, fileName, symboltype, Core.Settings.Settings.Common.DXFUseColorCompatibleMode, true, bkgColor, true);

			return exporter.OperationResult;
		}
	}
}
