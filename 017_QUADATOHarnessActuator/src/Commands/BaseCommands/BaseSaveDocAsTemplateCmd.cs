/*
 * Saves the current document as a template file. Execute uses a preset _filePath or asks for one
 * in a save dialog, then finishes when the subclass's SaveTemplate succeeds and breaks otherwise.
 * Subclasses supply the dialog filter and the saving itself.
 */
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.IO;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using System.Windows.Forms;

namespace QUADATO.Harness.Actuator.Commands.BaseCommands
{
	public abstract class BaseSaveDocAsTemplateCmd : BasePointCommand
	{
		protected string _filePath;
		protected bool _noGui = false;

		protected abstract string GetSaveFileDialogFilter();
		protected abstract bool SaveTemplate();

		public BaseSaveDocAsTemplateCmd()
			: base()
		{
		}

		public BaseSaveDocAsTemplateCmd(IGraphicsControl graphicsControl, IRenderable parentNode = null)
			: base(graphicsControl, parentNode)
		{
		}

		#region ICommand members

		public override void Execute()
		{
			base.Execute();

			// A cancelled dialog breaks the command before SaveTemplate is called.
			if (string.IsNullOrEmpty(_filePath))
			{
				if (!BrowseForFilePath())
				{
					Break();
					return;
				}
			}

			if (SaveTemplate())
			{
				Finish();
			}
			else
			{
				Break();
			}
		}

		/// <summary>
		/// Undo and Redo are empty, so undoing leaves the written file in place.
		/// </summary>
		public override void Undo()
		{
		}

		public override void Redo()
		{
		}

		#endregion ICommand members

		protected virtual Form GetForm() { return _graphicsControl.FindForm(); }

		/// <summary>
		/// The dialog opens in the default template folder, asks before overwriting and requires an
		/// existing folder. _filePath is set only when the result is OK.
		/// </summary>
		private bool BrowseForFilePath()
		{
			SaveFileDialog dlg = new SaveFileDialog()
			{
				Filter = GetSaveFileDialogFilter(),
				InitialDirectory = StudioSettings.Instance.DefaultTemplatePath,
				CheckPathExists = true,
				OverwritePrompt = true
			};
			if (FlexIO.Browse(dlg, GetForm()) == DialogResult.OK)
			{
				_filePath = dlg.FileName;
				return true;
			}
			return false;
		}
	}
}
