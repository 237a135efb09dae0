/*
 * A property-bar button that prints a nailboard print frame. InitValue takes the first value as
 * the occurrence and its parent organizer as the Flex2DDrawing. A click builds a CmdN2DPrint from
 * that drawing's name, current view and scene, together with the frame. It stores the command in
 * the inherited cmd field and raises ValueChanged so the change can be picked up.
 */
using System;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.Designer.Controls.PropEditors
    {
    using QUADATO.Harness.AppCore.PropGrid.PropEditors;
    using QUADATO.Harness.Actuator.Commands.Common;
    using QUADATO.Harness.Actuator.Commands.Nailboard;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

    /// <summary>
    /// Summary description for ctrlPrintPrintFrame.
    /// </summary>
    public class ctrlPrintPrintFrame : ButtonEditorCMD
        {
        /// <summary>
        /// The drawing that owns the occurrence, set in InitValue and used for the print command's
        /// name, view and scene.
        /// </summary>
        private Flex2DDrawing _org;
        /// <summary>
        /// The first loaded value; on click it is cast to OccNPrintFrame.
        /// </summary>
        private BaseOccurrence _occ;
        private System.ComponentModel.IContainer components = null;

        public ctrlPrintPrintFrame()
            {
            __blockCmdPanelSwitch = true;
            }

        protected override void button_Click(object sender, EventArgs e)
            {
            // This requires that InitValue found a print frame whose organizer is a Flex2DDrawing.
            // A null _org throws here, and any other occurrence type fails the cast.
            cmd = new CmdN2DPrint(_org.Name, _org.CurrentView, _org.CurrentView.Scene, (OccNPrintFrame)_occ, _org, null, false);
            RaiseValueChanged();
            }

        protected override string GetButtonText()
            {
            return Singleton<LRS>.Instance["Studio", "OCC_TYPE.nPRINT_FRAME", "#Print Frame"];
            }

        protected override void InitValue(object[] val)
            {
            // An empty value array leaves the previously stored occurrence and drawing in place.
            if (val.Length > 0)
                {
                _occ = val[0] as BaseOccurrence;
                if (_occ != null)
                    {
                    // The as cast yields null when the organizer is not a Flex2DDrawing.
                    _org = _occ.ParentOrganizer as Flex2DDrawing;
                    }
                }
            }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
            {
            // Disposes the component container only on an explicit Dispose call, then lets the
            // base release the rest.
            if( disposing )
                {
                if(components != null)
                    {
                    components.Dispose();
                    }
                }
            base.Dispose( disposing );
            }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
            {
            this.SuspendLayout();
            // 
            // ctrlPrintPrintFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ctrlPrintPrintFrame";
            this.Size = new System.Drawing.Size(296, 84);
            this.ResumeLayout(false);
            }
        #endregion
        }
    }
