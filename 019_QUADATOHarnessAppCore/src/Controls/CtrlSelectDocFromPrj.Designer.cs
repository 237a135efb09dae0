using System;
using System.Windows.Forms;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.AppCore.Controls
{
    public class CtrlSelectDocFromPrj : BaseControl
    {

        #region Constructors

        public CtrlSelectDocFromPrj()
            : base()
        {
            InitializeComponent();

            if (!this.DesignMode)
            {
                lbSelectedDoc.Text = Singleton<LRS>.Instance["Controls", "CtrlSelectDocFromPrj.lbSelectedDoc", string.Empty];
            }

        }//ctor

        #endregion


        private void twSelectDoc_OnDocumentSelected(ICommonDocProps flexDoc)
        {
            if (null == flexDoc)
            {
                txSelectedDoc.Text = string.Empty;
            }
            else
            {
                switch (flexDoc.Type)
                {
                    case FlexDocType.Nailboard:
                        txSelectedDoc.Text = flexDoc.Name;
                        break;
                }
            }
        }//twSelectDoc_OnDocumentSelected


        #region Disposing

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }//protected override void Dispose(bool disposing)

        #endregion


        #region Component Designer generated code

        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.alpBaseLC.Parent = this;
            this.txSelectedDoc = new TextBoxStd();
            this.lbSelectedDoc = new System.Windows.Forms.Label();
            this.twSelectDoc = new CtrlProjectTree();
            ((System.ComponentModel.ISupportInitialize)(this.alpBaseLC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // langRes1
            // 
            this.langRes1.SetLRSable(this._toolTipInfo, LRSOption.Default);
            this.langRes1.ControlClass = "CtrlSelectDocFromPrj";
            // 
            // acCmdRecord
            // 
            this.acCmdRecord.CParent = this.components;
            this.langRes1.SetLRSable(this.acCmdRecord, LRSOption.Default);
            // 
            // acCmdPlay
            // 
            this.acCmdPlay.CParent = this.components;
            this.langRes1.SetLRSable(this.acCmdPlay, LRSOption.Default);
            // 
            // acCmdPlayOne
            // 
            this.acCmdPlayOne.CParent = this.components;
            this.langRes1.SetLRSable(this.acCmdPlayOne, LRSOption.Default);
            // 
            // acCmdStop
            // 
            this.acCmdStop.CParent = this.components;
            this.langRes1.SetLRSable(this.acCmdStop, LRSOption.Default);
            // 
            // txSelectedDoc
            // 
            this.txSelectedDoc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txSelectedDoc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txSelectedDoc.Location = new System.Drawing.Point(6, 374);
            this.langRes1.SetLRSable(this.txSelectedDoc, LRSOption.Translate);
            this.txSelectedDoc.Name = "txSelectedDoc";
            this.txSelectedDoc.ReadOnly = true;
            this.txSelectedDoc.Size = new System.Drawing.Size(712, 20);
            this.txSelectedDoc.TabIndex = 5;
            // 
            // lbSelectedDoc
            // 
            this.lbSelectedDoc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbSelectedDoc.Location = new System.Drawing.Point(6, 351);
            this.langRes1.SetLRSable(this.lbSelectedDoc, LRSOption.Default);
            this.lbSelectedDoc.Name = "lbSelectedDoc";
            this.lbSelectedDoc.Size = new System.Drawing.Size(712, 21);
            this.lbSelectedDoc.TabIndex = 4;
            this.lbSelectedDoc.Text = "Selected document:";
            this.lbSelectedDoc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // twSelectDoc
            // 
            this.twSelectDoc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.twSelectDoc.ExcludeDocName = null;
            this.twSelectDoc.ListAttachedDocs = false;
            this.twSelectDoc.ListNailboards = false;
            this.twSelectDoc.ListReports = false;
            this.twSelectDoc.ListWorkdesks = false;
            this.twSelectDoc.ListWorkspaces = false;
            this.twSelectDoc.Location = new System.Drawing.Point(3, 3);
            this.langRes1.SetLRSable(this.twSelectDoc, LRSOption.Default);
            this.twSelectDoc.Name = "twSelectDoc";
            this.twSelectDoc.Size = new System.Drawing.Size(715, 344);
            this.twSelectDoc.TabIndex = 0;
            this.twSelectDoc.OnDocumentSelected += new CtrlProjectTree.DocumentSelectedDelegate(this.twSelectDoc_OnDocumentSelected);
            // 
            // CtrlSelectDocFromPrj
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txSelectedDoc);
            this.Controls.Add(this.lbSelectedDoc);
            this.Controls.Add(this.twSelectDoc);
            this.langRes1.SetLRSable(this, LRSOption.Default);
            this.Name = "CtrlSelectDocFromPrj";
            this.Size = new System.Drawing.Size(721, 397);
            ((System.ComponentModel.ISupportInitialize)(this.alpBaseLC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }




        private TextBoxStd txSelectedDoc;
        private Label lbSelectedDoc;
        public CtrlProjectTree twSelectDoc;

        #endregion


    }//public class CtrlSelectDocFromPrj : BaseControl
}//namespace QUADATO.Harness.AppCore.Controls
