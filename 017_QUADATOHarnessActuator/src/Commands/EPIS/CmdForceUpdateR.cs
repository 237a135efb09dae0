/*
 * Recordable command that creates an empty marker file in the configured TransferpathPdm2HpdParts
 * directory. The file is named forceupdate_full when FullUpdate is set, or forceupdate otherwise,
 * after an optional configured prefix.
 */
using System;
using System.Collections.Generic;
using System.IO;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.IO;

namespace QUADATO.Harness.Actuator.Commands.EPIS
{
	[CommandRecord("episForceUpdate")]
	public class CmdForceUpdateR : BaseEpisRecordableCommand
	{
		public bool FullUpdate { get; }

		public CmdForceUpdateR(bool fullUpdate) 
			: base(false)
		{
			FullUpdate = fullUpdate;
		}

		protected override IEnumerable<DataRequest> CreateDataRequests ()
		{
			yield return new EmptyRequest(this, Process);
		}

		private void Process()
		{
			string prefix = CreatePrefix ();

			string forceFile = FullUpdate ? "forceupdate_full" : "forceupdate";

			string dir = EpisInfo.Config.Definition.TransferpathPdm2HpdParts;

			FlexIOBase.CreateDir (dir);

			// File.Create creates or truncates the file, and Close releases its handle at once,
			// leaving an empty file.
			File.Create ( FlexIOBase.CombinePath(dir, prefix + forceFile)).Close();
		}

		private string CreatePrefix()
		{
			string prefix = EpisInfo.Config.Definition.ForceSynchronizationPrefix;
			// A null or empty setting, or $NoPrefix in any case, gives no prefix. For example, a
			// prefix of ABC yields ABC_forceupdate.
			if (string.IsNullOrEmpty (prefix) || prefix.Equals ("$NoPrefix", StringComparison.OrdinalIgnoreCase))
				return string.Empty;
		
			return prefix + "_";
		}
		
		protected override BaseRecordableCommand CreateClone()
		{
			return new CmdForceUpdateR(FullUpdate);
		}
	}
}
