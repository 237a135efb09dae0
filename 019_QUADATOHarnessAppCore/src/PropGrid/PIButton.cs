using System;
using DevComponents.DotNetBar;
using QUADATO.Harness.AppCore.AttributeEvents;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.AppCore.PropGrid
{
    /// <summary>
    /// A button in a settings page or the property grid (the setting that names it:
    /// CommonSettings.LoadPathFromP8 with SendEvents LoadPlatformPathsEventArgs). A click sends the attribute event
    /// it is registered for to the editors that receive it (there: the path choosers take the platform's paths);
    /// it edits no value of its own, so it never raises ValueChanged.
    /// </summary>
    public class PIButton : ButtonX, IPropertyBarControl, IAttributeEventSender
    {
        public PIButton()
        {
            Text = Singleton<LRS>.Instance["Controls", "PIButton.Text", "Load"];
        }

        public event EventHandler ValueChanged;

        public AttributeEventSender AttributeEventSender { get; set; }

        public bool ReadOnly
        {
            get { return !Enabled; }
            set { Enabled = !value; }
        }

        public void SetValue(object[] vals, object[] senders)
        {
        }

        /// <summary>The object's value stays as it is.</summary>
        public object PrepareValueForSetToObj(object valueinObj)
        {
            return valueinObj;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            AttributeEventSender?.SendEvent();
        }
    }
}
