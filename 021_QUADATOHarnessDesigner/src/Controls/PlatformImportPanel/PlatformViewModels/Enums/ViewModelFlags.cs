/*
 * Base placement flags for import-panel rows: placed, replace and reconnect state, plus an Info
 * warning message. When Placed changes, Info is emptied. Unplacing also drops ForReplace and
 * ForReconnect. Setting either of those to true writes its warning into Info.
 */
using QUADATO.Harness.Common;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels.Enums
{
	public class ViewModelFlags : NotifyPropertyBase
	{
		private bool _placed;

		private bool _forReplace;

		private bool _forReconnect;

		public virtual bool Placed
		{
			get
			{
				return _placed;
			}
			set
			{
				if (_placed != value)
				{
					// Info is emptied before the resets below. The resets only write Info when
					// true, so after unplacing Info stays empty.
					Info = string.Empty;
				}

				_placed = value;
				if (!_placed)
				{
					ForReplace = false;
					ForReconnect = false;
				}
			}
		}

		public bool ForReplace
		{
			get
			{
				return _forReplace;
			}
			set
			{
				_forReplace = value;
				if (_forReplace)
				{
					Info = ViewModelStateInfo.NeedReplace;
				}
			}
		}

		public bool ForReconnect
		{
			get
			{
				return _forReconnect;
			}
			set
			{
				_forReconnect = value;
				if (_forReconnect)
				{
					Info = ViewModelStateInfo.NeedReconnect;
				}
			}
		}

		public string? Info { get; set; }

		public virtual bool IsNotBlockedForPlacing => true;
	}
}
