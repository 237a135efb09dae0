/*
 * Checkbox that mirrors DXFUseColorInversionIm: on each Settings_Changed event it looks for a
 * CommonSettings in the event data and pushes that flag into itself through SetValue.
 */
using QUADATO.Harness.AppCore.PropGrid;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.AppCore.Settings
{
	public class DXFColorInverseCommon : PICheckBox
	{
		private bool _disposed = false;

		public DXFColorInverseCommon()
		{
            Singleton<EventProvider>.Instance.Register(NamedEvents.Settings_Changed, new EPEventHandler(this.SettingsRefr));
		}

		protected override void Dispose(bool disposing)
		{
			if (!this._disposed)
			{
                Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Settings_Changed, new EPEventHandler(this.SettingsRefr));
			}
			base.Dispose(disposing);
		}

		private void SettingsRefr(object sender, EPEventArg e)
		{
			CommonSettings rez = null;

			// Stops at the first CommonSettings; null or empty Data leaves rez null and nothing
			// changes.
			for (int i = 0; rez == null && e.Data != null && i < e.Data.Length; rez = e.Data[i] as CommonSettings, i++) { }

			if(rez != null)
			{
				SetValue(new object[] { rez.DXFUseColorInversionIm }, null);
			}
		}
	}
}
