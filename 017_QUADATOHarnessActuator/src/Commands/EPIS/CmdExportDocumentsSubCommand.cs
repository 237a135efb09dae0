/*
 * Runs the common document export as a child step with callPdm false, passing on its config,
 * progress holder and step length. It finishes only if that export finished and the progress
 * holder reports no cancel, and otherwise it breaks. Clone copies the config but shares the holder
 * and the actions object.
 */
using QUADATO.Harness.Actuator.Commands.EPIS.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.EPIS;

namespace QUADATO.Harness.Actuator.Commands.EPIS
{
	public class CmdExportDocumentsSubCommand : BaseEpisCommand
	{
		private ExportDocumentsConfig _exportConfig;
		private ProgressHolder _progressHolder;
		private float _stepLength;
		private readonly IHpd2PdmEpisActions _episActions;

		public CmdExportDocumentsSubCommand(ExportDocumentsConfig exportConfig,
			ProgressHolder progressHolder, float stepLength, IHpd2PdmEpisActions episActions)
		{
			_exportConfig = exportConfig;
			_progressHolder = progressHolder;
			_stepLength = stepLength;
			_episActions = episActions;
		}

		public override void Execute()
		{
			var cmdExportDocumentsCommon = new CmdExportDocumentsCommon(_exportConfig, false, _progressHolder, _stepLength);
			cmdExportDocumentsCommon.Execute();

			// IsCanceled is read directly, so this command expects a progress holder to be
			// supplied.
			if (_progressHolder.IsCanceled || !cmdExportDocumentsCommon.IsFinished)
			{
				Break();
				return;
			}

			Finish();
		}

		public override object Clone()
		{
			return new CmdExportDocumentsSubCommand(_exportConfig?.Clone() as ExportDocumentsConfig,
				_progressHolder, _stepLength, _episActions);
		}
	}

}
