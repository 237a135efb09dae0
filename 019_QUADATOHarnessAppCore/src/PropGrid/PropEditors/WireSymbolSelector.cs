/*
 * Lets the user pick or clear a wire-symbol library part, keeping the choice as a GUIDVerClass in
 * _gvClass. SetValue takes the first GUIDVerClass among the incoming values and shows the matching
 * part number from the current project's library pool. The browse button replaces the choice from
 * the part browser, and the delete button clears it. PrepareValueForSetToObj returns a new
 * GUIDVerClass built from _gvClass.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    public partial class WireSymbolSelector : UserControl, IPropertyBarControl
    {
        public WireSymbolSelector()
        {
            InitializeComponent();
        }

        public event EventHandler ValueChanged;
        private GUIDVerClass _gvClass;

        public void SetValue(object[] vals, object[] senders)
        {
            // Values of other types are skipped. If none is a GUIDVerClass, or it is empty, the
            // text box stays blank and SetControls is not called.
            _gvClass = vals.EmptyIfNull().OfType<GUIDVerClass>().FirstOrDefault();
            txtWireSymbol.Text = string.Empty;
            if (_gvClass != null && !_gvClass.IsEmpty())
            {
                var item = FlexProject.CurrentProject.LibraryPool.GetEntity(new GUIDVer(_gvClass.GUID, _gvClass.Version), true, false);
                txtWireSymbol.Text = (item != null ? item.PartNumber : string.Empty);
                SetControls();
            }
        }

        public bool ReadOnly
        {
            get { return !Enabled; }
            set { Enabled = !value; }
        }

        public object PrepareValueForSetToObj(object valueinObj)
        {
            // Ignores valueinObj and builds a new object from the current choice.
            return new GUIDVerClass(_gvClass);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            var categoryType = new[] { CategoryType.WireSymbol };
            var sCaption = LRS.Instance["PartBrowser", "WireSymbolSelCaption", "Select a nail symbol"];
            // The browser is limited to the WireSymbol category and follows the hide-obsolete
            // setting. A null result leaves the current value unchanged.
            GenericPart part = (GenericPart)LibrarySystem.PartBrowser.GetPart(categoryType.ToQueryFilter(), sCaption, null, true, true, StudioSettings.Instance.HideObsoletePart);
            if (part != null)
            {
                _gvClass = new GUIDVerClass(part.ID, part.Version);
                // Shows the part's Name here, while SetValue shows the library entity's
                // PartNumber.
                txtWireSymbol.Text = part.Name;
                OnValueChanged();
            }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            _gvClass = null;
            txtWireSymbol.Text = string.Empty;
            OnValueChanged();
        }

        private void SetControls()
        {
            txtWireSymbol.Enabled = btnBrowse.Enabled;
        }

        private void OnValueChanged()
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, new EventArgs());
            }
        }
    }
}
