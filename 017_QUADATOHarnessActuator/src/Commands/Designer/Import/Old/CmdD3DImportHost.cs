/*
 * Lets an older import worker run inside the newer generic import command. CmdD3DImportObsolete
 * feeds each data row into a FakeImportForm. On the first row it builds one CmdD3DImportHost.Data
 * holding the worker, settings, progress callback and cancel check, and it yields that same
 * dynamic item for every row. CmdD3DImportHost.Execute hands settings, progress and cancel check
 * to the worker's fake form, runs the worker, then finishes or breaks according to the worker's
 * result. Undo, redo, break and dispose are forwarded to the worker, and Finish copies the form's
 * success, failure and delete counts back.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Library.Events;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using CATEGORY = QUADATO.Harness.Core.LibEntities.CategoryType;
using QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import.Old
{
	public class CmdD3DImportHost: CmdD3DBaseDynamic
	{
		private Data _data;

		/// <summary>
		/// Named accessors over a tuple that carries the worker command and the three things it
		/// needs from the host.
		/// </summary>
		public class Data : Tuple<CmdD3DImportBaseObsolete, ImportEntSettings, ProgressHandler, ShouldCancelDelegate>
		{
			public Data(CmdD3DImportBaseObsolete command, ImportEntSettings settings, ProgressHandler progress, ShouldCancelDelegate shouldCancel)
				: base(command, settings, progress, shouldCancel)
			{
			}

			public CmdD3DImportBaseObsolete Command { get { return Item1; } }
			public ImportEntSettings Settings { get { return Item2; } }
			public ProgressHandler Progress { get { return Item3; } }
			public ShouldCancelDelegate ShouldCancel { get { return Item4; } }
		}

		public CmdD3DImportHost(FlexDesigner designer, Data data)
			: base(designer, null)
		{
			_data = data;
		}

		#region base overriden members
		/// <summary>
		/// The host has no occurrence of its own: the getter returns null and the setter discards
		/// the value.
		/// </summary>
		public override ProjectCore.Occurrences.BaseOccurrence Occurrence
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		/// <summary> command execution </summary>
		public override void Execute()
		{
            CmdD3DImportBaseObsolete cmd = _data.Command;
            // The cast requires the worker's ImportForm to be a FakeImportForm; any other form
            // throws InvalidCastException here.
            FakeImportForm fakeForm = (FakeImportForm)cmd.ImportForm;
            fakeForm.ImportSettings = _data.Settings;
            fakeForm.ProgHandler = _data.Progress;
            fakeForm.ShouldCancel = _data.ShouldCancel;

            base.Execute();
            cmd.Execute();

            // The host's outcome follows the worker's: if the worker did not finish, for example
            // because it was cancelled, the host breaks.
            if (cmd.IsFinished)
            {
                Finish();
            }
            else
            {
                Break();
            }
        }
		/// <summary>
		/// undo
		/// </summary>
		public override void Undo()
		{
			// The worker is undone before the base command, and Redo runs in the reverse order.
			if (_data != null && _data.Command != null)
			{
				_data.Command.Undo();
			}
			base.Undo();
		}

		/// <summary>
		/// redo
		/// </summary>
		public override void Redo()
		{
			base.Redo();
			if (_data != null && _data.Command != null)
			{
				_data.Command.Redo();
			}
		}

		/// <summary> abort command execution </summary>
		public override void Break()
		{
			if (_data != null && _data.Command != null)
			{
				_data.Command.Break();
			}
			base.Break();
		}

		public override void Dispose()
		{
			if (_data != null && _data.Command != null)
			{
				_data.Command.Dispose();
			}
			base.Dispose();
		}

		#endregion
	}

	[Obsolete("use CmdD3DImportBase and implement true import command !")]
	public abstract class CmdD3DImportObsolete<TData> : CmdD3DImportBase<TData>
		where TData : Actuator.Commands.Designer.Import.ImportItems.BaseImportItem
	{
		private CmdD3DImportHost.Data _hostData;

		/// <summary>
		/// Collects every row passed to GenerateCommands so the worker can read them all through
		/// its ImportForm.
		/// </summary>
		protected FakeImportForm _fform;
		private DynamicCommandItemDependant _oldImport;

		/// <summary>
		/// Subclasses supply the obsolete worker; it is created only once, on the first generated
		/// row.
		/// </summary>
		protected abstract CmdD3DImportBaseObsolete CreateWorker();

		protected CmdD3DImportObsolete(FlexDesigner designer)
			: base(designer)
		{
			_fform = new FakeImportForm();
		}



		#region base overrides

		/// <summary>
		/// Passes the worker's progress values on as partial progress of this command.
		/// </summary>
		private void UpdateProgress(object sender, float prog)
		{
			SetPartialProgress(prog);
		}

		protected override Type TypeToClear { get { return null; } }

		protected override IEnumerable<DynamicCommandItemDependant> GenerateCommands(TData data)
		{
			_fform.AddDataRow(data);

			// Only the first row creates the host data, so every later row gets the same
			// _oldImport item, and the worker runs against the full set of rows.
			if (_hostData == null)
			{
				_hostData = new CmdD3DImportHost.Data(CreateWorker(), _importSettings, UpdateProgress, ShouldCancel);
				_oldImport = new DynamicCommandItemDependant(DynamicCommands.RunOldImportCmd, _hostData);
			}

			yield return _oldImport;
		}

		public override void Finish()
		{
			// The type check skips count copying when no worker exists or when its form is not a
			// FakeImportForm.
			if (_hostData != null && _hostData.Command != null && _hostData.Command.ImportForm is FakeImportForm)
			{
				FakeImportForm fakeForm = (FakeImportForm)_hostData.Command.ImportForm;
				SuccessCount = fakeForm.Success;
				FailedCount = fakeForm.Failed;
				DeletedCount = fakeForm.DeletedCount;
			}
			base.Finish();
		}
		#endregion
	}

	/// <summary>
	/// Helper command for conversion speedup
	/// </summary>
	[Obsolete]
	public abstract class CmdD3DImportObsoleteConvert<TData> : CmdD3DImportObsolete<TData>
			where TData : Actuator.Commands.Designer.Import.ImportItems.BaseImportItem, new()
	{
		protected CmdD3DImportObsoleteConvert(FlexDesigner designer)
			: base(designer)
		{
		}

		protected override TData ConvertRow(string[] dataRow)
		{
			// Each row becomes a fresh TData that parses itself through Load.
			TData ret = new TData();
			ret.Load(dataRow);

			return ret;
		}

		public override string[] GetNeededCols()
		{
			// A throwaway instance is built only to read which columns the item type needs.
			return new TData().NeededCols;
		}
	}
}
