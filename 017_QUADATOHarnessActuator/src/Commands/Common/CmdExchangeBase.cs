/*
 * Runs a file import or export as a command. OnExecute first checks that a license is available.
 * It then gets the file paths, either from the name given at construction or from a browse dialog
 * the subclass creates, takes the license, and hands the paths to the subclass's DoExchange. The
 * ExchangeResult it gets back becomes the command's return value and, optionally, a message box.
 * CmdExportBase supplies a save dialog, export filters and result messages; CmdImportBase supplies
 * a multi-select open dialog for existing files and import filters. After each accepted browse,
 * the chosen folder and filter index are written back for the next run.
 */
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Exchange;
using QUADATO.Harness.IO;
using QUADATO.Harness.Graphics.GraphicsControls;
using System;
using System.Linq;
using QUADATO.Harness.Core.IO;
using System.Windows.Forms;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Lampy;

namespace QUADATO.Harness.Actuator.Commands.Common
{
  public abstract class CmdExchangeBase : BaseIOCommand, ICmdImport3DGraphicsLicenseR
  {
    /// <summary>
    /// When false, OnExecute neither checks nor takes the license through IsLicenseAvailable and
    /// TakeLicense.
    /// </summary>
    public virtual bool CheckLicense { get; set; } = true;

    protected IProgress _progress;
    protected string _fileName;

    protected abstract string[] SupportedExtensions { get; }
    protected abstract string DefaultExtension { get; }
    /// <summary>
    /// Starts with an empty file name, which makes SuppressUserFileInput false, so OnExecute shows
    /// the browse dialog.
    /// </summary>
    protected CmdExchangeBase(IGraphicsControl graphicsControl) : base(graphicsControl)
    {
      _fileName = string.Empty;
    }

    protected CmdExchangeBase(IGraphicsControl graphicsControl, string fileName) : this(graphicsControl)
    {
      // A null or empty name keeps the empty string from the chained constructor, so the dialog is
      // still shown.
      if (fileName.IsNotNullOrEmpty()) 
      {
        _fileName = fileName;
      }
    }

    public ExchangeResult OperationResult { get; private set; }

    /// <summary>
    /// Derived from _fileName rather than stored: a preset name means the dialog is skipped and
    /// that single path is used.
    /// </summary>
    public bool SuppressUserFileInput { get => _fileName.IsNotNullOrEmpty(); }
    public bool SuppressErrorDialogs { get; set; }

    protected abstract FileDialog CreateBrowseDialog();
    protected abstract ExchangeResult DoExchange(string[] filenames);

    protected override bool OnExecute()
    {
      // Only availability is checked here; the license is taken after the file choice, so a
      // cancelled dialog returns before any license is taken.
      if (CheckLicense && !IsLicenseAvailable())
      {
        FlexMessageBox.Warning("Commands", "ioCTUnavailable");
        return false;
      }

      string containerFilePath = string.Empty;

      string[] filenames;

      if (SuppressUserFileInput)
      {
        containerFilePath = _fileName;
        filenames = new string[] { _fileName };
      }
      else
      {
        var browseDlg = CreateBrowseDialog();
        try
        {
          // If the subclass filter builder throws, the dialog falls back to an empty filter
          // instead of failing the command.
          browseDlg.Filter = ComposeFilter(SupportedExtensions);
        }
        catch (Exception)
        {
          browseDlg.Filter = "";
        }

        browseDlg.InitialDirectory = InitialDirectory.IsNullOrWhiteSpace() ? FlexIO.GetPersonalDir() : InitialDirectory;
        browseDlg.FileName = InitialFileName;

        browseDlg.AddExtension = true;

        // Only -1 triggers matching on DefaultExtension; the property starts at 0, so otherwise
        // the else-if branch applies the stored index.
        if (InitialSaveFilterIndex == -1 && !DefaultExtension.IsNullOrWhiteSpace())
        {
          browseDlg.DefaultExt = DefaultExtension;

          // A dialog filter alternates description and pattern separated by '|', so the odd
          // positions hold the patterns.
          var supportedFilters = browseDlg.Filter.Split('|').Where((e, i) => i % 2 == 1).ToArray();

          // Yields the 1-based position of the first pattern containing DefaultExtension, to suit
          // FileDialog's 1-based FilterIndex, or 0 when none matches; e.g. patterns ["*.stp",
          // "*.igs"] with "igs" give 2.
          var defaultFilterIndex = supportedFilters.Select((e, i) => e.Contains(DefaultExtension) ? i + 1 : 0).Where(i => i > 0).FirstOrDefault();

          browseDlg.FilterIndex = defaultFilterIndex;
        }
        else if (InitialSaveFilterIndex >= 0)
        {
          browseDlg.FilterIndex = InitialSaveFilterIndex;
        }

        if (FlexIO.Browse(browseDlg, _graphicsControl.FindForm()) != DialogResult.OK)
        {
          return false;
        }

        containerFilePath = browseDlg.FileName;
        // Several names may be selected, so all of them go to DoExchange, while containerFilePath
        // keeps the primary one for logging and messages.
        filenames = browseDlg.FileNames.Clone() as string[];

        // The base InitialDirectory setter discards the value, so the folder is only remembered
        // when a subclass overrides that property.
        InitialDirectory = containerFilePath.GetParentPath();
        InitialSaveFilterIndex = browseDlg.FilterIndex;
      }

      if (CheckLicense && !TakeLicense())
      {
        FlexMessageBox.Warning("Commands", "ioCTUnavailable");
        return false;
      }

      // Processes pending window messages before the exchange runs on this thread.
      System.Windows.Forms.Application.DoEvents();
      // Groups this run's log entries under a title such as "Exporting name.ext"; the finally
      // block ends the group on every exit from the try.
      QUADATO.Harness.Common.Log.StartTaskGroup(_UndoName + "ing " + containerFilePath.GetFileName());
      try
      {
        OperationResult = DoExchange(filenames);

        // When results are not shown (imports by default), no case runs and the final line returns
        // true only for Ok, so a Warning then counts as failure; inside this switch a Warning
        // returns true.
        if (ShowExportResult)
        {
          var nativeFilename = containerFilePath.GetFileName();

          switch (OperationResult)
          {
            case ExchangeResult.Ok:
              if (!SuppressErrorDialogs)
              {
                // Resource keys are built from _UndoName, e.g. "ioExportSucceeded".
                FlexMessageBox.Info("Commands", "io" + _UndoName + "Succeeded", nativeFilename);
              }
              break;

            case ExchangeResult.Warning:
              if (!SuppressErrorDialogs)
              {
                FlexMessageBox.Warning("Commands", "io" + _UndoName + "Warning", new[] { nativeFilename, Logger.FileName });
              }
              return true;

            case ExchangeResult.Cancel:
              QUADATO.Harness.Common.Log.WriteVerbose("CmdExchangeBase - {0} cancelled {1}", _UndoName, containerFilePath);
              return false;

            default: //ExchangeResult.Error

              QUADATO.Harness.Common.Log.Error("CmdExchangeBase - {0} failed {1}", _UndoName, nativeFilename);

              if (!SuppressErrorDialogs)
              {
                Primitives.Forms.MsgBoxWithLog.ShowError(Singleton<LRS>.Instance["Commands", "io" + _UndoName + "Failed", "io" + _UndoName + "Failed"].FormatMe(nativeFilename), QUADATO.Harness.Common.Log.LogFilePath);
              }
              return false;
          }
        }
      }
      catch (Exception ex)
      {
        // An exception from DoExchange is recorded as Error, so callers reading OperationResult
        // see a failure.
        OperationResult = ExchangeResult.Error;

        QUADATO.Harness.Common.Log.Error("CmdExchangeBase - {0} failed.  {1} ", _UndoName, ex.ToString());

        if (!SuppressErrorDialogs)
        {
          Primitives.Forms.MsgBoxWithLog.ShowError(Singleton<LRS>.Instance["Commands", "io" + _UndoName + "Failed", "io" + _UndoName + "Failed"].FormatMe(containerFilePath), QUADATO.Harness.Common.Log.LogFilePath);
        }
        return false;
      }
      finally
      {
        QUADATO.Harness.Common.Log.EndTaskGroup();
      }

      return OperationResult == ExchangeResult.Ok;
    }

    protected abstract string ComposeFilter(string[] extensions);
    protected virtual bool ShowExportResult => false;
    protected virtual string InitialDirectory { get => null; set { } }
    protected string InitialFileName { get; set; }

    /// <summary>
    /// Sets the used filter to the value of the setter.
    /// To use the FilterIndex property set this value to -1.
    /// </summary>
    protected int InitialSaveFilterIndex { get; set; }
    /// <summary>
    /// Both license hooks are virtual and are only used while CheckLicense is true.
    /// </summary>
    protected virtual bool IsLicenseAvailable()
    {
      return Lamparna.Instance.JePRC();
    }
    protected virtual bool TakeLicense()
    {
      return Lamparna.Instance.OdeberPRC();
    }
  }

  public abstract class CmdExportBase : CmdExchangeBase
  {
    /// <summary>
    /// Chains with an empty name, so the browse dialog is used.
    /// </summary>
    protected CmdExportBase(IGraphicsControl graphicsControl) : this(graphicsControl, string.Empty) { }

    protected CmdExportBase(IGraphicsControl graphicsControl, string fileName) : base(graphicsControl, fileName)
    {
      _UndoName = "Export";
    }
    protected override FileDialog CreateBrowseDialog() => new SaveFileDialog();
    /// <summary>
    /// Sealed: export subclasses cannot replace the execution flow and work only through the
    /// abstract and virtual hooks.
    /// </summary>
    protected sealed override bool OnExecute() => base.OnExecute();

    protected override string ComposeFilter(string[] extensions) => ExchangeManager.CreateExportFilter(extensions);
    protected override bool ShowExportResult => true;
    /// <summary>
    /// The first supported extension, or null for an empty list, which skips the default-filter
    /// matching.
    /// </summary>
    protected override string DefaultExtension => SupportedExtensions.FirstOrDefault();


  }

  public abstract class CmdImportBase : CmdExchangeBase
  {
    protected CmdImportBase(IGraphicsControl graphicsControl) : base(graphicsControl)
    {
      _UndoName = "Import";
    }

    protected CmdImportBase(IGraphicsControl graphicsControl, string fileName) : base(graphicsControl, fileName)
    {
      _UndoName = "Import";
    }

    /// <summary>
    /// The open dialog rejects missing files and paths and allows several files, all of which are
    /// passed to DoExchange.
    /// </summary>
    protected override FileDialog CreateBrowseDialog() => new OpenFileDialog() { CheckFileExists = true, CheckPathExists = true, Multiselect = true };
    protected sealed override bool OnExecute() => base.OnExecute();
    protected override string ComposeFilter(string[] extensions) => ExchangeManager.CreateImportFilter(extensions);

    /// <summary>
    /// Null keeps OnExecute out of the default-extension matching, so imports use
    /// InitialSaveFilterIndex.
    /// </summary>
    protected override string DefaultExtension { get => null; }
  }

}
