/*
 * Edits a FlexFont for one or more selected objects through a family picker, a size picker and
 * bold, italic and underline checkboxes. SetValue fills the controls from the objects' fonts and
 * marks each field that differs between them as mixed. PrepareValueForSetToObj later copies only
 * the non-mixed fields onto a font. Every control change funnels into OnFontChanged, which raises
 * ValueChanged unless SetValue is filling the controls at that moment.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.MathLib.Styling;


namespace QUADATO.Harness.AppCore.PropGrid.PropEditors {
    public partial class FontEditor: UserControl, IPropertyBarControl {

        /// <summary>
        /// True while SetValue writes into the controls, so the change events those writes trigger
        /// do not come back out as ValueChanged.
        /// </summary>
        bool _killEvents;

         public FontEditor() {
            InitializeComponent();
            // The two pickers are wired here and the checkboxes in the designer. Dispose removes
            // these two handlers.
            cbfFontName.SelectedFontChanged += new System.EventHandler( cbfFontName_SelectedFontChanged );
            udsFontSize.FontSizeChanged += new System.EventHandler( udsFontSize_FontSizeChanged );
        }

        public event EventHandler ValueChanged;

        /// <summary>
        /// If any value is not a FlexFont, or the array is empty, the editor is disabled and the
        /// controls keep what they showed. Nothing here sets Enabled back to true.
        /// </summary>
        public void SetValue( object[] vals, object[] senders ) {
            _killEvents = true;
            foreach ( var v in vals ) {
                if ( !( v is FlexFont ) ) {
                    Enabled = false;
                    _killEvents = false;
                    return;
                }
            }
            if ( vals.Length != 0 ) {
                var v0 = (FlexFont)vals[ 0 ];
                bool sameName = true;
                bool sameSize = true;
                bool sameBold = true;
                bool sameItalic = true;
                bool sameUnderlined = true;
                if ( vals.Length > 1 ) {
                    // Every font is compared with the first one. A field that differs in any of
                    // them is marked as mixed.
                    for ( int i = 1; i < vals.Length ; i++ ) {
                        var v = (FlexFont)vals[ i ];
                        if ( v0.FamilyName != v.FamilyName )
                            sameName = false;
                        if ( v0.Size != v.Size )
                            sameSize = false;
                        if ( v0.Bold != v.Bold )
                            sameBold = false;
                        if ( v0.Italic != v.Italic )
                            sameItalic = false;
                        if ( v0.Underlined != v.Underlined )
                            sameUnderlined = false;
                    }
                }
                // Mixed fields get marker values: an empty family name, size 0 and Indeterminate.
                // For example, fonts of 10pt bold and 12pt bold give size 0 and a checked Bold
                // box.
                cbfFontName.FontFamilyName = sameName ? v0.FamilyName : "";
                udsFontSize.FontSize = sameSize ? v0.Size : 0f;
                chkBold.CheckState = sameBold ? ToCheckState( v0.Bold ) : System.Windows.Forms.CheckState.Indeterminate;
                chkItalic.CheckState = sameItalic ? ToCheckState( v0.Italic ) : System.Windows.Forms.CheckState.Indeterminate;
                chkUnderlined.CheckState = sameUnderlined ? ToCheckState( v0.Underlined ) : System.Windows.Forms.CheckState.Indeterminate;
            } else
                Enabled = false;
            _killEvents = false;
        }

        public bool ReadOnly {
            get {
                return !Enabled;
            }
            set {
                Enabled = !value;
            }
        }

        /// <summary>
        /// Writes only the fields that hold a definite value onto the object's own font, and
        /// returns the changed font. Input that is not a FlexFont gives null.
        /// </summary>
        public object PrepareValueForSetToObj( object valueinObj ) {
            if ( !( valueinObj is FlexFont font ) )
                return null;
            if ( cbfFontName.FontFamilyName != string.Empty )
                font.FamilyName = cbfFontName.FontFamilyName;
            // A size of 0 means mixed, so each object's font keeps its own size. For example, with
            // sizes 10 and 12 shown as 0 and Bold now checked, both fonts become bold and keep 10
            // and 12.
            if ( udsFontSize.FontSize != 0f )
                font.Size = udsFontSize.FontSize;
            if ( chkBold.CheckState != CheckState.Indeterminate )
                font.Bold = chkBold.Checked;
            if ( chkItalic.CheckState != CheckState.Indeterminate )
                font.Italic = chkItalic.Checked;
            if ( chkUnderlined.CheckState != CheckState.Indeterminate )
                font.Underlined = chkUnderlined.Checked;
            return font;
        }


        private void udsFontSize_FontSizeChanged( object sender, System.EventArgs e ) {
            OnFontChanged();
        }

        private void cbfFontName_SelectedFontChanged( object sender, System.EventArgs e ) {
            OnFontChanged();
        }

        private void chkBold_CheckedChanged( object sender, System.EventArgs e ) {
            OnFontChanged();
        }

        private void chkItalic_CheckedChanged( object sender, System.EventArgs e ) {
            OnFontChanged();
        }

        private void chkUnderlined_CheckedChanged( object sender, System.EventArgs e ) {
            OnFontChanged();
        }

        /// <summary>
        /// Hands out the raw control states, markers included, so a caller can see which fields are
        /// mixed.
        /// </summary>
        public void GetEnterFontValues( out string name, out float size, out CheckState bold, out CheckState italic,
            out CheckState underline ) {
            name = cbfFontName.FontFamilyName;
            size = udsFontSize.FontSize;
            bold = chkBold.CheckState;
            italic = chkItalic.CheckState;
            underline = chkUnderlined.CheckState;
        }

        /// <summary>
        /// All five control handlers end here.
        /// </summary>
        void OnFontChanged() {
            if ( !_killEvents && ValueChanged != null )
                ValueChanged( this, new EventArgs() );
        }

        CheckState ToCheckState( bool isChecked ) {
            return isChecked ? CheckState.Checked : CheckState.Unchecked;
        }

        protected override void OnCreateControl() {
            base.OnCreateControl();
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing ) {
            // Removes the handlers added in the constructor before the child components are
            // disposed.
            if ( disposing && ( components != null ) ) {
                cbfFontName.SelectedFontChanged -= new System.EventHandler( cbfFontName_SelectedFontChanged );
                udsFontSize.FontSizeChanged -= new System.EventHandler( udsFontSize_FontSizeChanged );
                components.Dispose();
            }
            base.Dispose( disposing );
        }

    }
}
