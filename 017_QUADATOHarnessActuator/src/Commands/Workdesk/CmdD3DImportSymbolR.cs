/*
 * Imports one 2D file, picked in an open-file dialog, as a vector symbol placed in 3D, and is
 * recorded as placeSymbolD3D. LoadGraphics turns the file into a flat renderable through the
 * IImportSymbol service and keeps it in _rnd. CreateOccurrences builds an unselectable
 * OccVectorSymbol under ConstructionParent, and AttachGraphics hands _rnd to it. HandleFirstPoint
 * moves the renderable to the given point, and the first click ends the command, so a single click
 * places the symbol.
 */
using QUADATO.Harness.Actuator.Commands.Designer.Import;
using static QUADATO.Harness.Actuator.DataRequests.FilePathRequest;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Exchange;
using QUADATO.Harness.Core.IO;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Workdesk;
using QUADATO.Harness.IO;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.ProjectCore.Organization.Support;

namespace QUADATO.Harness.Actuator.Commands.Workdesk
{
	[CommandRecord("placeSymbolD3D")]
	public class CmdD3DImportSymbolR : CmdD3DImportFlatBaseR
	{
		public CmdD3DImportSymbolR()
		{
			Init();
		}

		public CmdD3DImportSymbolR(FlexBaseOrganizer org) : base(org)
		{
			Init();
		}

		public CmdD3DImportSymbolR(FlexBaseOrganizer organizer, string path) : base(organizer, path)
		{
			Init();
		}

		private void Init()
		{
			// Every constructor runs this, so the created symbol's root hangs under
			// ParentRenderable.
			ConstructionParent = ParentRenderable;
		}

		private OccVectorSymbol Symbol => CreatedOccurrence as OccVectorSymbol;

		/// <summary>
		/// Reads and writes the same setting that GetFilePathRequestArgs reads, so both share one
		/// import folder. With no stored path, the personal folder is used.
		/// </summary>
		protected override string InitialDirectory
		{
			get => Settings.Common.Path_2DImport ?? FlexIO.GetPersonalDir();
			set => Settings.Common.Path_2DImport = value;
		}

		protected override Args GetFilePathRequestArgs() => new Args
		{
			Filter = ExchangeManager.CreateImportFilter(ExchangeManager.Import2DExtensions),
			Type = Type.OpenFile,
			AllowMultiselect = false,
			InitialDirectory = Settings.Common.Path_2DImport ?? FlexIO.GetPersonalDir()
		};

		/// <summary>
		/// The clone is built from the organizer alone, without the file path of this instance.
		/// </summary>
		protected override BaseRecordableCommand CreateClone() => new CmdD3DImportSymbolR(_org);

		protected override SortedOccurrences CreateOccurrences()
		{
			var occ = new OccVectorSymbol(_org)
			{
				GraphicLoaded = true,
				Selectable = false
			};
			occ.CreateRoot(ConstructionParent);
			return new SortedOccurrences
			{
				Occurrence = occ
			};
		}

		protected override void LoadGraphics()
		{
			var symImportI = SimpleIoCContainer.GetInstance<IImportSymbol>();
			// The result is null if the import fails or if it gives a renderable that is not
			// IFlatGeometryIn3D. In that case an error naming the file is shown, the command
			// breaks and _rnd stays null, which AttachGraphics checks for.
			_rnd = symImportI.Import3D(_file, View) as IFlatGeometryIn3D;
			if (_rnd == null)
			{
				MsgBoxWithLog.ShowError(Singleton<LRS>.Instance["Commands", "ioImportFailed", "ioImportFailed"].FormatMe(System.IO.Path.GetFileName(_file)), Logger.FileName);
				Break();
				return;
			}
			// The file name without its extension becomes the renderable's name, and
			// AttachGraphics copies it to the symbol; for example, logo.dxf gives "logo".
			_rnd.Name = FlexIOBase.GetFileNameWithoutExt(_file);
		}

		protected override void AttachGraphics()
		{
			if (_rnd == null)
			{
				return;
			}
			Symbol.Name = _rnd.Name;
			Symbol.AddSpecialRenderable(_rnd);
			(View as GraphicsControl_New).UpdateScene(true);
			(_rnd as R3DImportedVectorSymbol).SetOriginalSize();
		}

		protected override void HandleFirstClick(MathLib.Point3 pos)
		{
			// Placement takes one click: the base handling runs, then the command finishes at
			// once.
			base.HandleFirstClick(pos);
			Finish();
		}

		protected override void HandleFirstPoint(MathLib.Point3 pos)
		{
			SetTransformation(pos, _rnd);
			RenderControl();
		}

		protected override string CsdOcc => "csdImportDxfto3D0";

		public override string CsdBrowse => "csdBrowse2Dfile";
	}
}
