/*
 * Records a "saveScene" command that renders the current view into an image file picked through a
 * save dialog. The constructors that get a view or an organizer pre-fill a camera input from the
 * view, and the organizer-plus-path constructor also pre-fills the file path. CreateDataRequests
 * first asks for a camera, which is stored in _camera, and then for a file path. The path
 * request's callback, SaveBitmap, passes the path, the aspect ratio, the view's render mode and
 * the stored camera to the view. It then records the file's folder as the next initial directory,
 * unless that write-back was turned off.
 */
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Exchange;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.IO;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.IO;
using QUADATO.Harness.Primitives.Utils;
using QUADATO.Harness.ProjectCore;
using System.Collections.Generic;
using System.Drawing;

namespace QUADATO.Harness.Actuator.Commands.Common;

[CommandRecord("saveScene")]
public class CmdSaveSceneR : CmdExchangeBaseRecordable
{
	private CameraBase _camera;

	/// <summary>
	/// The saved image uses a 16:9 ratio by default; the useCurrentAspectRatio constructor replaces
	/// it with the view's pixel size, e.g. 1920x1080.
	/// </summary>
	private Size _aspectRatio = new Size(16, 9);

	/// <summary>
	/// When false, the InitialDirectory setter ignores writes, so a save with a given path leaves
	/// the stored export folder unchanged.
	/// </summary>
	private bool _overwiteInitialFolder = true;

	protected override string[] SupportedExtensions
	{
		get
		{
			// png is always offered; the two extra extensions are added only while
			// RedPillMod.IsActive.
			List<string> list = new List<string> { DefaultExtension };
			if (RedPillMod.IsActive)
			{
				list.Add("hsf");
				list.Add("hmf");
			}
			return list.ToArray();
		}
	}

	protected override string DefaultExtension => "png";

	protected override string InitialDirectory
	{
		get
		{
			// Falls back to the personal folder when the configured export path is null, empty or
			// whitespace.
			string export3DFolder = Core.Settings.Settings.Common.Path_3DExport;
			if (!export3DFolder.IsNullOrWhiteSpace())
			{
				return export3DFolder;
			}
			return FlexIO.GetPersonalDir();
		}
		set
		{
			if (_overwiteInitialFolder)
			{
				Core.Settings.Settings.Common.Path_3DExport = value;
			}
		}
	}

	public CmdSaveSceneR()
	{
		_repeatable = false;
	}

	public CmdSaveSceneR(IGraphicsControl view)
		: base(view)
	{
		// PrepareCameraRequest replaces any existing PreparedInputs with a list holding only the
		// view's camera.
		PrepareCameraRequest();
		_repeatable = false;
	}

	public CmdSaveSceneR(FlexBaseOrganizer organizer)
		: base(organizer)
	{
		PrepareCameraRequest();
		_repeatable = false;
	}

	public CmdSaveSceneR(IGraphicsControl graphicsControl, bool useCurrentAspectRatio)
		: this(graphicsControl)
	{
		if (useCurrentAspectRatio)
		{
			_aspectRatio = new Size(base.View.Width, base.View.Height);
		}
	}

	public CmdSaveSceneR(FlexBaseOrganizer organizer, string filePath)
		: this(organizer)
	{
		if (!string.IsNullOrEmpty(filePath))
		{
			// The list is still null when PrepareCameraRequest found no view, so it is created
			// here before the path is added.
			if (base.PreparedInputs == null)
			{
				base.PreparedInputs = new List<Input>();
			}
			base.PreparedInputs.Add(new FilePathInput(filePath));
		}
		_overwiteInitialFolder = false;
	}

	protected override IEnumerable<DataRequest> CreateDataRequests()
	{
		yield return new CameraRequest(this, delegate(CameraBase cam)
		{
			_camera = cam;
		});
		FilePathRequest.Args args = ComposeBrowseArgs();
		yield return new FilePathRequest(this, "ExchangeFile", SaveBitmap, args);
	}

	protected override string ComposeFilter(string[] extensions)
	{
		return ExchangeManager.CreateExportFilter(extensions);
	}

	protected override FilePathRequest.Args ComposeBrowseArgs()
	{
		FilePathRequest.Args args = base.ComposeBrowseArgs();
		args.AllowMultiselect = false;
		args.ConfirmOverwrite = true;
		args.Type = FilePathRequest.Type.SaveFile;
		return args;
	}

	/// <summary>
	/// The export runs in SaveBitmap through the path request's callback, so nothing happens here.
	/// </summary>
	protected override void DoExchange(List<string> filenames)
	{
	}

	protected override BaseRecordableCommand CreateClone()
	{
		// The clone gets only the view, so the aspect ratio and the overwrite flag go back to
		// their defaults.
		return new CmdSaveSceneR(base.View);
	}

	protected override bool BeforeBaseExecute()
	{
		return true;
	}

	private void SaveBitmap(FilePathData filePathData)
	{
		RedPillMod.Assert(base.View != null, "developer.a", "Save Bitmap: No view -> cant export!");
		// Without a view, Break ends the command and no file is written.
		if (base.View == null)
		{
			Break();
			return;
		}
		SaveSceneParams saveSceneParams = SaveSceneParams.ByFilename(filePathData.ToString(), _aspectRatio, base.View.RenderMode, _camera);
		using (WaitCursor.Using)
		{
			base.View.SaveScene(saveSceneParams);
		}
		// Reached only after SaveScene returns, so the remembered folder is the folder of the file
		// just written.
		InitialDirectory = FlexIOBase.GetParentPath(filePathData.ToString());
		Finish();
	}

	private void PrepareCameraRequest()
	{
		if (base.View != null)
		{
			base.PreparedInputs = new List<Input> { new CameraInput(base.View.Camera) };
		}
	}
}
