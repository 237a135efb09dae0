/*
 * A WinForms user control that shows a PropertyList of custom properties in a FlexFlexGrid, bound
 * through a FlexBinderCustomProperty, and lets the user change the type of the selected rows from
 * a context menu. Each menu item is tied to an Action whose Execute handler calls SetRowProp.
 * SetRowProp rewrites the unit class, unit and value of each selected row's Property, reloads
 * those rows and raises ModifiedChanged. BeforeEdit and AfterAddRow save a snapshot of the row's
 * property name, and AfterEdit restores it when a name ends up empty or repeated. Derived classes
 * can hook in through SetupGrid, GetUsedNames, BeforeTypeChanged and AfterTypeChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUADATO.Harness.AppCore.Shared;
using QUADATO.Harness.AppCore.StudioCommon.Binders;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.MathLib.Extensions;
using DevComponents.DotNetBar;

namespace QUADATO.Harness.AppCore.Controls
{
	public class CustomPCtrl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Maps grid rows to Property objects; GetUserData(row) returns the Property behind a row,
		/// and the row's values live in that Property.
		/// </summary>
		protected FlexBinderCustomProperty _fbProp;
		private PropertyList _propList;
		/// <summary>
		/// Set in the constructor; when true, the constructor and OnCreateControl stop early, so
		/// _fbProp and the grid event handlers are never set up.
		/// </summary>
		private bool __Designer;
		/// <summary>
		/// Becomes true once PropList has been assigned and is never reset; until then
		/// OnModifiedChanged raises nothing.
		/// </summary>
		private bool __Loaded;
		protected ExposeActionImpl _eximpl;
		/// <summary>
		/// Name and Property saved before an edit or a row add, so AfterEdit can roll back a
		/// rejected name.
		/// </summary>
		private string _beforeeditvalue;
		private Property _beforeeditProperty;

		private System.ComponentModel.IContainer components;
		private ActionListProvider alpBaseLC;
		protected FlexFlexGrid flexCustom;
		private QUADATO.Harness.Common.Actions.Action acDate;
		private QUADATO.Harness.Common.Actions.Action acColor;
		private QUADATO.Harness.Common.Actions.Action acText;
		private QUADATO.Harness.Common.Actions.Action acBool;
		private QUADATO.Harness.Common.Actions.Action acArea;
		private QUADATO.Harness.Common.Actions.Action acLen;
		private QUADATO.Harness.Common.Actions.Action acVolume;
		private QUADATO.Harness.Common.Actions.Action acVoltage;
		private QUADATO.Harness.Common.Actions.Action acCurrent;
		private QUADATO.Harness.Common.Actions.Action acResistance;
		private QUADATO.Harness.Common.Actions.Action acResistivity;
		private QUADATO.Harness.Common.Actions.Action acCapacity;
		private QUADATO.Harness.Common.Actions.Action acTime;
		private QUADATO.Harness.Common.Actions.Action acAngle;
		private QUADATO.Harness.Common.Actions.Action acCurrency;
		private QUADATO.Harness.Common.Actions.Action acTemperature;
		private QUADATO.Harness.Common.Actions.Action acWeight;
		private DevComponents.DotNetBar.ContextMenuBar contextMenuBar1;
		private DevComponents.DotNetBar.ButtonItem cmnCustomProps;
		private DevComponents.DotNetBar.ButtonItem cmnCBool;
		private DevComponents.DotNetBar.ButtonItem cmnCColor;
		private DevComponents.DotNetBar.ButtonItem cmnCDate;
		private DevComponents.DotNetBar.ButtonItem cmnCText;
		private DevComponents.DotNetBar.ButtonItem cmnTwithUnits;
		private DevComponents.DotNetBar.ButtonItem buttonItem4;
		private DevComponents.DotNetBar.ButtonItem buttonItem3;
		private DevComponents.DotNetBar.ButtonItem buttonItem13;
		private DevComponents.DotNetBar.ButtonItem buttonItem7;
		private DevComponents.DotNetBar.ButtonItem buttonItem8;
		private DevComponents.DotNetBar.ButtonItem buttonItem6;
		private DevComponents.DotNetBar.ButtonItem buttonItem12;
		private DevComponents.DotNetBar.ButtonItem buttonItem5;
		private DevComponents.DotNetBar.ButtonItem buttonItem9;
		private DevComponents.DotNetBar.ButtonItem buttonItem11;
		private DevComponents.DotNetBar.ButtonItem buttonItem10;
		private DevComponents.DotNetBar.ButtonItem buttonResistivity;
		private DevComponents.DotNetBar.ButtonItem buttonCapacity;
		private QUADATO.Harness.Common.Actions.Action acDelete;
		private DevComponents.DotNetBar.ButtonItem biDelete;
		private System.Windows.Forms.ImageList imageList1;

		public event System.EventHandler ModifiedChanged;
		/// <summary>
		/// Raises ModifiedChanged and then asks the property list to notify its own listeners, but
		/// only after a list has been loaded.
		/// </summary>
		protected virtual void OnModifiedChanged()
        {
			if (__Loaded)
            {
				ModifiedChanged?.Invoke(this, new EventArgs());
				_propList?.InvokeNotifyChange();
			}
        }

		/// <summary>
		/// SetupGrid runs before _fbProp is created, so an override of SetupGrid sees _fbProp as
		/// null.
		/// </summary>
		public CustomPCtrl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			__Designer = Utils.IsInDesigner();
			if (__Designer)
				return;

			SetupGrid();

			_fbProp = new FlexBinderCustomProperty();
			_fbProp.SetShortDate = true;

			_fbProp.Grid = flexCustom;

			_propList = new PropertyList();

			cmnTwithUnits.Text = Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Controls", "with_units", "with_units"];

			// lrs for buttons
			Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance.LoadALP(alpBaseLC, "Controls");

			// the grid
			flexCustom.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Light;
			// These handlers are attached outside InitializeComponent so that designer-time
			// instances never get them; Dispose removes the same set.
			flexCustom.RowColChange += new EventHandler(flexCustom_RowColChange);
			flexCustom.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(flexCustom_AfterEdit);
			flexCustom.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(flexCustom_BeforeEdit);

			flexCustom.AfterAddRow += new C1.Win.C1FlexGrid.RowColEventHandler(flexCustom_AfterAddRow);

			flexCustom.Enter += new EventHandler(FlexCustom_Enter);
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
                    // _fbProp is non-null only on runtime instances, which are the only ones that
                    // attached the grid handlers, so it also guards their removal.
                    if (_fbProp != null)
                    {
						_fbProp.Dispose();
						_fbProp = null;
						flexCustom.RowColChange -= new EventHandler(flexCustom_RowColChange);
						flexCustom.AfterEdit -= new C1.Win.C1FlexGrid.RowColEventHandler(flexCustom_AfterEdit);
						flexCustom.BeforeEdit -= new C1.Win.C1FlexGrid.RowColEventHandler(flexCustom_BeforeEdit);
						flexCustom.AfterAddRow -= new C1.Win.C1FlexGrid.RowColEventHandler(flexCustom_AfterAddRow);
						flexCustom.Enter -= new EventHandler(FlexCustom_Enter);
						alpBaseLC.Dispose();
					}

					components.Dispose();
				}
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QUADATO.Harness.AppCore.Controls.CustomPCtrl));
			this.flexCustom = new FlexFlexGrid();
			this.alpBaseLC = new ActionListProvider(this.components);
			this.alpBaseLC.Parent = this;
			this.acDate = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acColor = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acText = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acBool = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acArea = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acLen = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acVolume = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acVoltage = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acCurrent = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acResistance = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acResistivity = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acCapacity = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acTime = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acAngle = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acCurrency = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acTemperature = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acWeight = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.acDelete = new QUADATO.Harness.Common.Actions.Action(this.components);
			this.cmnCustomProps = new DevComponents.DotNetBar.ButtonItem();
			this.cmnCBool = new DevComponents.DotNetBar.ButtonItem();
			this.cmnCColor = new DevComponents.DotNetBar.ButtonItem();
			this.cmnCDate = new DevComponents.DotNetBar.ButtonItem();
			this.cmnCText = new DevComponents.DotNetBar.ButtonItem();
			this.cmnTwithUnits = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem4 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem3 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem13 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem7 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem8 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonResistivity = new DevComponents.DotNetBar.ButtonItem();
			this.buttonCapacity = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem6 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem12 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem5 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem9 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem11 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem10 = new DevComponents.DotNetBar.ButtonItem();
			this.biDelete = new DevComponents.DotNetBar.ButtonItem();
			this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.flexCustom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alpBaseLC)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).BeginInit();
			this.SuspendLayout();
			// 
			// flexCustom
			// 
			this.flexCustom.AllowAddNew = true;
			this.flexCustom.AllowDelete = true;
			this.flexCustom.AllowDeselect = true;
			this.flexCustom.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this.flexCustom.BackColor = System.Drawing.Color.Gainsboro;
			this.flexCustom.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
			this.flexCustom.ColumnInfo = "3,1,0,0,0,85,Columns:0{Width:18;}\t";
			this.contextMenuBar1.SetContextMenuEx(this.flexCustom, this.cmnCustomProps);
			this.flexCustom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flexCustom.EditOptions = C1.Win.C1FlexGrid.EditFlags.AutoSearch | C1.Win.C1FlexGrid.EditFlags.MultiCheck;
			this.flexCustom.ExtendLastCol = true;
			this.flexCustom.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
			this.flexCustom.Location = new System.Drawing.Point(0, 0);
			this.flexCustom.Name = "flexCustom";
			this.flexCustom.Rows.Count = 3;
			this.flexCustom.Rows.DefaultSize = 17;
			this.flexCustom.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
			this.flexCustom.Size = new System.Drawing.Size(376, 310);
			this.flexCustom.StyleInfo = resources.GetString("flexCustom.StyleInfo");
			this.flexCustom.TabIndex = 0;
			this.flexCustom.Tag = "!nolrs";
			this.flexCustom.BeforeChange += new FlexFlexGrid.BeforeChangeHandler(this.flexCustom_BeforeChange);
			this.flexCustom.AfterChanged += new FlexFlexGrid.AfterChangeHandler(this.flexCustom_AfterChanged);
			this.flexCustom.AfterDeleteRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexCustom_AfterDeleteRow);
			// 
			// alpBaseLC
			// 
			this.alpBaseLC.Actions.Add(this.acDate);
			this.alpBaseLC.Actions.Add(this.acColor);
			this.alpBaseLC.Actions.Add(this.acText);
			this.alpBaseLC.Actions.Add(this.acBool);
			this.alpBaseLC.Actions.Add(this.acArea);
			this.alpBaseLC.Actions.Add(this.acLen);
			this.alpBaseLC.Actions.Add(this.acVolume);
			this.alpBaseLC.Actions.Add(this.acVoltage);
			this.alpBaseLC.Actions.Add(this.acCurrent);
			this.alpBaseLC.Actions.Add(this.acResistance);
			this.alpBaseLC.Actions.Add(this.acResistivity);
			this.alpBaseLC.Actions.Add(this.acCapacity);
			this.alpBaseLC.Actions.Add(this.acTime);
			this.alpBaseLC.Actions.Add(this.acAngle);
			this.alpBaseLC.Actions.Add(this.acCurrency);
			this.alpBaseLC.Actions.Add(this.acTemperature);
			this.alpBaseLC.Actions.Add(this.acWeight);
			this.alpBaseLC.Actions.Add(this.acDelete);
			this.alpBaseLC.InstanceName = "alp_customProps";
			// 
			// acDate
			// 
			this.acDate.CParent = this.components;
			this.acDate.Name = "acDate";
			this.acDate.Text = "Date";
			this.acDate.Execute += new System.EventHandler(this.acDate_Execute);
			// 
			// acColor
			// 
			this.acColor.CParent = this.components;
			this.acColor.Name = "acColor";
			this.acColor.Text = "Color";
			this.acColor.Execute += new System.EventHandler(this.acColor_Execute);
			// 
			// acText
			// 
			this.acText.CParent = this.components;
			this.acText.Name = "acText";
			this.acText.Text = "Text";
			this.acText.Execute += new System.EventHandler(this.acText_Execute);
			// 
			// acBool
			// 
			this.acBool.CParent = this.components;
			this.acBool.Name = "acBool";
			this.acBool.Text = "Yes/No";
			this.acBool.Execute += new System.EventHandler(this.acBool_Execute);
			// 
			// acArea
			// 
			this.acArea.CParent = this.components;
			this.acArea.Name = "acArea";
			this.acArea.Text = "Area";
			this.acArea.Execute += new System.EventHandler(this.acArea_Execute);
			// 
			// acLen
			// 
			this.acLen.CParent = this.components;
			this.acLen.Name = "acLen";
			this.acLen.Text = "Length";
			this.acLen.Execute += new System.EventHandler(this.acLen_Execute);
			// 
			// acVolume
			// 
			this.acVolume.CParent = this.components;
			this.acVolume.Name = "acVolume";
			this.acVolume.Text = "Volume";
			this.acVolume.Execute += new System.EventHandler(this.acVolume_Execute);
			// 
			// acVoltage
			// 
			this.acVoltage.CParent = this.components;
			this.acVoltage.Name = "acVoltage";
			this.acVoltage.Text = "Voltage";
			this.acVoltage.Execute += new System.EventHandler(this.acVoltage_Execute);
			// 
			// acCurrent
			// 
			this.acCurrent.CParent = this.components;
			this.acCurrent.Name = "acCurrent";
			this.acCurrent.Text = "Current";
			this.acCurrent.Execute += new System.EventHandler(this.acCurrent_Execute);
			// 
			// acResistance
			// 
			this.acResistance.CParent = this.components;
			this.acResistance.Name = "acResistance";
			this.acResistance.Text = "Resistence";
			this.acResistance.Execute += new System.EventHandler(this.acResistence_Execute);
			// 
			// acResistivity
			// 
			this.acResistivity.CParent = this.components;
			this.acResistivity.Name = "acResistivity";
			this.acResistivity.Text = "Resistivity";
			this.acResistivity.Execute += new System.EventHandler(this.acResistivity_Execute);
			// 
			// acCapacity
			// 
			this.acCapacity.CParent = this.components;
			this.acCapacity.Name = "acCapacity";
			this.acCapacity.Text = "Capacity";
			this.acCapacity.Execute += new System.EventHandler(this.acCapacity_Execute);
			// 
			// acTime
			// 
			this.acTime.CParent = this.components;
			this.acTime.Name = "acTime";
			this.acTime.Text = "Time";
			this.acTime.Execute += new System.EventHandler(this.acTime_Execute);
			// 
			// acAngle
			// 
			this.acAngle.CParent = this.components;
			this.acAngle.Name = "acAngle";
			this.acAngle.Text = "Angle";
			this.acAngle.Execute += new System.EventHandler(this.acAngle_Execute);
			// 
			// acCurrency
			// 
			this.acCurrency.CParent = this.components;
			this.acCurrency.Name = "acCurrency";
			this.acCurrency.Text = "Currency";
			this.acCurrency.Execute += new System.EventHandler(this.acCurrency_Execute);
			// 
			// acTemperature
			// 
			this.acTemperature.CParent = this.components;
			this.acTemperature.Name = "acTemperature";
			this.acTemperature.Text = "Temperature";
			this.acTemperature.Execute += new System.EventHandler(this.acTemperature_Execute);
			// 
			// acWeight
			// 
			this.acWeight.CParent = this.components;
			this.acWeight.Name = "acWeight";
			this.acWeight.Text = "Weight";
			this.acWeight.Execute += new System.EventHandler(this.acWeight_Execute);
			// 
			// acDelete
			// 
			this.acDelete.CParent = this.components;
			this.acDelete.Name = "acDelete";
			this.acDelete.Text = "Delete";
			this.acDelete.ToolTipText = "Delete selected rows";
			this.acDelete.Execute += new System.EventHandler(this.acDelete_Execute);
			// 
			// cmnCustomProps
			// 
			this.alpBaseLC.SetAction(this.cmnCustomProps, null);
			this.cmnCustomProps.AutoExpandOnClick = true;
			this.cmnCustomProps.Name = "cmnCustomProps";
			this.cmnCustomProps.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cmnCBool,
            this.cmnCColor,
            this.cmnCDate,
            this.cmnCText,
            this.cmnTwithUnits,
            this.biDelete});
			this.cmnCustomProps.Tag = "!bezLrs";
			this.cmnCustomProps.Text = "CustomProps";
			// 
			// cmnCBool
			// 
			this.alpBaseLC.SetAction(this.cmnCBool, this.acBool);
			this.cmnCBool.Name = "cmnCBool";
			this.cmnCBool.Tag = "unitBool";
			this.cmnCBool.Text = "Yes/No";
			// 
			// cmnCColor
			// 
			this.alpBaseLC.SetAction(this.cmnCColor, this.acColor);
			this.cmnCColor.Name = "cmnCColor";
			this.cmnCColor.Tag = "unitColor";
			this.cmnCColor.Text = "Color";
			// 
			// cmnCDate
			// 
			this.alpBaseLC.SetAction(this.cmnCDate, this.acDate);
			this.cmnCDate.Name = "cmnCDate";
			this.cmnCDate.Tag = "unitDate";
			this.cmnCDate.Text = "Date";
			// 
			// cmnCText
			// 
			this.alpBaseLC.SetAction(this.cmnCText, this.acText);
			this.cmnCText.Name = "cmnCText";
			this.cmnCText.Tag = "unitText";
			this.cmnCText.Text = "Text";
			// 
			// cmnTwithUnits
			// 
			this.alpBaseLC.SetAction(this.cmnTwithUnits, null);
			this.cmnTwithUnits.Name = "cmnTwithUnits";
			this.cmnTwithUnits.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem4,
            this.buttonItem3,
            this.buttonItem13,
            this.buttonItem7,
            this.buttonItem8,
            this.buttonResistivity,
            this.buttonCapacity,
            this.buttonItem6,
            this.buttonItem12,
            this.buttonItem5,
            this.buttonItem9,
            this.buttonItem11,
            this.buttonItem10});
			this.cmnTwithUnits.Tag = "!nolrs";
			this.cmnTwithUnits.Text = "With Unit";
			// 
			// buttonItem4
			// 
			this.alpBaseLC.SetAction(this.buttonItem4, this.acLen);
			this.buttonItem4.Name = "buttonItem4";
			this.buttonItem4.Tag = "unitLen";
			this.buttonItem4.Text = "Length";
			// 
			// buttonItem3
			// 
			this.alpBaseLC.SetAction(this.buttonItem3, this.acArea);
			this.buttonItem3.Name = "buttonItem3";
			this.buttonItem3.Tag = "unitArea";
			this.buttonItem3.Text = "Area";
			// 
			// buttonItem13
			// 
			this.alpBaseLC.SetAction(this.buttonItem13, this.acVolume);
			this.buttonItem13.Name = "buttonItem13";
			this.buttonItem13.Tag = "unitVolume";
			this.buttonItem13.Text = "Volume";
			// 
			// buttonItem7
			// 
			this.alpBaseLC.SetAction(this.buttonItem7, this.acCurrent);
			this.buttonItem7.BeginGroup = true;
			this.buttonItem7.Name = "buttonItem7";
			this.buttonItem7.Tag = "unitCurrent";
			this.buttonItem7.Text = "Current";
			// 
			// buttonItem8
			// 
			this.alpBaseLC.SetAction(this.buttonItem8, this.acResistance);
			this.buttonItem8.Name = "buttonItem8";
			this.buttonItem8.Tag = "unitResistance";
			this.buttonItem8.Text = "Resistence";
			// 
			// buttonResistivity
			// 
			this.alpBaseLC.SetAction(this.buttonResistivity, this.acResistivity);
			this.buttonResistivity.Name = "buttonResistivity";
			this.buttonResistivity.Tag = "unitResistivity";
			this.buttonResistivity.Text = "Resistivity";
			// 
			// buttonCapacity
			// 
			this.alpBaseLC.SetAction(this.buttonCapacity, this.acCapacity);
			this.buttonCapacity.Name = "buttonCapacity";
			this.buttonCapacity.Tag = "unitCapacity";
			this.buttonCapacity.Text = "Capacity";
			// 
			// buttonItem6
			// 
			this.alpBaseLC.SetAction(this.buttonItem6, this.acVoltage);
			this.buttonItem6.Name = "buttonItem6";
			this.buttonItem6.Tag = "unitVoltage";
			this.buttonItem6.Text = "Voltage";
			// 
			// buttonItem12
			// 
			this.alpBaseLC.SetAction(this.buttonItem12, this.acAngle);
			this.buttonItem12.BeginGroup = true;
			this.buttonItem12.Name = "buttonItem12";
			this.buttonItem12.Tag = "unitAngle";
			this.buttonItem12.Text = "Angle";
			// 
			// buttonItem5
			// 
			this.alpBaseLC.SetAction(this.buttonItem5, this.acCurrency);
			this.buttonItem5.Name = "buttonItem5";
			this.buttonItem5.Tag = "unitCurrency";
			this.buttonItem5.Text = "Currency";
			// 
			// buttonItem9
			// 
			this.alpBaseLC.SetAction(this.buttonItem9, this.acTemperature);
			this.buttonItem9.Name = "buttonItem9";
			this.buttonItem9.Tag = "unitTemperature";
			this.buttonItem9.Text = "Temperature";
			// 
			// buttonItem11
			// 
			this.alpBaseLC.SetAction(this.buttonItem11, this.acTime);
			this.buttonItem11.Name = "buttonItem11";
			this.buttonItem11.Tag = "unitTime";
			this.buttonItem11.Text = "Time";
			// 
			// buttonItem10
			// 
			this.alpBaseLC.SetAction(this.buttonItem10, this.acWeight);
			this.buttonItem10.Name = "buttonItem10";
			this.buttonItem10.Tag = "unitWeight";
			this.buttonItem10.Text = "Weight";
			// 
			// biDelete
			// 
			this.alpBaseLC.SetAction(this.biDelete, this.acDelete);
			this.biDelete.BeginGroup = true;
			this.biDelete.ImageIndex = 0;
			this.biDelete.Name = "biDelete";
			this.biDelete.Text = "Delete";
			this.biDelete.Tooltip = "Delete selected rows";
			// 
			// contextMenuBar1
			// 
			this.contextMenuBar1.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.contextMenuBar1.Images = this.imageList1;
			this.contextMenuBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cmnCustomProps});
			this.contextMenuBar1.Location = new System.Drawing.Point(176, 164);
			this.contextMenuBar1.Name = "contextMenuBar1";
			this.contextMenuBar1.Size = new System.Drawing.Size(147, 25);
			this.contextMenuBar1.Stretch = true;
			this.contextMenuBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.contextMenuBar1.TabIndex = 1;
			this.contextMenuBar1.TabStop = false;
			this.contextMenuBar1.Tag = "!nolrs";
			this.contextMenuBar1.Text = "contextMenuBar1";
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "16_Delete.ico");
			// 
			// CustomPCtrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.contextMenuBar1);
			this.Controls.Add(this.flexCustom);
			this.Name = "CustomPCtrl";
			this.Size = new System.Drawing.Size(376, 310);
			((System.ComponentModel.ISupportInitialize)(this.flexCustom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alpBaseLC)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Hook for derived classes to shape the grid; the base does nothing.
		/// </summary>
		protected virtual void SetupGrid()
        {
        }

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ExposeActionImpl ExposedActions
		{
			// Null until OnCreateControl runs; the setter ignores any assigned value.
			get { return _eximpl; }
			set { }
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			if (__Designer)
				return;

			// The action set is keyed by this control's Name joined with its form's Name.
			_eximpl = new ExposeActionImpl(new ActionListProvider(), Name + FindForm().Name);
			_eximpl.FillActions(CreateExposedActionList());
			resizeGrid();
			flexCustom.Load2007Style();
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PropertyList PropList
		{
			get { return _propList; }
			set
			{
				// Reassigning the same list does nothing, so the binder is not rebound.
				if (value == _propList)
					return;

				_propList = value;
				_fbProp.DataSource = _propList;
				// Set after the binder takes the list; from then on edits, deletes and type
				// changes raise ModifiedChanged.
				__Loaded = true;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool AllowEdit
		{
			// The getter reports only AllowAddNew, while the setter switches adding, deleting and
			// editing together.
			get { return flexCustom.AllowAddNew; }
			set
			{
				flexCustom.AllowAddNew = value;
				flexCustom.AllowDelete = value;
				flexCustom.AllowEditing = value;
			}
		}

		private void flexCustom_RowColChange(object sender, System.EventArgs e)
		{
			// Actions are enabled only on a non-fixed row that is not row Count - Fixed; with
			// Fixed = 1 and Count = 5, rows 1 to 3 enable them and row 4 disables them.
			bool enable = flexCustom.Row >= flexCustom.Rows.Fixed && flexCustom.Row != flexCustom.Rows.Count - flexCustom.Rows.Fixed;

			foreach (QUADATO.Harness.Common.Actions.Action action in alpBaseLC.Actions)
			{
				// Compares first so that unchanged actions are not set again.
				if (action.Enabled != enable)
					action.Enabled = enable;
			}
		}

		private void flexCustom_AfterAddRow(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
			// A newly added row gets the same name snapshot as an edit, so a bad name typed into
			// it can be reverted.
			_beforeeditProperty = _fbProp.GetUserData(e.Row);
			if (_beforeeditProperty != null)
			{
				_beforeeditvalue = _beforeeditProperty.PropDef.Name;
			}
		}
		private void flexCustom_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
			// Edits started while the grid is painting are cancelled, detected by searching the
			// current stack trace text for "OnPaint".
			if (Environment.StackTrace.Contains("OnPaint"))
			{
				e.Cancel = true;
				return;
			}
			_beforeeditProperty = _fbProp.GetUserData(e.Row);
			if (_beforeeditProperty != null)
            {
				_beforeeditvalue = _beforeeditProperty.PropDef.Name;
			}
		}

		private void flexCustom_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
			// Starts from the names GetUsedNames reports and walks every property of PropList in
			// order, adding each name as it passes. With names A, B, A the third fails as a
			// duplicate.
			List<string> existingPropNames = GetUsedNames();
			foreach (Property customProperty in (PropList as List<Property>))
            {
				string propName = customProperty?.PropDef?.Name;
				if (String.IsNullOrEmpty(propName))
				{
					// The rollback always targets the edited cell and the snapshot property, even
					// when the offending name belongs to another row.
					flexCustom[e.Row, e.Col] = _beforeeditvalue;
					_beforeeditProperty.PropDef.Name = _beforeeditvalue;
					FlexMessageBox.Error("Controls", "custom_prop_empty");
					return;
				}
				if (existingPropNames.Contains(propName))
				{
					flexCustom[e.Row, e.Col] = _beforeeditvalue;
					_beforeeditProperty.PropDef.Name = _beforeeditvalue;
					FlexMessageBox.Error("Controls", "custom_prop_duplicate");
					return;
				}
				existingPropNames.Add(propName);
			}
			// Reached only when every name is non-empty and unique.
			OnModifiedChanged();
        }

		/// <summary>
		/// Names returned here count as already taken, so a property using one is rejected as a
		/// duplicate; the base returns none.
		/// </summary>
		protected virtual List<string> GetUsedNames()
        {
			return new List<string>();
        }

		/// <summary>
		/// Re-raised from the grid's own events, with this control as sender.
		/// </summary>
		public event FlexFlexGrid.BeforeChangeHandler BeforeChange;
		public event FlexFlexGrid.AfterChangeHandler AfterChange;

		private void flexCustom_BeforeChange(object sender, System.ComponentModel.CancelEventArgs e)
		{
			OnBeforeChange(e);
		}

		private void flexCustom_AfterChanged(object sender, System.EventArgs e)
		{
			OnAfterChange(e);
		}

		private void OnBeforeChange(System.ComponentModel.CancelEventArgs e)
		{
			if (null != BeforeChange)
				BeforeChange(this, e);
		}

		private void OnAfterChange(System.EventArgs e)
		{
			if (null != AfterChange)
				AfterChange(this, e);
		}

		/// <summary>
		/// Each time the grid gets focus, the binder rebuilds its custom property name strings.
		/// </summary>
		private void FlexCustom_Enter(object sender, EventArgs e)
		{
			ReloadCustomPropNames();
		}

		protected List<ActionControlBase> CreateExposedActionList()
		{
			List<ActionControlBase> ret = new List<ActionControlBase>();

			return ret;
		}

		/// <summary>
		/// Builds the menu tag name from the action name: "acLen" gives "unitacLen", which becomes
		/// "unitLen", the same as that menu item's Tag.
		/// </summary>
		private void Add(QUADATO.Harness.Common.Actions.Action a, List<ActionControlBase> l)
		{
			string name = "unit" + a.Name;
			name = name.Replace("unitac", "unit");
			l.Add(new ActionControlButton(a, "CustomCMN", name));
		}

		private void SetRowProp(UNIT_CLASS u, double numval, string strval)
		{
			SetRowProp(u, numval, strval, C1.Win.C1FlexGrid.ImageAlignEnum.LeftCenter);
		}

		/// <summary>
		/// A numval of -1 (compared with a tolerance) keeps the current string value and parses it
		/// again under the new unit class; any other numval seeds the value from numval and strval.
		/// Interval support is cleared in both cases.
		/// </summary>
		private void SetRowProp(UNIT_CLASS u, double numval, string strval, C1.Win.C1FlexGrid.ImageAlignEnum imagea)
		{
			// BeforeTypeChanged and AfterTypeChanged wrap the whole pass over the selection, not
			// each row.
			BeforeTypeChanged();
			flexCustom.ForAllSelected(row =>
			{
                // be careful, value is stored inside the property, not in the row!!!
                Property p = _fbProp.GetUserData(row.Index);
                if (p == null)
					return;

				p.PropDef.Unit_Class = u;
				// Each row gets the default unit that the settings hold for the new class.
				p.ValueHolder.UNIT = Core.Settings.Settings.GetUnits().GetDefaultUnit(u);
				if (numval.EqualsWithEps(-1.00))
				{
					p.ValueHolder.IntervalSupp = INTERVAL_SUPPORT.NO_INTERVAL;
					p.Parse(p.ValueHolder.StrVal);
					p.SetUpStrVal();
				}
				else	
					p.ValueHolder.SetUp(numval, strval);
				p.ValueHolder.IntervalSupp = INTERVAL_SUPPORT.NO_INTERVAL;
				row.ImageAlign = imagea;
				// Redraws the row from the updated Property, because the row itself holds no
				// value.
				_fbProp.ReloadSingle(row);
			});
			flexCustom.Invalidate();
			AfterTypeChanged();
			// Runs after all rows are updated so that the current cell's editor matches the new
			// type.
			setupGridEditor();
			OnModifiedChanged();
		}

		protected virtual void BeforeTypeChanged()
        {
		}
		protected virtual void AfterTypeChanged()
        {
		}

		private void acDate_Execute(object sender, EventArgs e)
		{
			// The date is stored as the UTC FILETIME of today's local midnight, with the short
			// date string as its text.
			SetRowProp(UNIT_CLASS.DATETIME, DateTime.Now.Date.ToFileTimeUtc(), DateTime.Now.ToShortDateString());
		}

		private void acColor_Execute(object sender, EventArgs e)
		{
			// A color starts as the ARGB integer of blue with empty text.
			SetRowProp(UNIT_CLASS.COLOR, Color.Blue.ToArgb(), "");
		}

		private void acText_Execute(object sender, EventArgs e)
		{
			// -1 keeps whatever text the row already had.
			SetRowProp(UNIT_CLASS.STRING, -1.00, "");
		}

		private void acBool_Execute(object sender, EventArgs e)
		{
			// A yes/no row starts as 0 with the text "false".
			SetRowProp(UNIT_CLASS.BOOL, 0.00, "false", C1.Win.C1FlexGrid.ImageAlignEnum.LeftCenter);
		}

		/// <summary>
		/// This and the other unit handlers below pass -1, so the existing text is parsed again
		/// under the new unit class.
		/// </summary>
		private void acArea_Execute(object sender, EventArgs e)
		{
			SetRowProp(UNIT_CLASS.AREA, -1.00, "");
		}

		private void acWeight_Execute(object sender, EventArgs e)
		{
			SetRowProp(UNIT_CLASS.MASS, -1.00, "");
		}

		private void acLen_Execute(object sender, EventArgs e)
		{
			SetRowProp(UNIT_CLASS.LENGTH, -1.00, "");
		}

		private void acVolume_Execute(object sender, EventArgs e)
		{
			SetRowProp(UNIT_CLASS.VOLUME, -1.00, "");
		}

		private void acVoltage_Execute(object sender, EventArgs e)
		{
			SetRowProp(UNIT_CLASS.VOLTAGE, -1.00, "");
		}

		private void acCurrent_Execute(object sender, EventArgs e)
		{
			SetRowProp(UNIT_CLASS.CURRENT, -1.00, "");
		}

		private void acResistence_Execute(object sender, EventArgs e)
		{
			SetRowProp(UNIT_CLASS.RESISTANCE, -1.00, "");
		}

		private void acResistivity_Execute(object sender, EventArgs e)
		{
			SetRowProp(UNIT_CLASS.RESISTIVITY, -1.00, "");
		}

		private void acCapacity_Execute(object sender, EventArgs e)
		{
			SetRowProp(UNIT_CLASS.CAPACITY, -1.00, "");
		}

		private void acTime_Execute(object sender, EventArgs e)
		{
			SetRowProp(UNIT_CLASS.TIME, -1.00, "");
		}

		private void acAngle_Execute(object sender, EventArgs e)
		{
			SetRowProp(UNIT_CLASS.ANGLE, -1.00, "");
		}

		private void acCurrency_Execute(object sender, EventArgs e)
		{
			SetRowProp(UNIT_CLASS.MONEY, -1.00, "");
		}

		private void acTemperature_Execute(object sender, EventArgs e)
		{
			SetRowProp(UNIT_CLASS.TEMPERATURE, -1.00, "");
		}

		public void DisableContextMenu()
		{
			// Detaches the context menu from the grid, which leaves no way to reach the
			// type-change actions from it.
			contextMenuBar1.SetContextMenuEx(flexCustom, null);
		}

		public void ReloadCustomPropNames()
        {
            _fbProp.SetUpCustomPropsString();
        }

        /// <summary>
        /// Deletes by focusing the grid and sending the Delete key, so it works only while the grid
        /// allows deletion; AfterDeleteRow then raises ModifiedChanged.
        /// </summary>
        private void acDelete_Execute(object sender, EventArgs e)
		{
			flexCustom.Focus();
			SendKeys.Send("{DEL}");
		}

		protected override void OnResize(System.EventArgs e)
		{
			base.OnResize(e);
			resizeGrid();
		}

		/// <summary>
		/// With a fixed column, the first data column gets half of the width left after column 0;
		/// at 376 wide with column 0 at 18 it gets (376 - 18) / 2 = 179, and ExtendLastCol
		/// stretches the last column over the rest. With no fixed column, column 0 gets half the
		/// width.
		/// </summary>
		protected void resizeGrid()
		{
			if (flexCustom.Cols.Fixed > 0)
				flexCustom.Cols[flexCustom.Cols.Fixed].Width = (flexCustom.Width - flexCustom.Cols[0].Width) / 2;
			else
				flexCustom.Cols[0].Width = flexCustom.Width / 2;
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			// Resizes again when the control becomes visible, because its width may have changed
			// while it was hidden.
			if (this.Visible)
				resizeGrid();
		}

		// setup the grid editor
		private void setupGridEditor()
		{
			// Needs a column keyed "Value". Moving Col off that column and back makes the grid
			// enter the cell again under its new type.
			if (flexCustom.Col == flexCustom.Cols["Value"].Index)
			{
				flexCustom.Col--;
				flexCustom.Col++;
			}
		}

		/// <summary>
		/// Deleting a row counts as a change even though no names are checked.
		/// </summary>
		private void flexCustom_AfterDeleteRow(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			OnModifiedChanged();
		}
	}
}
