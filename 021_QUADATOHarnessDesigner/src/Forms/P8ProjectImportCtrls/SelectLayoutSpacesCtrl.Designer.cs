namespace QUADATO.Harness.Designer.Forms.P8ProjectImportCtrls
{
    partial class SelectLayoutSpacesCtrl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid fgLayoutSpaces;
        private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkImportTerminals;
        private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkAutoPlaceTerminals;
        private QUADATO.Harness.Primitives.StdControls.ButtonStd button1;
        private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkImportEnclosure;
        private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkImportMountingRails;
        private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkImportBusbar;
        private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkImportMountingPanels;
        private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkImportWireDucts;
        private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkImportWires;
        private QUADATO.Harness.Primitives.StdControls.ButtonStd button2;
        private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkAllLayoutSpaces;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.fgLayoutSpaces = new QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid();
            this.chkImportTerminals = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.chkAutoPlaceTerminals = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.button1 = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
            this.chkImportEnclosure = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.chkImportMountingRails = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.chkImportBusbar = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.chkImportMountingPanels = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.chkImportWireDucts = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.chkImportWires = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.button2 = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
            this.chkAllLayoutSpaces = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.SuspendLayout();
            // 
            // fgLayoutSpaces
            // 
            this.fgLayoutSpaces.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.fgLayoutSpaces.Location = new System.Drawing.Point(14, 30);
            this.fgLayoutSpaces.Name = "fgLayoutSpaces";
            this.fgLayoutSpaces.Size = new System.Drawing.Size(366, 152);
            this.fgLayoutSpaces.Cols.Fixed = 0;
            this.fgLayoutSpaces.TabIndex = 1;
            // 
            // chkImportTerminals
            // 
            this.chkImportTerminals.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkImportTerminals.AutoSize = true;
            this.chkImportTerminals.Location = new System.Drawing.Point(14, 230);
            this.chkImportTerminals.Name = "chkImportTerminals";
            this.chkImportTerminals.Size = new System.Drawing.Size(200, 17);
            this.chkImportTerminals.TabIndex = 2;
            this.chkImportTerminals.Text = "Import terminals / connectable objects";
            // 
            // chkAutoPlaceTerminals
            // 
            this.chkAutoPlaceTerminals.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkAutoPlaceTerminals.AutoSize = true;
            this.chkAutoPlaceTerminals.Location = new System.Drawing.Point(14, 254);
            this.chkAutoPlaceTerminals.Name = "chkAutoPlaceTerminals";
            this.chkAutoPlaceTerminals.Size = new System.Drawing.Size(262, 17);
            this.chkAutoPlaceTerminals.TabIndex = 3;
            this.chkAutoPlaceTerminals.Text = "Automatically place terminals / connectable objects";
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.BackColor = System.Drawing.Color.Black;
            this.button1.Location = new System.Drawing.Point(14, 277);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(366, 1);
            this.button1.TabIndex = 4;
            this.button1.Text = "button1";
            // 
            // chkImportEnclosure
            // 
            this.chkImportEnclosure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkImportEnclosure.AutoSize = true;
            this.chkImportEnclosure.Location = new System.Drawing.Point(15, 286);
            this.chkImportEnclosure.Name = "chkImportEnclosure";
            this.chkImportEnclosure.Size = new System.Drawing.Size(121, 17);
            this.chkImportEnclosure.TabIndex = 5;
            this.chkImportEnclosure.Text = "Import enclosure";
            // 
            // chkImportMountingRails
            // 
            this.chkImportMountingRails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chkImportMountingRails.AutoSize = true;
            this.chkImportMountingRails.Location = new System.Drawing.Point(210, 286);
            this.chkImportMountingRails.Name = "chkImportMountingRails";
            this.chkImportMountingRails.Size = new System.Drawing.Size(122, 17);
            this.chkImportMountingRails.TabIndex = 6;
            this.chkImportMountingRails.Text = "Import mounting rails";
            // 
            // chkImportBusbar
            // 
            this.chkImportBusbar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkImportBusbar.AutoSize = true;
            this.chkImportBusbar.Location = new System.Drawing.Point(15, 310);
            this.chkImportBusbar.Name = "chkImportBusbar";
            this.chkImportBusbar.Size = new System.Drawing.Size(90, 17);
            this.chkImportBusbar.TabIndex = 7;
            this.chkImportBusbar.Text = "Import busbar";
            // 
            // chkImportMountingPanels
            // 
            this.chkImportMountingPanels.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chkImportMountingPanels.AutoSize = true;
            this.chkImportMountingPanels.Location = new System.Drawing.Point(210, 310);
            this.chkImportMountingPanels.Name = "chkImportMountingPanels";
            this.chkImportMountingPanels.Size = new System.Drawing.Size(135, 17);
            this.chkImportMountingPanels.TabIndex = 8;
            this.chkImportMountingPanels.Text = "Import mounting panels";
            // 
            // chkImportWireDucts
            // 
            this.chkImportWireDucts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkImportWireDucts.AutoSize = true;
            this.chkImportWireDucts.Location = new System.Drawing.Point(15, 334);
            this.chkImportWireDucts.Name = "chkImportWireDucts";
            this.chkImportWireDucts.Size = new System.Drawing.Size(106, 17);
            this.chkImportWireDucts.TabIndex = 9;
            this.chkImportWireDucts.Text = "Import wire ducts";
            // 
            // chkImportWires
            // 
            this.chkImportWires.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chkImportWires.AutoSize = true;
            this.chkImportWires.Location = new System.Drawing.Point(210, 334);
            this.chkImportWires.Name = "chkImportWires";
            this.chkImportWires.Size = new System.Drawing.Size(82, 17);
            this.chkImportWires.TabIndex = 10;
            this.chkImportWires.Visible = false;
            this.chkImportWires.Text = "Import wires";
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.BackColor = System.Drawing.Color.Black;
            this.button2.Location = new System.Drawing.Point(14, 220);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(366, 1);
            this.button2.TabIndex = 11;
            this.button2.Text = "button2";
            // 
            // chkAllLayoutSpaces
            // 
            this.chkAllLayoutSpaces.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkAllLayoutSpaces.AutoSize = true;
            this.chkAllLayoutSpaces.Location = new System.Drawing.Point(15, 196);
            this.chkAllLayoutSpaces.Name = "chkAllLayoutSpaces";
            this.chkAllLayoutSpaces.Size = new System.Drawing.Size(105, 17);
            this.chkAllLayoutSpaces.TabIndex = 12;
            this.chkAllLayoutSpaces.Text = "All layout spaces";
            // 
            // SelectLayoutSpacesCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkAllLayoutSpaces);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.chkImportWires);
            this.Controls.Add(this.chkImportWireDucts);
            this.Controls.Add(this.chkImportMountingPanels);
            this.Controls.Add(this.chkImportBusbar);
            this.Controls.Add(this.chkImportMountingRails);
            this.Controls.Add(this.chkImportEnclosure);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.chkAutoPlaceTerminals);
            this.Controls.Add(this.chkImportTerminals);
            this.Controls.Add(this.fgLayoutSpaces);
            this.Name = "SelectLayoutSpacesCtrl";
            this.Size = new System.Drawing.Size(392, 364);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
