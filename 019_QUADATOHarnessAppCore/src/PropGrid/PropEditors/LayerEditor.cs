/*
 * Lets the property grid show and change the layer of one or more LayerDataStorage values through
 * a drop-down of the layers held by their layer manager. SetValue takes the manager from the first
 * value, fills the combo, and preselects the shared layer when all values agree. It then calls
 * ClearLayerManager on every value. PrepareValueForSetToObj writes the chosen layer's ID back into
 * a value. Combo selection changes raise ValueChanged unless _killEvents is set, which SetValue
 * does while it rebuilds the list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.Core.Common;
using DevComponents.DotNetBar.Controls;
namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
	public class LayerEditor : UserControl, IPropertyBarControl
	{
        public LayerEditor()
        {
            this.InitializeComponent();
        }

		/// <summary>
		/// Kept after SetValue so that the default-layer link and the selection handler can still
		/// reach the manager after ClearLayerManager has been called on the values.
		/// </summary>
		protected LayerManager _layerMan;

		protected bool _killEvents;
		private System.Windows.Forms.LinkLabel lnkDefaultLayer;
		private System.Windows.Forms.Panel pnlLink;
		protected Primitives.StdControls.ComboBoxStd cmbLayer;
		private LangRes langRes1;
		private IContainer components;
		
		#region #Interface methods
        public event EventHandler ValueChanged;
		
        public virtual void SetValue(object[] vals, object[] senders)
        {
	        string layerId;          
            bool isSame = true;
            int newLayerIndex=-1;
									
			cmbLayer.Items.Clear();
            _killEvents = true;

	        foreach (var v in vals)
	        {
	            if (!(v is LayerDataStorage))
	            {
                    // A selection that contains any other type disables the editor.
                    this.Enabled = false;
					return;	
	            }
	        }

            if (vals.Length>0)
            {
                this.Enabled = true;
                layerId = ((LayerDataStorage) vals[0]).LayerId;
                _layerMan = ((LayerDataStorage)vals[0]).GetLayerManager();

                if (vals.Length > 1)
                {
                    for (int i = 1; i < vals.Length; i++)
                    {
                        if (((LayerDataStorage) vals[i]).LayerId != layerId)
                        {
                            isSame = false;
                            break;
                        }
                    }
                }

			    // The combo was cleared above, so this reloads whenever the manager has layers.
			    // Example: with layers A, B and C and all values on B, index 1 is selected; mixed
			    // IDs leave no selection.
			    if (NeedReload(_layerMan.Layers))
			    {
			        cmbLayer.SelectedIndex = newLayerIndex;
				    cmbLayer.Items.Clear();
				    for (int i = 0; i < _layerMan.LayersCount; i++)
				    {
						cmbLayer.Items.Add(_layerMan.Layers[i]);
						if (isSame&&_layerMan.Layers[i].ID == layerId)
						{
							newLayerIndex = i;	
						}
				    }
					if( newLayerIndex>=0)
					{
						cmbLayer.SelectedIndex = newLayerIndex;
					}
			    }


			    // Each value's manager is cleared after use, and the editor works from _layerMan
			    // from here on.
			    foreach (var v in vals)
			    {
			        ((LayerDataStorage) v).ClearLayerManager();
			    }
            }
            _killEvents = false;
        }

	    public bool ReadOnly
	    {
		    get { return !this.Enabled; }
		    // Setting true disables the control; setting false never re-enables it.
		    set { this.Enabled = this.Enabled && !value; }
	    }

        public virtual object PrepareValueForSetToObj(object valueinObj)
        {
            if (valueinObj == null)
                return null;

            if (!(valueinObj is LayerDataStorage))
                    return null;

            LayerDataStorage layerInstance = (LayerDataStorage)valueinObj;
            layerInstance.ClearLayerManager();
            
            // Empty combo text means nothing is selected, and the value keeps its existing
            // LayerId.
            if (cmbLayer.Text != null && cmbLayer.Text != "")
            {
                layerInstance.LayerId = ((Layer)(cmbLayer.SelectedItem)).ID;
            }
            
            return layerInstance;
        }

		#endregion	
		
		void lnkDefaultLayer_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			cmbLayer.SelectedItem = _layerMan.DefaultLayer;			
		}
		void cmbLayer_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			OnLayerChanged();
			// The link is active only when a layer other than the default is selected.
			lnkDefaultLayer.Enabled = (cmbLayer.SelectedItem != _layerMan.DefaultLayer);
		}

        void OnLayerChanged()
        {
			if (!_killEvents)
			{
	            if (ValueChanged != null)
				{
					ValueChanged(this, new EventArgs());
				}
			}
        }
		//----------
		/// <summary>
		/// Проверяет необходимость синхронизации ComboBox из активного LayerMan'а.
		/// </summary>
		bool NeedReload( LayerList layerList )
		{
			// Reports that a reload is needed when the counts differ or when any position holds a
			// different entry than the combo.
			if( layerList.Count != cmbLayer.Items.Count )
			{
				return true;
			}
			
			for( int i = 0; i < layerList.Count; i++ )
			{
				if ( layerList[i] != cmbLayer.Items[i] )
				{
					return true;
				}
			}
			
			return false;
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.cmbLayer = new QUADATO.Harness.Primitives.StdControls.ComboBoxStd();
            this.lnkDefaultLayer = new System.Windows.Forms.LinkLabel();
            this.pnlLink = new System.Windows.Forms.Panel();
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            this.pnlLink.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbLayer
            // 
            this.cmbLayer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbLayer.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLayer.FormattingEnabled = true;
            this.cmbLayer.ItemHeight = 15;
            this.cmbLayer.Location = new System.Drawing.Point(0, 4);
            this.langRes1.SetLRSable(this.cmbLayer, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.cmbLayer.Name = "cmbLayer";
            this.cmbLayer.Size = new System.Drawing.Size(170, 21);
            this.cmbLayer.TabIndex = 0;
            this.cmbLayer.SelectedIndexChanged += new System.EventHandler(this.cmbLayer_SelectedIndexChanged);
            // 
            // lnkDefaultLayer
            // 
            this.lnkDefaultLayer.AutoSize = true;
            this.lnkDefaultLayer.Dock = System.Windows.Forms.DockStyle.Right;
            this.lnkDefaultLayer.Location = new System.Drawing.Point(91, 0);
            this.langRes1.SetLRSable(this.lnkDefaultLayer, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.lnkDefaultLayer.Name = "lnkDefaultLayer";
            this.lnkDefaultLayer.Size = new System.Drawing.Size(70, 13);
            this.lnkDefaultLayer.TabIndex = 0;
            this.lnkDefaultLayer.TabStop = true;
            this.lnkDefaultLayer.Text = "Default Layer";
            this.lnkDefaultLayer.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkDefaultLayer.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDefaultLayer_LinkClicked);
            // 
            // pnlLink
            // 
            this.pnlLink.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlLink.Controls.Add(this.lnkDefaultLayer);
            this.pnlLink.Location = new System.Drawing.Point(4, 28);
            this.langRes1.SetLRSable(this.pnlLink, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.pnlLink.Name = "pnlLink";
            this.pnlLink.Size = new System.Drawing.Size(161, 20);
            this.pnlLink.TabIndex = 1;
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "LayerEditor";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            // 
            // LayerEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlLink);
            this.Controls.Add(this.cmbLayer);
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.Name = "LayerEditor";
            this.Size = new System.Drawing.Size(170, 49);
            this.pnlLink.ResumeLayout(false);
            this.pnlLink.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);

        }
    }

}
