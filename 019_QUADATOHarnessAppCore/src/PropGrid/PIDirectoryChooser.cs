using System;
using QUADATO.Harness.AppCore.AttributeEvents;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Primitives.Browsers;

namespace QUADATO.Harness.AppCore.PropGrid
{
    /// <summary>
    /// A folder setting in a settings page (the settings that name it: the program's
    /// data and documents paths). The value is the folder path; picking a folder or typing one changes it. It takes
    /// values sent by attribute events (the platform's paths, LoadPlatformPathsEventArgs) as PITextBox does:
    /// applied and committed at once.
    /// </summary>
    public class PIDirectoryChooser : DirectoryChooser, IPropertyBarControl, IAttributeEventReciever
    {
        private bool _loading;

        public PIDirectoryChooser()
        {
            PathChanged += (s, e) =>
            {
                if (!_loading)
                    ValueChanged?.Invoke(this, EventArgs.Empty);
            };
        }

        public event EventHandler ValueChanged;

        public bool ReadOnly
        {
            get { return !Enabled; }
            set { Enabled = !value; }
        }

        /// <summary>Shows the first value (a path); null or no value shows an empty path.</summary>
        public void SetValue(object[] vals, object[] senders)
        {
            _loading = true;
            try
            {
                Path = vals != null && vals.Length > 0 ? vals[0] as string ?? string.Empty : string.Empty;
            }
            finally
            {
                _loading = false;
            }
        }

        public object PrepareValueForSetToObj(object valueinObj)
        {
            return Path;
        }

        public void OnAttributeEvent(AttributeEventArgs e)
        {
            if (e is SetValueEventArgs args)
            {
                object[] data = args.GetData(this);
                if (data == null)
                    return;
                SetValue(data, null);
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
