/*
 * Two property-bar editors. Point2ListEditor edits a list of points: a combo box picks one point,
 * an nLabCtrl edits it, and each edit is written into a working clone of the incoming list and
 * announced through ValueChanged. Point2ListEditorNB withholds that clone from
 * PrepareValueForSetToObj. Instead, in PrepareCommand, it writes the clone by reflection into each
 * changed nailboard occurrence and wraps the change in an undoable command. RasterLabelTypeEditor
 * maps a LabelDescriptor's label type onto four radio buttons plus a Reverse check box, and back.
 * Both editors set _killEvents while SetValue loads controls, so loading never raises
 * ValueChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Primitives.StdControls;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
  /// <summary>
  /// The combo box selects which point of the list the nLabCtrl shows; the nLabCtrl uses the
  /// coordinate unit class.
  /// </summary>
  public class Point2ListEditor : UserControl, IPropertyBarControl
  {
    public Point2ListEditor()
    {
      this.InitializeComponent();

      this.pt2ControlPoint.UnitClass = UNIT_CLASS.COORDINATE;
      this.pt2ControlPoint.ValueChanged += new EventHandler(this.pt2ControlPoint_ValueChanged);
    }

    public event EventHandler ValueChanged;

    /// <summary>
    /// _vhls is the working clone that edits go into; _vhlsB is the list as passed in, handed to
    /// the nLabCtrl as the reference value for the selected point.
    /// </summary>
    private ValueHolderListList _vhls = null;
    private ValueHolderListList _vhlsB = null;
    private bool _killEvents = false;

    /// <summary>
    /// Only a single ValueHolderListList is accepted; anything else disables the editor. The combo
    /// is rebuilt only when the point count differs from the last one loaded. Otherwise the point
    /// is reloaded, either directly or through the selection-change handler.
    /// </summary>
    public void SetValue(object[] vals, object[] senders)
    {
      string pointString = Singleton<LRS>.Instance["Point", "Point"];

      _killEvents = true;
      if(vals.Length == 1 && vals[0] is ValueHolderListList)
      {
        _vhls = ((ValueHolderListList)vals[0]).Clone();
        _vhlsB = (ValueHolderListList)vals[0];
        Enabled = true;

        if(_vhls.Count > 0)
        {
          if(pointCount != _vhls.Count)
          {
            // Resetting to -1 before clearing makes the selection handler run with no selection,
            // which UpdatePoint2 ignores.
            cmbPoints.SelectedIndex = -1;
            cmbPoints.Items.Clear();

            for(int i = 0; i < _vhls.Count; i++)
            {
              cmbPoints.Items.Add(pointString + " " + (i + 1));
            }

            // Example: three points with DefaultIndex 5 gives items "Point 1" to "Point 3" (label
            // from LRS) and selects index 0, since 5 is out of range. Setting the index raises
            // SelectedIndexChanged, which loads the point.
            cmbPoints.SelectedIndex = ((_vhls.DefaultIndex >= 0) && (_vhls.DefaultIndex < _vhls.Count)) ? _vhls.DefaultIndex : 0;
            // pointCount starts at 0, so the first non-empty list always builds the combo.
            pointCount = _vhls.Count;
          }
          else
          {
            // Assigning the index the combo already has raises no change event, so the point must
            // be reloaded by hand here.
            if(_vhls.DefaultIndex == cmbPoints.SelectedIndex)
            {
              UpdatePoint2();
            }
            else
            {
              cmbPoints.SelectedIndex = _vhls.DefaultIndex;
            }
          }
        }
      }
      else
      {
        Enabled = false;
      }

      _killEvents = false;
    }

    /// <summary>
    /// Ignores its argument and returns the working clone with all edits made since the last
    /// SetValue.
    /// </summary>
    public virtual object PrepareValueForSetToObj(object valueinObj)
    {
      return _vhls;
    }

    /// <summary>
    /// Setting false never re-enables the control; only a successful SetValue sets Enabled back to
    /// true.
    /// </summary>
    public bool ReadOnly
    {
      get { return !Enabled; }
      set { Enabled = Enabled && !value; }
    }

    

    /// <summary>
    /// Replaces the selected entry of the clone with the nLabCtrl's result, computed against the
    /// original entry from _vhlsB. Skipped while SetValue is loading, because pushing a point into
    /// the nLabCtrl can raise this event.
    /// </summary>
    private void pt2ControlPoint_ValueChanged(object sender, EventArgs e)
    {
      if(!_killEvents)
      {
        _vhls[cmbPoints.SelectedIndex] = (ValueHolderList)pt2ControlPoint.PrepareValueForSetToObj(_vhlsB[cmbPoints.SelectedIndex]);
        if(ValueChanged != null)
          ValueChanged(this, new EventArgs());
      }
    }

    private void cmbPoints_SelectedIndexChanged(object sender, EventArgs e)
    {
      UpdatePoint2();
    }

    /// <summary>
    /// Does nothing while the combo has no selection (-1).
    /// </summary>
    private void UpdatePoint2()
    {
      if(cmbPoints.SelectedIndex >= 0)
        pt2ControlPoint.SetValue(new object[] { _vhls[cmbPoints.SelectedIndex] }, null);
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if(disposing && (components != null))
      {
        // Removes the handler attached in the constructor.
        this.pt2ControlPoint.ValueChanged -= new EventHandler(this.pt2ControlPoint_ValueChanged);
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
      this.cmbPoints = new ComboBoxStd();
      this.pt2ControlPoint = new nLabCtrl();
      this.SuspendLayout();

      // cmbPoints
      this.cmbPoints.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
      this.cmbPoints.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbPoints.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.cmbPoints.FormattingEnabled = true;

      this.cmbPoints.Location = new System.Drawing.Point(0, 0);
      this.cmbPoints.Name = "cmbPoints";
      this.cmbPoints.Size = new System.Drawing.Size(119, 21);
      this.cmbPoints.TabIndex = 0;
      this.cmbPoints.SelectedIndexChanged += new EventHandler(this.cmbPoints_SelectedIndexChanged);

      
      // pt2ControlPoint
      this.pt2ControlPoint.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
      this.pt2ControlPoint.Location = new System.Drawing.Point(0, 28);
      this.pt2ControlPoint.Name = "pt2ControlPoint";
      this.pt2ControlPoint.Size = new System.Drawing.Size(119, 48);
      this.pt2ControlPoint.TabIndex = 1;


      // Point2ListEditor
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.pt2ControlPoint);
      this.Controls.Add(this.cmbPoints);
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.Name = "Point2ListEditor";
      this.Size = new System.Drawing.Size(119, 78);
      this.ResumeLayout(false);

    }
    #endregion

    
    private IContainer components;
    private ComboBoxStd cmbPoints;
    private nLabCtrl pt2ControlPoint;
    /// <summary>
    /// Count of points the combo was last built for; compared in SetValue to decide whether to
    /// rebuild.
    /// </summary>
    private int pointCount;
    
  }

  /// <summary>
  /// Nailboard variant that applies the edited list itself and returns an undo command instead of a
  /// plain value.
  /// </summary>
  public class Point2ListEditorNB : Point2ListEditor, IPropertyBarControlCMD, IPropertyBarControlCMDPrepareName
  {
    /// <summary>
    /// Returns null; the edited list reaches the occurrences only through PrepareCommand.
    /// </summary>
    public override object PrepareValueForSetToObj(object valueinObj)
    {
      return null;
    }

    #region IPropertyBarControlCMD Members

    string _propName = null;

    /// <summary>
    /// Stores the property name that PrepareCommand looks up by reflection, so it must be called
    /// first.
    /// </summary>
    public void PreInitalizeCommand(string PropertyName)
    {
      _propName = PropertyName;
    }

    /// <summary>
    /// Uses the first BaseOccurrence whose parent organizer is a FlexNailboard; if there is none,
    /// returns null. For each nailboard occurrence with a BaseTransform2DVHSyncRenderable, it
    /// records undo state, takes a snapshot, writes the property and collects related-object
    /// actions. AddToModifyUndoList runs before the write and FillModifyUndoList after it, so chgs
    /// covers the renderable on both sides of the change.
    /// </summary>
    public IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl)
    {
      CmdPropertyStorage cmdps = null;
      FlexNailboard fn = null;

      foreach(object obj in changedobj)
      {
        if(obj is BaseOccurrence)
          fn = ((BaseOccurrence)obj).ParentOrganizer as FlexNailboard;

        if(fn != null)
          break;
      }

      if(fn != null)
      {
        // The command is tied to the nailboard's current view.
        cmdps = new CmdPropertyStorage(fn.CurrentView, true);

        Dictionary<string, ChangedItem> chgs = new Dictionary<string, ChangedItem>();
        List<DynamicCommandItem> toDo = new List<DynamicCommandItem>();

        foreach(object obj in changedobj)
        {
          OccBaseNailboard occX = obj as OccBaseNailboard;

          if(occX != null)
          {
            BaseTransform2DVHSyncRenderable fa = occX.GetRenderable() as BaseTransform2DVHSyncRenderable;

            if(fa != null)
            {
              fa.AddToModifyUndoList(chgs);
              fn.ForceInternalSnapshotBuilding(occX, occX.ID, RelationAction.ModifyRenderable, null);

              // If the occurrence has no property of this name, the write is skipped, but the
              // renderable is still recorded and related objects are still invoked.
              PropertyInfo pi = occX.GetType().GetProperty(_propName);

              if(pi != null)
              {
                ValueHolderListList tofill = (ValueHolderListList)pi.GetValue(occX, null);
                // Calls the base method, so newVal is the editor's working list, not derived from
                // tofill.
                ValueHolderListList newVal = (ValueHolderListList)base.PrepareValueForSetToObj(tofill);
                pi.SetValue(occX, Convert.ChangeType(newVal, pi.PropertyType), null);
              }

              toDo.AddRange(fn.InvokeRelatedObjectsOcc(occX, occX.ID, RelationAction.ModifyRenderable, null, true));
              fa.FillModifyUndoList(chgs);
            }
          }
        }

        {
          CmdOccMultiCmdHandler cmh = new CmdOccMultiCmdHandler(fn, false, false, false);
          cmh.CreateCommandsFromRelActionItem(toDo);
          cmdps.SetMultiCommand(cmh);

          {
            // The description joins "Name(Property): " for each changed item, e.g. two items give
            // "A(P): B(Q): ".
            string names = "";

            foreach(var cv in chgs.Values)
            {
              names += ((BaseTransform2DVHSyncRenderable)cv.ParentObject).Name + "(" + cv.PropertyName + "): ";
            }

            // The undo name is this control's Name property.
            cmdps.UndoName = Name;
            cmdps.UndoDescription = names;
            cmdps.AddChangedItems(chgs.Values);
          }
        }
      }

      return cmdps;
    }
    #endregion
  }

  /// <summary>
  /// Label types come in pairs of a plain and an inverse form; the radio buttons pick the pair and
  /// Reverse picks the inverse.
  /// </summary>
  public class RasterLabelTypeEditor : UserControl, IPropertyBarControl
  {
    public RasterLabelTypeEditor()
    {
      InitializeComponent();
    }

    public event EventHandler ValueChanged;

    private LabelDescriptor _labelDesc = null;
    private bool _killEvents = false;

    #region IPropertyBarControl Members

    /// <summary>
    /// Loads a clone of the single LabelDescriptor passed in, or disables the editor for any other
    /// input.
    /// </summary>
    public void SetValue(object[] vals, object[] senders)
    {
      _killEvents = true;
      if(vals.Length == 1 && vals[0] is LabelDescriptor)
      {
        _labelDesc = ((LabelDescriptor)vals[0]).Clone();
        Enabled = true;

        switch(_labelDesc.LabelType)
        {
          case LabelDescriptor.LABEL_TYPE.LT_LETTERSINV:
            rdbLetters.Checked = true;
            chkReverse.Checked = true;
            break;

          case LabelDescriptor.LABEL_TYPE.LT_LETTERS:
            rdbLetters.Checked = true;
            chkReverse.Checked = false;
            break;

          case LabelDescriptor.LABEL_TYPE.LT_NUMINV:
            rdbNumbers.Checked = true;
            chkReverse.Checked = true;
            break;

          case LabelDescriptor.LABEL_TYPE.LT_NUM:
            rdbNumbers.Checked = true;
            chkReverse.Checked = false;
            break;

          case LabelDescriptor.LABEL_TYPE.LT_GRIDINV:
            rdbBasicGrid.Checked = true;
            chkReverse.Checked = true;
            break;

          case LabelDescriptor.LABEL_TYPE.LT_GRID:
            rdbBasicGrid.Checked = true;
            chkReverse.Checked = false;
            break;

          case LabelDescriptor.LABEL_TYPE.LT_CHESSBOARDINV:
            rdbChessboard.Checked = true;
            chkReverse.Checked = true;
            break;

          case LabelDescriptor.LABEL_TYPE.LT_CHESSBOARD:
            rdbChessboard.Checked = true;
            chkReverse.Checked = false;
            break;

          // Any unlisted label type shows as Letters, not reversed.
          default:
            rdbLetters.Checked = true;
            chkReverse.Checked = false;
            break;
        }
      }
      else
      {
        Enabled = false;
      }

      _killEvents = false;
    }

    /// <summary>
    /// Determines whether this control is read only, false for default, true if the control is readonly
    /// </summary>
    public bool ReadOnly
    {
      get { return !Enabled; }
      set { Enabled = Enabled && !value; }
    }

    /// <summary>
    /// Requires a prior successful SetValue, since _labelDesc is null until then. Example: Numbers
    /// checked with Reverse gives LT_NUMINV. If no radio button is checked, the loaded type is
    /// kept. Returns a clone, not the working descriptor.
    /// </summary>
    public object PrepareValueForSetToObj(object valueinObj)
    {
      if(rdbLetters.Checked)
      {
        _labelDesc.LabelType = chkReverse.Checked ? LabelDescriptor.LABEL_TYPE.LT_LETTERSINV : LabelDescriptor.LABEL_TYPE.LT_LETTERS;
      }

      if(rdbNumbers.Checked)
      {
        _labelDesc.LabelType = chkReverse.Checked ? LabelDescriptor.LABEL_TYPE.LT_NUMINV : LabelDescriptor.LABEL_TYPE.LT_NUM;
      }

      if(rdbBasicGrid.Checked)
      {
        _labelDesc.LabelType = chkReverse.Checked ? LabelDescriptor.LABEL_TYPE.LT_GRIDINV : LabelDescriptor.LABEL_TYPE.LT_GRID;
      }

      if(rdbChessboard.Checked)
      {
        _labelDesc.LabelType = chkReverse.Checked ? LabelDescriptor.LABEL_TYPE.LT_CHESSBOARDINV : LabelDescriptor.LABEL_TYPE.LT_CHESSBOARD;
      }

      return _labelDesc.Clone();
    }

    #endregion

    #region Private helpers
    /// <summary>
    /// Each radio handler reacts only when its button becomes checked, so moving from Letters to
    /// Numbers raises a single ValueChanged.
    /// </summary>
    private void rdbLetters_CheckedChanged(object sender, EventArgs e)
    {
      if(rdbLetters.Checked)
        OnValueChanged();
    }

    private void rdbNumbers_CheckedChanged(object sender, EventArgs e)
    {
      if(rdbNumbers.Checked)
        OnValueChanged();
    }

    private void rdbBasicGrid_CheckedChanged(object sender, EventArgs e)
    {
      if(rdbBasicGrid.Checked)
        OnValueChanged();
    }

    private void rdbChessboard_CheckedChanged(object sender, EventArgs e)
    {
      if(rdbChessboard.Checked)
        OnValueChanged();
    }

    /// <summary>
    /// Unlike the radio buttons, Reverse raises ValueChanged on both checking and unchecking.
    /// </summary>
    private void chkReverse_CheckedChanged(object sender, EventArgs e)
    {
      OnValueChanged();
    }

    private void OnValueChanged()
    {
      if(!_killEvents)
      {
        if(ValueChanged != null)
          ValueChanged(this, new EventArgs());
      }
    }

    protected override void OnCreateControl()
    {
      base.OnCreateControl();
    }
    #endregion Private helpers

    #region Component Designer generated code

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if(disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }


    /// <summary>
    /// The captions of the radio buttons, the check box and the control itself are registered with
    /// langRes1 for translation under class RasterLabelTypeEditor in namespace Controls; rdbLetters
    /// starts checked.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.rdbLetters = new RadioButtonStd();
      this.rdbNumbers = new RadioButtonStd();
      this.rdbBasicGrid = new RadioButtonStd();
      this.rdbChessboard = new RadioButtonStd();
      this.chkReverse = new CheckBoxStd();
      this.langRes1 = new LangRes(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
      this.SuspendLayout();
      // 
      // rdbLetters
      // 
      this.rdbLetters.BackgroundStyle.Class = "";
      this.rdbLetters.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.rdbLetters.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.rdbLetters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.rdbLetters.AutoSize = true;
      this.rdbLetters.Checked = true;
      this.rdbLetters.Location = new System.Drawing.Point(12, 4);
      this.langRes1.SetLRSable(this.rdbLetters, LRSOption.Translate);
      this.rdbLetters.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.rdbLetters.Name = "rdbLetters";
      this.rdbLetters.Size = new System.Drawing.Size(57, 17);
      this.rdbLetters.TabIndex = 0;
      this.rdbLetters.TabStop = true;
      this.rdbLetters.Text = "Letters";
      this.rdbLetters.CheckedChanged += new System.EventHandler(this.rdbLetters_CheckedChanged);
      // 
      // rdbNumbers
      // 
      this.rdbNumbers.BackgroundStyle.Class = "";
      this.rdbNumbers.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.rdbNumbers.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.rdbNumbers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.rdbNumbers.AutoSize = true;
      this.rdbNumbers.Location = new System.Drawing.Point(12, 20);
      this.langRes1.SetLRSable(this.rdbNumbers, LRSOption.Translate);
      this.rdbNumbers.Name = "rdbNumbers";
      this.rdbNumbers.Size = new System.Drawing.Size(67, 17);
      this.rdbNumbers.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.rdbNumbers.TabIndex = 1;
      this.rdbNumbers.Text = "Numbers";
      this.rdbNumbers.CheckedChanged += new System.EventHandler(this.rdbNumbers_CheckedChanged);
      // 
      // rdbBasicGrid
      // 
      this.rdbBasicGrid.BackgroundStyle.Class = "";
      this.rdbBasicGrid.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.rdbBasicGrid.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.rdbBasicGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.rdbBasicGrid.AutoSize = true;
      this.rdbBasicGrid.Location = new System.Drawing.Point(12, 36);
      this.langRes1.SetLRSable(this.rdbBasicGrid, LRSOption.Translate);
      this.rdbBasicGrid.Name = "rdbBasicGrid";
      this.rdbBasicGrid.Size = new System.Drawing.Size(73, 17);
      this.rdbBasicGrid.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.rdbBasicGrid.TabIndex = 2;
      this.rdbBasicGrid.Text = "Basic Grid";
      this.rdbBasicGrid.CheckedChanged += new System.EventHandler(this.rdbBasicGrid_CheckedChanged);
      // 
      // rdbChessboard
      // 
      this.rdbChessboard.BackgroundStyle.Class = "";
      this.rdbChessboard.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.rdbChessboard.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.rdbChessboard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.rdbChessboard.AutoSize = true;
      this.rdbChessboard.Location = new System.Drawing.Point(12, 52);
      this.langRes1.SetLRSable(this.rdbChessboard, LRSOption.Translate);
      this.rdbChessboard.Name = "rdbChessboard";
      this.rdbChessboard.Size = new System.Drawing.Size(81, 17);
      this.rdbChessboard.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.rdbChessboard.TabIndex = 3;
      this.rdbChessboard.Text = "Chessboard";
      this.rdbChessboard.CheckedChanged += new System.EventHandler(this.rdbChessboard_CheckedChanged);
      // 
      // chkReverse
      // 
      this.chkReverse.BackgroundStyle.Class = "";
      this.chkReverse.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chkReverse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.chkReverse.Location = new System.Drawing.Point(12, 72);
      this.langRes1.SetLRSable(this.chkReverse, LRSOption.Translate);
      this.chkReverse.Name = "chkReverse";
      this.chkReverse.Size = new System.Drawing.Size(84, 21);
      this.chkReverse.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.chkReverse.TabIndex = 4;
      this.chkReverse.Text = "Reverse";
      this.chkReverse.CheckedChanged += new System.EventHandler(this.chkReverse_CheckedChanged);
      // 
      // langRes1
      // 
      this.langRes1.ControlClass = "RasterLabelTypeEditor";
      this.langRes1.Namespace = "Controls";
      this.langRes1.Parent = this;
      // 
      // RasterLabelTypeEditor
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.chkReverse);
      this.Controls.Add(this.rdbChessboard);
      this.Controls.Add(this.rdbBasicGrid);
      this.Controls.Add(this.rdbNumbers);
      this.Controls.Add(this.rdbLetters);
      this.langRes1.SetLRSable(this, LRSOption.Translate);
      this.Name = "RasterLabelTypeEditor";
      this.Size = new System.Drawing.Size(101, 96);
      ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    private RadioButtonStd rdbLetters;
    private RadioButtonStd rdbNumbers;
    private RadioButtonStd rdbBasicGrid;
    private RadioButtonStd rdbChessboard;
    private CheckBoxStd chkReverse;
    private LangRes langRes1;
    private IContainer components;

    #endregion
  }

}
