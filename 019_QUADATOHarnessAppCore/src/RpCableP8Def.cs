using System ; 
using System . Collections ; 
using System . ComponentModel ; 
using System . Drawing ; 
using System . Data ; 
using System . Windows . Forms ; 
using QUADATO.Harness.Common; 
using QUADATO.Harness.Core.DataStructures ;
using QUADATO.Harness.Core.Interfaces ;

namespace QUADATO . Harness . AppCore . Settings {
    /// <summary>
    /// This Control shows the flat setting of a cable
    /// </summary>
    public partial class RpCableP8Def : UserControl, IPropertyBarControl, IPropertyBarControlBase {
        private RPConnectorDefinition _cableDef;
        private bool init;

        public RpCableP8Def() {
            InitializeComponent();
        }
        
		#region IPropertyBarControlBase Members

        public object PrepareValueForSetToObj(object valueinObj) {
            // Ignores valueinObj and returns a new definition that holds only the Flat state of
            // the check box.
            return new RPConnectorDefinition { 
                Flat = chFlat.Checked, 
            } ; 
        }

        public event EventHandler ValueChanged;


		/// <summary>
		/// Sets a value to the cable definition
		/// </summary>
		/// <param name="vals">the value of the cable definition</param>
		/// <param name="senders">
		/// the object that calls the action that contain this property. 
		/// It can be the same object like the object in vals or 
		/// it can be a <see cref="QUADATO.Harness.Core.DataStructures.Selection">selection</see> object
		/// </param>
        public void SetValue(object[] vals, object[] senders) {
            // Setting chFlat.Checked raises CheckedChanged. The flag keeps OnValueChanged silent
            // while the value is being loaded.
            init = true ; 
            // Only vals[0] is read. If it is missing or not an RPConnectorDefinition, the next
            // line throws.
            _cableDef = vals[0] as RPConnectorDefinition ; 
            chFlat.Checked = _cableDef.Flat ; 
            init = false ; 
        }

        public bool ReadOnly { 
            get { return false ; }
            set { }
        }

		#endregion

		/// <summary>
		/// Leaving the control raises ValueChanged even when nothing changed. A toggle followed by
		/// leaving raises it twice.
		/// </summary>
		private void RPCableP8Def_Leave( object sender , EventArgs e ) {
			OnValueChanged();
		}

		private void OnValueChanged() {
			if (ValueChanged != null && ! init) {
				ValueChanged(this , new EventArgs());
			}
		}

        private void chFlat_CheckedChanged(object sender, EventArgs e) {
            OnValueChanged();
        }


	    protected override void Dispose(bool disposing) {
		    if (disposing && components != null) {
			    components.Dispose();
		    }

		    _cableDef = null ; 
            base.Dispose(disposing);
	    }
    }
}
