namespace QUADATO.Harness.AppCore.FormsDebug
{
    partial class AddRelationForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblSlave = new System.Windows.Forms.Label();
            this.lblMaster = new System.Windows.Forms.Label();
            this.lblRelType = new System.Windows.Forms.Label();
            this.cmbRelType = new System.Windows.Forms.ComboBox();
            this.lblRelData = new System.Windows.Forms.Label();
            this.txtData = new System.Windows.Forms.TextBox();
            this.chbRelValid = new System.Windows.Forms.CheckBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.chbAdd2Tree = new System.Windows.Forms.CheckBox();
            this.lbRelAction = new System.Windows.Forms.ListBox();
            this.occMaster = new QUADATO.Harness.AppCore.FormsDebug.OccSelector();
            this.occSlave = new QUADATO.Harness.AppCore.FormsDebug.OccSelector();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.occMaster, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.occSlave, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblSlave, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblMaster, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(674, 88);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // lblSlave
            // 
            this.lblSlave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSlave.Location = new System.Drawing.Point(340, 0);
            this.lblSlave.Name = "lblSlave";
            this.lblSlave.Size = new System.Drawing.Size(331, 20);
            this.lblSlave.TabIndex = 4;
            this.lblSlave.Text = "Slave Occurrence";
            // 
            // lblMaster
            // 
            this.lblMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMaster.Location = new System.Drawing.Point(3, 0);
            this.lblMaster.Name = "lblMaster";
            this.lblMaster.Size = new System.Drawing.Size(331, 20);
            this.lblMaster.TabIndex = 4;
            this.lblMaster.Text = "Master Occurrence";
            this.lblMaster.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRelType
            // 
            this.lblRelType.AutoSize = true;
            this.lblRelType.Location = new System.Drawing.Point(12, 109);
            this.lblRelType.Name = "lblRelType";
            this.lblRelType.Size = new System.Drawing.Size(47, 13);
            this.lblRelType.TabIndex = 2;
            this.lblRelType.Text = "RelType";
            // 
            // cmbRelType
            // 
            this.cmbRelType.FormattingEnabled = true;
            this.cmbRelType.Location = new System.Drawing.Point(69, 106);
            this.cmbRelType.Name = "cmbRelType";
            this.cmbRelType.Size = new System.Drawing.Size(210, 21);
            this.cmbRelType.TabIndex = 3;
            // 
            // lblRelData
            // 
            this.lblRelData.AutoSize = true;
            this.lblRelData.Location = new System.Drawing.Point(12, 136);
            this.lblRelData.Name = "lblRelData";
            this.lblRelData.Size = new System.Drawing.Size(50, 13);
            this.lblRelData.TabIndex = 4;
            this.lblRelData.Text = "Data (int)";
            // 
            // txtData
            // 
            this.txtData.Location = new System.Drawing.Point(69, 133);
            this.txtData.Name = "txtData";
            this.txtData.Size = new System.Drawing.Size(76, 20);
            this.txtData.TabIndex = 5;
            // 
            // chbRelValid
            // 
            this.chbRelValid.AutoSize = true;
            this.chbRelValid.Checked = true;
            this.chbRelValid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbRelValid.Location = new System.Drawing.Point(18, 159);
            this.chbRelValid.Name = "chbRelValid";
            this.chbRelValid.Size = new System.Drawing.Size(57, 17);
            this.chbRelValid.TabIndex = 6;
            this.chbRelValid.Text = "IsValid";
            this.chbRelValid.UseVisualStyleBackColor = true;
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Location = new System.Drawing.Point(594, 104);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(92, 23);
            this.btnAdd.TabIndex = 7;
            this.btnAdd.Text = "Create Relation";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // chbAdd2Tree
            // 
            this.chbAdd2Tree.AutoSize = true;
            this.chbAdd2Tree.Location = new System.Drawing.Point(18, 182);
            this.chbAdd2Tree.Name = "chbAdd2Tree";
            this.chbAdd2Tree.Size = new System.Drawing.Size(109, 17);
            this.chbAdd2Tree.TabIndex = 6;
            this.chbAdd2Tree.Text = "Add To TreeView";
            this.chbAdd2Tree.UseVisualStyleBackColor = true;
            // 
            // lbRelAction
            // 
            this.lbRelAction.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbRelAction.FormattingEnabled = true;
            this.lbRelAction.Location = new System.Drawing.Point(285, 103);
            this.lbRelAction.Name = "lbRelAction";
            this.lbRelAction.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbRelAction.Size = new System.Drawing.Size(303, 95);
            this.lbRelAction.TabIndex = 8;
            this.lbRelAction.SelectedValueChanged += new System.EventHandler(this.lbRelAction_SelectedValueChanged);
            // 
            // occMaster
            // 
            this.occMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.occMaster.Location = new System.Drawing.Point(3, 23);
            this.occMaster.Name = "occMaster";
            this.occMaster.Organizer = null;
            this.occMaster.Size = new System.Drawing.Size(331, 62);
            this.occMaster.TabIndex = 3;
            this.occMaster.OccSelected += new QUADATO.Harness.AppCore.FormsDebug.OccSelector.OccurrenceSelected(this.occSlave_OccSelected);
            // 
            // occSlave
            // 
            this.occSlave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.occSlave.Location = new System.Drawing.Point(340, 23);
            this.occSlave.Name = "occSlave";
            this.occSlave.Organizer = null;
            this.occSlave.Size = new System.Drawing.Size(331, 62);
            this.occSlave.TabIndex = 2;
            this.occSlave.OccSelected += new QUADATO.Harness.AppCore.FormsDebug.OccSelector.OccurrenceSelected(this.occMaster_OccSelected);
            // 
            // AddRelationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(698, 210);
            this.Controls.Add(this.lbRelAction);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.chbAdd2Tree);
            this.Controls.Add(this.chbRelValid);
            this.Controls.Add(this.txtData);
            this.Controls.Add(this.lblRelData);
            this.Controls.Add(this.cmbRelType);
            this.Controls.Add(this.lblRelType);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "AddRelationForm";
            this.Text = "AddRelationForm";
            this.Load += new System.EventHandler(this.AddRelationForm_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private OccSelector occMaster;
        private OccSelector occSlave;
        private System.Windows.Forms.Label lblSlave;
        private System.Windows.Forms.Label lblMaster;
        private System.Windows.Forms.Label lblRelType;
        private System.Windows.Forms.ComboBox cmbRelType;
        private System.Windows.Forms.Label lblRelData;
        private System.Windows.Forms.TextBox txtData;
        private System.Windows.Forms.CheckBox chbRelValid;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.CheckBox chbAdd2Tree;
        private System.Windows.Forms.ListBox lbRelAction;
    }
}
