/*
 * Checkbox that is enabled only while Lamparna.Instance.JePRC() returns true; otherwise it is
 * forced unchecked when created and after every check change.
 */
using QUADATO.Harness.AppCore.PropGrid;
using QUADATO.Harness.Core.Lampy;

namespace QUADATO.Harness.AppCore.Settings
{
	public class CheckBoxEx : PICheckBox
	{
		/// <summary>
		/// Derived from Enabled; assignments are ignored.
		/// </summary>
		public override bool ReadOnly
		{
			get
			{
				return !Enabled;
			}
			set
			{
			}
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			Enabled = Lamparna.Instance.JePRC();

			SupressCheck();

			this.CheckedChanged += new System.EventHandler(CheckBoxEx_CheckedChanged);
		}

		private void CheckBoxEx_CheckedChanged(object sender, System.EventArgs e)
		{
			SupressCheck();
		}
		
		private void SupressCheck()
		{
			if (!Lamparna.Instance.JePRC())
			{
				Checked = false;
			}
		}
	}
}
