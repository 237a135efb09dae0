using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using System.Windows.Forms;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.IO;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Designer.Commands
{
	/// <summary>
	/// Класс CmdD3DSaveAsTemplate
	/// </summary>
	public class CmdD3DSaveAsTemplate : BasePointCommand
	{
		FlexDesigner _designer = null;
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="designer">designer</param>
		public CmdD3DSaveAsTemplate(FlexDesigner designer)
			 : base(designer.CurrentView)
		{
			_designer = designer;
		}

		/// <summary>
		/// Действие команды
		/// </summary>
		public override void Execute()
		{
			base.Execute();

			SaveFileDialog oDialog = new SaveFileDialog();
			// The resource key is passed twice, presumably as both lookup key and fallback, so the
			// filter string comes from the localised resources.
			oDialog.Filter = Singleton<LRS>.Instance[_designer.LrsKeyTemplateFilt, _designer.LrsKeyTemplateFilt];
			oDialog.InitialDirectory = StudioSettings.Instance.DefaultTemplatePath;
			oDialog.CheckPathExists = true;
			oDialog.OverwritePrompt = true;

			// The dialog is owned by the form of the graphics control, so it stays modal over the
			// designer window.
			if (FlexIO.Browse(oDialog, _graphicsControl.FindForm()) == DialogResult.OK)
			{
				bool complete_command = SaveTemplate(_designer, oDialog.FileName);

				if (complete_command)
					FlexMessageBox.Info("Designer", "SuccessSaveTempl");
				else
					FlexMessageBox.Error("Designer", "ErrorSaveTempl");
			}
			// Break runs whether the dialog was confirmed or cancelled, so this command never
			// stays active after one save.
			Break();
		}

		/// <summary>
		/// Saves a workspace or workdesk as a template at the given path (also run by the API's
		/// save-as-template command, which presets the path).
		/// </summary>
		public static bool SaveTemplate(FlexDesigner designer, string fileName)
		{
			// Stays false for any designer that is neither a workspace nor a workdesk, so such
			// a call reports the error message.
			bool complete_command = false;
			if (designer is FlexWorkspace)
			{
				complete_command = FlexWorkspaceTemplate.SaveWorkspaceToTemplate(designer as FlexWorkspace, fileName);
			}
			else if (designer is FlexWorkdesk)
			{
				complete_command = FlexWorkdeskTemplate.SaveWorkdeskToTemplate(designer as FlexWorkdesk, fileName);
			}
			return complete_command;
		}

		/// <summary>
		/// Отмена действия команды
		/// </summary>
		public override void Undo()
		{
		}

		/// <summary>
		/// Повторение действия команды
		/// </summary>
		public override void Redo()
		{
		}

		/// <summary>
		/// Клонировать объект
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			// No clone is produced; callers get null.
			return null;
		}

		public override void Dispose()
		{
			// Drops the designer reference before the base dispose runs.
			_designer = null;
			base.Dispose();
		}
	}
}
