/*
 * Recordable form of the file exchange command. Instead of opening a dialog itself, it yields one
 * file-paths data request. That request's callback, HandleFilesSelected, takes the license and
 * passes the chosen paths to the subclass's DoExchange. BeforeBaseExecute checks license
 * availability before any of this. OnExchangeFinished maps OperationResult to Finish or Break,
 * plus optional messages, using the file name reported by the first finished ICommandExchange
 * command. CmdImportBaseRecordable adds multiple selection and import filters and shows no result
 * messages.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Exchange;
using QUADATO.Harness.Core.IO;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.IO;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.ProjectCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace QUADATO.Harness.Actuator.Commands.Common
{
  public abstract class CmdExchangeBaseRecordable : BaseRecordableIOCommand
  {
    protected CmdExchangeBaseRecordable() { }

    protected CmdExchangeBaseRecordable(FlexBaseOrganizer org) : base(org)
    {
    }

    /// <summary>
    /// A file given here becomes the request's preselected value.
    /// </summary>
    protected CmdExchangeBaseRecordable(FlexBaseOrganizer org, string file) : base(org)
    {
      _file = file;
    }

    protected CmdExchangeBaseRecordable(IGraphicsControl graphicsControl) : base(graphicsControl) { }
    public ExchangeResult OperationResult { get; protected set; }

    protected abstract string[] SupportedExtensions { get; }
    protected abstract string DefaultExtension { get; }

    protected override IEnumerable<DataRequest> CreateDataRequests()
    {

      var args = ComposeBrowseArgs();

      // The default value is a one-item list holding _file, or null when no file was given.
      yield return new FilePathsRequest(this, "ExchangeFile", HandleFilesSelected, args)
      {
        DefaultValue = _file.IsNullOrEmpty() ? null : new FilePathsData(new List<string>() { _file })
      };
    }

    protected override bool BeforeBaseExecute()
    {
      if (!IsLicenseAvailable())
      {
        FlexMessageBox.Warning("Commands", "ioCTUnavailable");
        return false;
      }

      return true;
    }

    /// <summary>
    /// An empty selection breaks the command. Otherwise the first file's folder is remembered, the
    /// license is taken and all paths are passed on; if taking the license fails, a warning is
    /// shown and the command breaks.
    /// </summary>
    private void HandleFilesSelected(FilePathsData files)
    {
      if (files.Count == 0)
      {
        Break();
        return;
      }

      var firstFile = files[0];

      // As in the base property, the default setter discards this, so it persists only through an
      // override.
      InitialDirectory = firstFile.GetParentPath();

      if (!TakeLicense())
      {
        FlexMessageBox.Warning("Commands", "ioCTUnavailable");
        Break();
        return;
      }

      DoExchange(files);
    }

    protected abstract void DoExchange(List<string> filenames);

    protected virtual void OnExchangeFinished()
    {
      // Takes the name from the first finished command implementing ICommandExchange, or null if
      // there is none; that value is what the messages show.
      var fileWritten = _finishedCmds.OfType<ICommandExchange>().Select(ice => ice.FileName).FirstOrDefault();
      // Messages use export resource keys whatever the operation; any result other than Ok and
      // Cancel, Warning included, is logged as an error and breaks the command.
      switch (OperationResult)
      {
        case ExchangeResult.Ok:
          if (ShowExportResult)
          {
            FlexMessageBox.Info("Commands", "ioExportSucceeded", fileWritten);
          }
          Finish();
          break;

        case ExchangeResult.Cancel:
          QUADATO.Harness.Common.Log.WriteVerbose("CmdExportGraphics - Export cancelled {0}", fileWritten);
          Break();
          break;

        default: //ExchangeResult.Error

          QUADATO.Harness.Common.Log.Error("CmdExportGraphics : Export failed {0}", fileWritten);
          if (ShowExportResult)
          {
            MsgBoxWithLog.ShowError(Singleton<LRS>.Instance["Commands", "ioExportFailed", "ioExportFailed"].FormatMe(fileWritten), Logger.FileName);
          }
          Break();
          break;
      }
    }

    protected bool ShowExportResult { get; set; }
    protected virtual string InitialDirectory { get => null; set { } }

    protected virtual FilePathRequest.Args ComposeBrowseArgs()
    {
      // Falls back to the personal folder when no directory is remembered.
      var args = new FilePathRequest.Args { InitialDirectory = InitialDirectory.IsNullOrWhiteSpace() ? FlexIO.GetPersonalDir() : InitialDirectory };

      try
      {
        // A throwing filter builder leaves an empty filter rather than failing the request.
        args.Filter = ComposeFilter(SupportedExtensions);
      }
      catch (Exception)
      {
        args.Filter = "";
      }

      if (!DefaultExtension.IsNullOrWhiteSpace())
      {
        args.DefaultExtension = DefaultExtension;
      }

      return args;
    }
    protected abstract string ComposeFilter(string[] extensions);

    /// <summary>
    /// Stays empty unless the file constructor sets it; null or empty gives no preselected value.
    /// </summary>
    private string _file = string.Empty;

    /// <summary>
    /// Unlike TakeLicense, this check is not virtual.
    /// </summary>
    protected bool IsLicenseAvailable()
    {
      return Lamparna.Instance.JePRC();
    }
    protected virtual bool TakeLicense()
    {
      return Lamparna.Instance.OdeberPRC();
    }
  }

  public abstract class CmdImportBaseRecordable : CmdExchangeBaseRecordable
  {
    protected CmdImportBaseRecordable(FlexBaseOrganizer org) : base(org)
    {
      Init();
    }

    protected CmdImportBaseRecordable(FlexBaseOrganizer org, string file) : base(org, file)
    {
      Init();
    }

    protected CmdImportBaseRecordable(IGraphicsControl graphicsControl) : base(graphicsControl)
    {
      Init();
    }

    protected CmdImportBaseRecordable() { Init(); }

    protected override FilePathRequest.Args ComposeBrowseArgs()
    {
      var args = base.ComposeBrowseArgs();
      args.AllowMultiselect = true;
      return args;
    }
    protected override string ComposeFilter(string[] extensions) => ExchangeManager.CreateImportFilter(extensions);
    protected override string DefaultExtension { get => null; }

    void Init()
    {
      ShowExportResult = false;
    }
  }

}
