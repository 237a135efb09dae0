/*
 * Edits a yes/no fold direction through two toggle buttons that act as a radio pair. Clicks raise
 * ValueChanged. SetValue loads the selection without raising it, and PrepareValueForSetToObj turns
 * the checked button back into a bool.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Actuator;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Primitives;


namespace QUADATO.Harness.AppCore.PropGrid.PropEditors {
    public partial class FlatFoldUpDown: UserControl, IPropertyBarControl {

        public FlatFoldUpDown() {
            InitializeComponent();
        }

        public bool IsFoldUp {
            get {
                return this.btnFoldUp.Checked;
            }
        }

        /// <summary>
        /// Keeps exactly one of the two buttons checked, so IsFoldUp and PrepareValueForSetToObj
        /// can read the choice from the buttons alone.
        /// </summary>
        void OnFoldTypeChange( bool foldUp ) {
            btnFoldUp.Checked = foldUp;
            btnFoldDown.Checked = !foldUp;
        }


        private void btnFoldUp_Click( object sender, EventArgs e ) {
            OnFoldTypeChange( true );
            RaiseValueChanged();
        }

        private void btnFoldDown_Click( object sender, EventArgs e ) {
            OnFoldTypeChange( false );
            RaiseValueChanged();
        }

        /// <summary>
        /// Until a choice is made neither button is checked, and the incoming value is handed back
        /// unchanged.
        /// </summary>
        public object PrepareValueForSetToObj( object valueinObj ) {
            if ( btnFoldUp.Checked )
                return true;
            if ( btnFoldDown.Checked )
                return false;
            return valueinObj;
        }

        public event EventHandler ValueChanged;

        void RaiseValueChanged() {
            if ( ValueChanged != null )
                ValueChanged( this, new EventArgs() );
        }

        /// <summary>
        /// Each value is cast to bool. {true, true} checks the up button. With {true, false} the
        /// values disagree, the loop stops early and the buttons keep their last state. An empty
        /// array changes nothing.
        /// </summary>
        public void SetValue( object[] vals, object[] senders ) {
            if ( vals.Length == 0 )
                return;
            bool value = (bool)vals[ 0 ];
            bool same = true;
            for ( int i = 1; i < vals.Length && same; i++ )
                if ( value != (bool)vals[ i ] )
                    same = false;
            if ( same ) {
                OnFoldTypeChange( value );
            }
        }

        /// <summary>
        /// Both buttons share one enabled state. The designer creates them disabled, so ReadOnly
        /// reads true until it is set to false.
        /// </summary>
        public bool ReadOnly {
            get {
                return !btnFoldUp.Enabled;
            }
            set {
                btnFoldDown.Enabled = btnFoldUp.Enabled = !value;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
    }
}
