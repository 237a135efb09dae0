namespace QUADATO.Harness.AppCore.PropGrid.PropEditors {
    partial class FontEditor {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.udsFontSize = new QUADATO.Harness.Primitives.Editors.NumUpDownFontSizePicker(this.components);
            this.cbfFontName = new QUADATO.Harness.Primitives.Editors.ComboBoxFontPicker(this.components);
            this.chkBold = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.chkItalic = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.chkUnderlined = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.comboBoxFontPicker1 = new QUADATO.Harness.Primitives.Editors.ComboBoxFontPicker(this.components);
            this.numUpDownFontSizePicker1 = new QUADATO.Harness.Primitives.Editors.NumUpDownFontSizePicker(this.components);
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.udsFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownFontSizePicker1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // udsFontSize
            // 
            this.udsFontSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.udsFontSize.Location = new System.Drawing.Point(0, 23);
            this.langRes1.SetLRSable(this.udsFontSize, QUADATO.Harness.Common.LrsSystem.LRSOption.NameOnly);
            this.udsFontSize.Name = "udsFontSize";
            this.udsFontSize.Size = new System.Drawing.Size(188, 21);
            this.udsFontSize.TabIndex = 1;
            this.udsFontSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udsFontSize.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // cbfFontName
            // 
            this.cbfFontName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbfFontName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbfFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbfFontName.FormattingEnabled = true;
            this.cbfFontName.IsControlInvalid = false;
            this.cbfFontName.ItemHeight = 16;
            this.cbfFontName.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.cbfFontName, QUADATO.Harness.Common.LrsSystem.LRSOption.NameOnly);
            this.cbfFontName.Name = "cbfFontName";
            this.cbfFontName.Size = new System.Drawing.Size(188, 22);
            this.cbfFontName.TabIndex = 0;
            // 
            // chkBold
            // 
            this.chkBold.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.chkBold.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkBold.FocusCuesEnabled = false;
            this.chkBold.IsControlInvalid = false;
            this.chkBold.Location = new System.Drawing.Point(0, 48);
            this.langRes1.SetLRSable(this.chkBold, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chkBold.Name = "chkBold";
            this.chkBold.Size = new System.Drawing.Size(185, 22);
            this.chkBold.TabIndex = 2;
            this.chkBold.Text = "Bold";
            this.chkBold.CheckedChanged += new System.EventHandler(this.chkBold_CheckedChanged);
            // 
            // chkItalic
            // 
            this.chkItalic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.chkItalic.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkItalic.FocusCuesEnabled = false;
            this.chkItalic.IsControlInvalid = false;
            this.chkItalic.Location = new System.Drawing.Point(0, 68);
            this.langRes1.SetLRSable(this.chkItalic, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chkItalic.Name = "chkItalic";
            this.chkItalic.Size = new System.Drawing.Size(185, 20);
            this.chkItalic.TabIndex = 3;
            this.chkItalic.Text = "Italic";
            this.chkItalic.CheckedChanged += new System.EventHandler(this.chkItalic_CheckedChanged);
            // 
            // chkUnderlined
            // 
            this.chkUnderlined.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.chkUnderlined.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkUnderlined.FocusCuesEnabled = false;
            this.chkUnderlined.IsControlInvalid = false;
            this.chkUnderlined.Location = new System.Drawing.Point(0, 86);
            this.langRes1.SetLRSable(this.chkUnderlined, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chkUnderlined.Name = "chkUnderlined";
            this.chkUnderlined.Size = new System.Drawing.Size(185, 22);
            this.chkUnderlined.TabIndex = 4;
            this.chkUnderlined.Text = "Underlined";
            this.chkUnderlined.CheckedChanged += new System.EventHandler(this.chkUnderlined_CheckedChanged);
            // 
            // comboBoxFontPicker1
            // 
            this.comboBoxFontPicker1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxFontPicker1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxFontPicker1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFontPicker1.FormattingEnabled = true;
            this.comboBoxFontPicker1.IsControlInvalid = false;
            this.comboBoxFontPicker1.ItemHeight = 15;
            this.comboBoxFontPicker1.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.comboBoxFontPicker1, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.comboBoxFontPicker1.Name = "comboBoxFontPicker1";
            this.comboBoxFontPicker1.Size = new System.Drawing.Size(188, 21);
            this.comboBoxFontPicker1.TabIndex = 0;
            // 
            // numUpDownFontSizePicker1
            // 
            this.numUpDownFontSizePicker1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numUpDownFontSizePicker1.Location = new System.Drawing.Point(0, 27);
            this.langRes1.SetLRSable(this.numUpDownFontSizePicker1, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.numUpDownFontSizePicker1.Name = "numUpDownFontSizePicker1";
            this.numUpDownFontSizePicker1.Size = new System.Drawing.Size(188, 20);
            this.numUpDownFontSizePicker1.TabIndex = 1;
            this.numUpDownFontSizePicker1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numUpDownFontSizePicker1.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "FontEditor";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            // 
            // FontEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkUnderlined);
            this.Controls.Add(this.chkItalic);
            this.Controls.Add(this.chkBold);
            this.Controls.Add(this.udsFontSize);
            this.Controls.Add(this.cbfFontName);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.Name = "FontEditor";
            this.Size = new System.Drawing.Size(188, 110);
            ((System.ComponentModel.ISupportInitialize)(this.udsFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownFontSizePicker1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Primitives.Editors.ComboBoxFontPicker cbfFontName;
        private Primitives.StdControls.CheckBoxStd chkBold;
        private Primitives.StdControls.CheckBoxStd chkItalic;
        private Primitives.StdControls.CheckBoxStd chkUnderlined;
        private Primitives.Editors.ComboBoxFontPicker comboBoxFontPicker1;
        private Primitives.Editors.NumUpDownFontSizePicker udsFontSize;
        private Primitives.Editors.NumUpDownFontSizePicker numUpDownFontSizePicker1;
        private Harness.Common.LrsSystem.LangRes langRes1;
    }
}
