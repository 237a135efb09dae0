// CmdD3DImportMultiGraphicsR, as its callers use it (CmdD3DImportMultiGraphicsRDynamic, CmdD3DProPanelImport,
// 019 BaseStudioControl, 021 ctrl3Dwnd, 021 P8ImportPanel, 018 Designer.Import3DPart): the designer's import of several graphics files. Each
// file is imported by the existing one-file command Cmd3DImportGraphics2 (onlyGraphics) or made a part by
// CmdD3DImport3DModelDynamic, run as a sub command of this multi command (one after another: a failed file
// undoes nothing); the licence check of the exchange base stays in force unless a caller turns it off.
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Lib3D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Exchange;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Commands;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization.Support;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import
{
    /// <summary>
    /// Imports the chosen 3D graphics files into the designer, one sub command per file.
    /// </summary>
    [CommandRecord("D3DImportMultiGraphics")]
    public class CmdD3DImportMultiGraphicsR : CmdImportBaseRecordable, ICmdD3DImportMultiGraphicsR, ICmdImport3DGraphicsLicenseR, ICreateOccCommand
    {
        private readonly bool _onlyGraphics;
        private readonly List<string> _failedFiles = new List<string>();
        private readonly Dictionary<Command, string> _fileOfCmd = new Dictionary<Command, string>();

        public CmdD3DImportMultiGraphicsR() { _onlyGraphics = true; }

        public CmdD3DImportMultiGraphicsR(FlexBaseOrganizer organizer, CmdRunEnv env, bool nonTrackingImport = false, bool onlyGraphics = true)
            : base(organizer)
        {
            NonTrackingImport = nonTrackingImport;
            _onlyGraphics = onlyGraphics;
        }

        public CmdD3DImportMultiGraphicsR(FlexBaseOrganizer organizer, string path, bool nonTrackingImport)
            : base(organizer, path)
        {
            NonTrackingImport = nonTrackingImport;
        }

        /// <summary>
        /// When false (set by callers that took the licence themselves), the licence is neither
        /// checked nor taken.
        /// </summary>
        public bool CheckLicense { get; set; } = true;

        public bool NonTrackingImport { get; set; }

        public bool ShowProgressBar { get; set; } = true;

        /// <summary>
        /// Occurrences made by the finished sub commands (the graphics import itself makes none).
        /// </summary>
        public IEnumerable<BaseOccurrence> CreatedOccurrences =>
            _finishedCmds.OfType<ICreateOccCommand>().Select(c => c.CreatedOccurrence).Where(o => o != null);

        /// <summary>The part made from the first file that became one (null when only graphics were imported).</summary>
        public BaseOccurrence CreatedOccurrence => CreatedOccurrences.FirstOrDefault();

        public SortedOccurrences CreatedOccurrenceSorted =>
            _finishedCmds.OfType<CmdD3DImport3DModelDynamic>().Select(c => c.Sorted).FirstOrDefault(s => s != null);

        protected override string[] SupportedExtensions => ExchangeManager.Import3DExtensions;

        protected override string InitialDirectory
        {
            get { return Settings.Common.Path_3DImport; }
            set { Settings.Common.Path_3DImport = value; }
        }

        protected override bool BeforeBaseExecute() => !CheckLicense || base.BeforeBaseExecute();

        protected override bool TakeLicense() => !CheckLicense || base.TakeLicense();

        protected override void DoExchange(List<string> filenames)
        {
            _failedFiles.Clear();
            _fileOfCmd.Clear();
            foreach (var f in filenames)
            {
                _fileOfCmd.Add(!_onlyGraphics && _org is FlexDesigner designer
                    ? (Command)new CmdD3DImport3DModelDynamic(designer, f, NonTrackingImport)
                    : new Cmd3DImportGraphics2(_org.CurrentView, f)
                    {
                        CheckLicense = false, // taken once for all files by this command
                        SuppressErrorDialogs = true,
                        ShowProgressBar = ShowProgressBar,
                    }, f);
            }
            // A file that fails ends its command cancelled, and a command batch (RunCommandBatch) then undoes the files
            // imported before it and reports none: the commands run one after another, each counted as it ends.
            var sequence = new CommandSequenceExecutor<Command>(c => (c as IRecordableCommand)?.SetInputProvider(InputProvider), c =>
            {
                if (!c.IsCanceled)
                    _finishedCmds.Add(c);
                OnSubCommandFinished(this, new SubCommandFinishEventArgs(c, null, null));
            });
            sequence.AddCommands(_fileOfCmd.Keys);
            sequence.Finished += OnBatchFinished;
            sequence.StartExecution();
        }

        protected override void OnSubCommandFinished(object sender, SubCommandFinishEventArgs eventArgs)
        {
            if ((eventArgs.Command is Cmd3DImportGraphics2 cmd && cmd.OperationResult != ExchangeResult.Ok)
                || (eventArgs.Command is CmdD3DImport3DModelDynamic partCmd && partCmd.Sorted == null))
            {
                _failedFiles.Add(_fileOfCmd[(Command)eventArgs.Command]);
            }
            base.OnSubCommandFinished(sender, eventArgs);
        }

        protected override void OnBatchFinished(object sender, EventArgs ea)
        {
            if (_failedFiles.Count > 0)
            {
                PostError(string.Join(Environment.NewLine, _failedFiles));
            }
            OperationResult = _finishedCmds.IsNullOrEmpty() ? ExchangeResult.Error
                : _failedFiles.Count > 0 ? ExchangeResult.Warning : ExchangeResult.Ok;
            if (OperationResult == ExchangeResult.Error)
            {
                Break();
            }
            else
            {
                Finish();
            }
        }

        /// <summary>
        /// Tells the user which files could not be imported.
        /// </summary>
        protected virtual void PostError(string errFiles)
        {
            MsgBoxWithLog.ShowError(Singleton<LRS>.Instance["Commands", "ioImportFailed", "ioImportFailed"].FormatMe(errFiles), Log.LogFilePath);
        }

        protected override BaseRecordableCommand CreateClone() =>
            new CmdD3DImportMultiGraphicsR(_org, CmdRunEnv.NotSet, NonTrackingImport, _onlyGraphics) { CheckLicense = CheckLicense, ShowProgressBar = ShowProgressBar };
    }
}
