using DevComponents.DotNetBar ; 
using QUADATO . Harness . Common . LrsSystem ; 
namespace QUADATO . Harness . AppCore . Settings { 

	public partial class RpCableP8Def { 

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.chFlat = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
			((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
			this.SuspendLayout();
			// 
			// chFlatCable
			// 
			this.chFlat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.chFlat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chFlat.Location = new System.Drawing.Point(3, 3);
			this.langRes1.SetLRSable(this.chFlat, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
			this.chFlat.Name = "chFlatCable";
			this.chFlat.Size = new System.Drawing.Size(170, 25);
			this.chFlat.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chFlat.TabIndex = 11;
			this.chFlat.Text = "Flat cable";
			this.chFlat.CheckedChanged += new System.EventHandler(this.chFlat_CheckedChanged);
			// 
			// langRes1
			// 
			this.langRes1.ControlClass = "RPConnectorDef";
			this.langRes1.Namespace = "Controls";
			this.langRes1.Parent = this;
			// 
			// RpCableP8Def
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.chFlat);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
			this.Name = "RpCableP8Def";
			this.Size = new System.Drawing.Size(178, 33);
			this.Leave += new System.EventHandler(this.RPCableP8Def_Leave);
			((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private System.ComponentModel.IContainer components;
		private DevComponents.DotNetBar.Controls.CheckBoxX chFlat;
		private QUADATO.Harness.Common.LrsSystem.LangRes langRes1;
	}
}
