/*
 * Hosts a wire-count slider and two fold pickers for placing a flat cable. It turns user changes
 * into OnFold, OnFoldType and OnSplitCountChanged events. Setting Range rebuilds the slider with
 * its change handler muted, so only moves made by the user raise split events. Picking a fold type
 * resets the slider to its maximum. Moving the slider below its maximum passes a non-positive fold
 * count on and makes the up/down picker read-only.
 */
using static QUADATO.Harness.Actuator.Commands.Designer.CmdD3DPlaceFlatCable;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using QUADATO.Harness.AppCore.PropGrid.PropEditors;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Primitives.StdControls;

namespace QUADATO.Harness.AppCore.ActuatorControls
{
public class ctrlPlaceFlatPath : UserControl, IFlatCableControl, IFlexDynamicControl
	{
	public ctrlPlaceFlatPath()
		{
		InitializeComponent();
		// A fold count of zero keeps the up/down picker read-only until a fold type with a
		// positive count is chosen.
		EnableFoldUpDn(0);
		}
	public IFlatCableControl CreateNew()
		{
		return new ctrlPlaceFlatPath();
		}
	public ElementRange Range
		{
		get { return GetSliderRange(); }
		set
			{
			UpdateSliderRange(value);
			UpdateSliderText();
			}
		}
	public bool SplitEnabled
		{
		get { return sldrWires.Enabled; }
		set
			{
			sldrWires.Enabled = value;
			}
		}

	public event FoldRequested OnFold;
	private void RaiseOnFold(int foldCnt)
		{
		OnFold?.Invoke(this, foldCnt);
		}
		
	public event FoldTypeRequested OnFoldType;
	private void RaiseOnFoldType(bool foldUp)
		{
		OnFoldType?.Invoke(this, foldUp);
		}
		
	public event SplitCountChanged OnSplitCountChanged;
	private void RaiseOnSplitCountChanged(int wCount)
		{
		OnSplitCountChanged?.Invoke(this, wCount);
		}

	/// <summary>
	/// Bit 2 of the type picker's EnableButtons mask; FoldDoubleEnabled uses bit 4 the same way,
	/// and neither setter changes other bits.
	/// </summary>
	public bool FoldSingleEnabled
		{
		get { return (foldType.EnableButtons & 2) != 0; }
		set { foldType.EnableButtons = GetFoldType(value, 2); }
		}
	public bool FoldDoubleEnabled
		{
		get { return (foldType.EnableButtons & 4) != 0; }
		set { foldType.EnableButtons = GetFoldType(value, 4); }
		}
	/// <summary>
	/// Returns the current mask with the bit set or cleared, e.g. mask 6 with val false and mask 2
	/// gives 4.
	/// </summary>
	int GetFoldType(bool val, int mask)
		{
		if (val)
			return foldType.EnableButtons | mask;
		else
			return foldType.EnableButtons & ~mask;
		}
	public bool FoldUp
		{
		get { return foldUpDown.IsFoldUp; }
		set { foldUpDown.SetValue(new object[] { value }, null); }
		}
	void EnableFoldUpDn(int foldCnt)
		{
		foldUpDown.ReadOnly = (foldCnt <= 0);
		}
	public void ActualizeButtons(int foldCnt)
		{
		foldType.FoldCount = foldCnt;
		EnableFoldUpDn(foldCnt);
		}
		
	private void UpdateSliderText()
		{
		sldrWires.Text = Singleton<LRS>.Instance["Controls", "cmdFlatCable_slider", "{0}/{1}"].FormatMe(sldrWires.Value, sldrWires.Maximum);
		}
	/// <summary>
	/// The value is set to Minimum first, so it is not above a lowered Maximum when Maximum
	/// changes; then it moves to the new Maximum. Example: MaxElements 8 with SelectedCount 5 gives
	/// 1..5 at 5; MaxElements 0 gives a minimum of 0.
	/// </summary>
	private void UpdateSliderRange(ElementRange range)
		{
		_sldrValChngEnabled = false;
		sldrWires.Minimum = (range.MaxElements > 0) ? 1 : 0;
		sldrWires.Value = sldrWires.Minimum;
		sldrWires.Maximum = range.SelectedCount;
		sldrWires.Value = sldrWires.Maximum;
		_sldrValChngEnabled = true;
		}
	private ElementRange GetSliderRange()
		{
		return new ElementRange(sldrWires.Minimum, sldrWires.Maximum,
											sldrWires.Minimum, sldrWires.Value);
		}

	private bool _sldrValChngEnabled = true;
	/// <summary>
	/// Starts at -1, so the first value change is only recorded, not reported.
	/// </summary>
	private int _lastSliderVal = -1;
	private void sldrWires_ValueChanged(object sender, EventArgs e)
		{
		if (_sldrValChngEnabled && _lastSliderVal != sldrWires.Value && _lastSliderVal >= 0)
			{
			UpdateSliderText();
			// Value minus Maximum is zero at full width and negative once wires are split off,
			// e.g. 3 of 5 gives -2, which makes the up/down picker read-only.
			ActualizeButtons(sldrWires.Value - sldrWires.Maximum);
			RaiseOnSplitCountChanged(sldrWires.Value);
			}
		// Recorded even while the handler is muted, so the next move by the user is compared with
		// the value set in code.
		_lastSliderVal = sldrWires.Value;
		}
	private void ResetSlider()
		{
		_sldrValChngEnabled = false;
		sldrWires.Value = sldrWires.Maximum;
		UpdateSliderText();
		_sldrValChngEnabled = true;
		}
	/// <summary>
	/// The slider is reset with its handler muted before OnFold fires, so a fold change never also
	/// raises a split event.
	/// </summary>
	private void foldType_ValueChanged(object sender, EventArgs e)
		{
		EnableFoldUpDn(foldType.FoldCount);
		ResetSlider();
		RaiseOnFold(foldType.FoldCount);
		}
	private void foldUpDown_ValueChanged(object sender, EventArgs e)
		{
		RaiseOnFoldType(foldUpDown.IsFoldUp);
		}
		
	#region Component Designer generated code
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

	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
		{
		this.components = new System.ComponentModel.Container();
		this.sldrWires = new QUADATO.Harness.Primitives.StdControls.SliderStd();
		this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
		this.foldUpDown = new QUADATO.Harness.AppCore.PropGrid.PropEditors.FlatFoldUpDown();
		this.foldType = new QUADATO.Harness.AppCore.PropGrid.PropEditors.FlatFoldType();
		((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
		this.SuspendLayout();
		// sldrWires
		this.sldrWires.BackgroundStyle.Class = "";
		this.sldrWires.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.sldrWires.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.sldrWires.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Top;
		this.sldrWires.Location = new System.Drawing.Point(0, 44);
		this.langRes1.SetLRSable(this.sldrWires, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
		this.sldrWires.Name = "sldrWires";
		this.sldrWires.Size = new System.Drawing.Size(225, 42);
		this.sldrWires.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
		this.sldrWires.TabIndex = 2;
		this.sldrWires.Text = "slider1";
		this.sldrWires.TrackMarker = false;
		this.sldrWires.Value = 0;
		this.sldrWires.ValueChanged += new System.EventHandler(this.sldrWires_ValueChanged);
		// langRes1
		this.langRes1.ControlClass = "ctrlPlaceFlatPath";
		this.langRes1.Namespace = "Controls";
		this.langRes1.Parent = this;
		// foldUpDown
		this.foldUpDown.Location = new System.Drawing.Point(130, 3);
		this.langRes1.SetLRSable(this.foldUpDown, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfOnly);
		this.foldUpDown.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
		this.foldUpDown.Name = "foldUpDown";
		this.foldUpDown.ReadOnly = false;
		this.foldUpDown.Size = new System.Drawing.Size(76, 38);
		this.foldUpDown.TabIndex = 4;
		this.foldUpDown.ValueChanged += new System.EventHandler(this.foldUpDown_ValueChanged);
		// foldType
		this.foldType.FoldCount = -1;
		this.foldType.Location = new System.Drawing.Point(3, 3);
		this.langRes1.SetLRSable(this.foldType, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfOnly);
		this.foldType.Name = "foldType";
		this.foldType.ReadOnly = false;
		this.foldType.Size = new System.Drawing.Size(114, 38);
		this.foldType.TabIndex = 3;
		this.foldType.ValueChanged += new System.EventHandler(this.foldType_ValueChanged);
		// ctrlPlaceFlatPath
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.foldUpDown);
		this.Controls.Add(this.foldType);
		this.Controls.Add(this.sldrWires);
		this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
		this.Name = "ctrlPlaceFlatPath";
		this.Size = new System.Drawing.Size(225, 86);
		((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
		this.ResumeLayout(false);

		}
	#endregion
	
	private System.ComponentModel.IContainer components;
	private QUADATO.Harness.Primitives.StdControls.SliderStd sldrWires;
	private QUADATO.Harness.Common.LrsSystem.LangRes langRes1;
	private QUADATO.Harness.AppCore.PropGrid.PropEditors.FlatFoldUpDown foldUpDown;
	private QUADATO.Harness.AppCore.PropGrid.PropEditors.FlatFoldType foldType;
	}
}
