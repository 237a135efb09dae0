/*
 * Exports the project's documents in every selected output format and wraps that export in the
 * configured pre- and post-processes. Execute sorts the selected output types into 2D drawing, 3D
 * model and report groups, and turns the per-drawing source formats into a format-to-drawings map.
 * It then runs child export commands synchronously: one per 2D format, one per 3D format, one per
 * source format, and one for reports. A cancel on the shared ProgressHolder or an unfinished child
 * stops the run with BreakCommand. The post-process runs only after every export finished, and
 * progress advances by a fixed slice after each step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.EPIS.Interfaces;
using QUADATO.Harness.Actuator.Commands.Project;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.EPIS;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.Actuator.Commands.EPIS
{
	public class CmdExportDocumentsCommon : BaseEpisCommand
	{
		public ProgressHolder ProgressHolder { get;  }

		protected ExportDocumentsConfig _exportConfig;
		protected bool _callPdm;
		protected float _stepLength;

		private readonly IEpisExportAction _episExportSchemaActions;
		private readonly IHpd2PdmEpisActions _episExportHpdToPdmActions;

		public CmdExportDocumentsCommon(ExportDocumentsConfig exportConfig, bool callPdm,
			ProgressHolder progressHolder, float stepLength)
		{
			_exportConfig = exportConfig;
			_callPdm = callPdm;
			ProgressHolder = progressHolder;
			_stepLength = stepLength;

			// Both action objects are built here rather than passed in. The export schema actions
			// get the progress holder and go to every child export. The pre/post actions get none,
			// so their own progress updates are skipped.
			_episExportSchemaActions = new Pdm2HpDEpisExportActions(progressHolder);

			_episExportHpdToPdmActions = new HpD2PdmEpisActions();
		}

		public override void Execute()
		{
			_exportConfig.OutputDocumentSettings.RemoveFalseOutputs();

			var output2dTypes = _exportConfig.OutputDocumentSettings.Where(ot => ot.Type.IsDrawing2DOutputType())
				.Select(p => p.Type).ToList();

			var output3dTypes = _exportConfig.OutputDocumentSettings.Where(ot => ot.Type.IsDrawing3DOutputType())
				.Select(p => p.Type).ToList();

			// BOM is left out even when it is selected as a report type.
			var outputReportTypes = _exportConfig.OutputDocumentSettings
				.Where(ot => ot.Type.IsReportOutputType() && 
					ot.Type != OutputDocumentTypes.BOM)
				.Select(p => p.Type).ToList();

			//Sources
			var hrnIdsToFormats = CreateDataForExportOfHrnsCus(_exportConfig.DrawingSourcesToExport);

			// This early exit comes before the pre-process, so nothing external runs when no
			// format is selected.
			if (output2dTypes.Count == 0 && output3dTypes.Count == 0 && 
			    outputReportTypes.Count == 0 && hrnIdsToFormats.Count == 0)
			{
				//Nothing to export
				Finish();
				return;
			}

			if (!this._episExportHpdToPdmActions.DocumentHpd2PdmPreProcess())
			{
				this.BreakCommand(Singleton<LRS>.Instance["Commands", Constants.PreActionStep], "DocumentHpd2PdmPreProcess");
				return;
			}

			//Progress holder
			var allDocumentFormats = output2dTypes.Count + output3dTypes.Count + outputReportTypes.Count + hrnIdsToFormats.Count;
			// Each format gets a slice equal to half the step length divided by the format count.
			// Example: a step of 10 and five formats give one = 10 / (5 * 2) = 1.
			var one = _stepLength / (allDocumentFormats * 2);
			var progress = (float)(ProgressHolder?.GetProgressValue() ?? 0.0);

			if (ProgressHolder != null && _exportConfig.OutputDocumentSettings.Any())
			{
				ProgressHolder.UpdateProgress(ProgressHolder.GetProgressValue(),
					Singleton<LRS>.Instance["Epis", Constants.ExportDocumentStep] + " ...");
			}

			//Drawings export

			//Export 2D Docs
			foreach (var format in output2dTypes)
			{
				// The drawing list is rebuilt for every format and holds all nailboards and cable
				// drawings of the current project, each tagged as a Document source.
				var drawingIds = new List<DrawingId>();
				FlexProject.CurrentProject.GetNailboards().ForEach(fe =>
					drawingIds.Add(new DrawingId(fe.ID, DrawingSourceType.Document)));
				FlexProject.CurrentProject.GetCableDrawings().ForEach(cd =>
					drawingIds.Add(new DrawingId(cd.ID, DrawingSourceType.Document)));

				var cmdExport2DDocumentDrawings =
					new CmdExport2dDocumentDrawings(drawingIds, false,
					FlexProject.CurrentProject, format, _episExportSchemaActions, _exportConfig.EpisCommnad);
				cmdExport2DDocumentDrawings.Execute();

				// && binds tighter than ||, so this breaks on a cancel, or whenever the child did
				// not finish even with no progress holder.
				if (ProgressHolder != null && ProgressHolder.IsCanceled ||
					!cmdExport2DDocumentDrawings.IsFinished)
				{
					this.BreakCommand(Singleton<LRS>.Instance["Epis", Constants.ExportDocumentStep],
						"CmdExport2dDocumentDrawings - Break 1 (2d docs)");
					return;
				}

				if (ProgressHolder != null)
				{
					progress += one;
					if (ProgressHolder != null)
						ProgressHolder?.UpdateProgress(progress, Singleton<LRS>.Instance["Epis", Constants.ExportDocumentStep] + " ...");
				}
			}

			//Export 3D Docs
			foreach (var format in output3dTypes)
			{
				var drawingIds = new List<DrawingId>();
				FlexProject.CurrentProject.GetWorkspaces().ForEach(wsp =>
					drawingIds.Add(new DrawingId(wsp.ID, DrawingSourceType.Document)));
				FlexProject.CurrentProject.GetWorkdesks().ForEach(wsp =>
					drawingIds.Add(new DrawingId(wsp.ID, DrawingSourceType.Document)));

				var cmdExport3DModelDrawings =
					new CmdExport3dDocumentModels(drawingIds, false, false,
					FlexProject.CurrentProject, format, _episExportSchemaActions, _exportConfig.EpisCommnad);
				cmdExport3DModelDrawings.Execute();

				if (ProgressHolder != null && ProgressHolder.IsCanceled ||
					!cmdExport3DModelDrawings.IsFinished)
				{
					this.BreakCommand(Singleton<LRS>.Instance["Epis", Constants.ExportDocumentStep],
						"CmdExport3dDocumentModels - Break 2 (3d docs)");
					return;
				}

				if (ProgressHolder != null)
				{
					progress += one;
					if (ProgressHolder != null)
						ProgressHolder?.UpdateProgress(progress, Singleton<LRS>.Instance["Epis", Constants.ExportDocumentStep] + " ...");
				}
			}

			//Export hrn/cus
			foreach (var kv in hrnIdsToFormats)
			{
				// The second argument is true here, unlike in the 3D loop, and the drawings come
				// from the map rather than from the whole project.
				var export3dComand =
					new CmdExport3dDocumentModels(kv.Value, true, false, FlexProject.CurrentProject,
						kv.Key, _episExportSchemaActions, _exportConfig.EpisCommnad);
				export3dComand.Execute();

				if (ProgressHolder != null && ProgressHolder.IsCanceled ||
				    !export3dComand.IsFinished)
				{
					this.BreakCommand(Singleton<LRS>.Instance["Epis", Constants.ExportDocumentStep],
						"CmdExport3dDocumentModels - Break 3 (3d docs)");
					return;
				}

				if (ProgressHolder != null)
				{
					// This step advances by one slice per drawing, not per format, so a format
					// mapped to three drawings adds 3 * one.
					progress += one * kv.Value.Count;
					if (ProgressHolder != null)
						ProgressHolder?.UpdateProgress(progress, Singleton<LRS>.Instance["Epis", Constants.ExportDocumentStep] + " ...");
				}
			}

			//Export Reports
			var exRepCmd = new CmdExportReports(FlexProject.CurrentProject.GetReports()
				.Select(report => report.ID).ToList(),
				false, FlexProject.CurrentProject, OutputDocumentTypes.Mwb,
				_episExportSchemaActions, _exportConfig.EpisCommnad);
	
			// The command is built with Mwb and then given the selected report types. That list
			// may be empty, and the command still runs.
			exRepCmd.SetTypesToOutput(outputReportTypes);
			exRepCmd.Execute();

			if (ProgressHolder != null && ProgressHolder.IsCanceled || !exRepCmd.IsFinished)
			{
				this.BreakCommand(Singleton<LRS>.Instance["Epis", Constants.ExportDocumentStep],
					"CmdExportReports - Break 4 (end)");
				return;
			}

			// ERP / PDM - HPD post integration
			if (!_episExportHpdToPdmActions.DocumentHpd2PdmPostProcess())
			{
				this.BreakCommand(Singleton<LRS>.Instance["Commands", Constants.PostActionStep],
					"DocumentHpd2PdmPostProcess");
				return;
			}

			// The report slices are added only after the post-process succeeds, so on a break the
			// holder stays at the last drawing step.
			progress += outputReportTypes.Count * one; //one for each report

			ProgressHolder?.UpdateProgress(progress, Singleton<LRS>.Instance["Epis", Constants.ExportDocumentStep] + " ...");

			Finish();
		}

		public override object Clone()
		{
			// The copy gets its own cloned config but the same ProgressHolder, so progress and
			// cancel stay shared.
			return new CmdExportDocumentsCommon(_exportConfig?.Clone() as ExportDocumentsConfig, _callPdm, ProgressHolder, _stepLength);
		}

		/// <summary>
		/// Inverts drawing-to-formats pairs into format-to-drawings lists. Example: (A, {X, Y}) and
		/// (B, {Y}) give X: [A] and Y: [A, B]. A drawing paired twice with the same format appears
		/// twice in that list.
		/// </summary>
		private Dictionary<OutputDocumentTypes, List<DrawingId>> CreateDataForExportOfHrnsCus(IEnumerable<Tuple<DrawingId, HashSet<OutputDocumentTypes>>> idsToFormats)
		{
			var res = new Dictionary<OutputDocumentTypes, List<DrawingId>>();
			foreach (var comb in idsToFormats)
			{
				foreach (var item in comb.Item2)
				{
					if (!res.ContainsKey(item))
					{
						res.Add(item, new List<DrawingId>());
					}
					res[item].Add(comb.Item1);
				}
			}
			return res;
		}
	}
}
