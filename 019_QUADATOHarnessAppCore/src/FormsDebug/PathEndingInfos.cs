/*
 * Debug tool window that lists the ending infos of the first control path in an occurrence
 * selection set, split across two columns of views. Assigning SelectSet subscribes to its
 * SelectionChanged event, and each change rebuilds the views only when that first path is a
 * different instance. Each view calls back to select or highlight an occurrence in SelectSet or
 * HighlightSet, followed by RequestRender. On closing, both sets are cleared, a render is
 * requested and the handler is detached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.Primitives.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization.EndingInfos;

namespace QUADATO.Harness.AppCore.FormsDebug {

  public class PathEndingInfos : Form {

    const string FormSettingsID = "PathEndingInfosForm";

    OccSelectSet _selectSet;
    Func<IOccurrence, Image> _requestImage;
    IControlPathBase _displayedPath;

    IContainer components;
    TableLayoutPanel tableLayoutPanel1;
    FlowLayoutPanel pnlRight;
    FlowLayoutPanel pnlLeft;
    Panel panel1;
    CheckBox chbTopMost;

    public PathEndingInfos() {
      InitializeComponent();
    }

    protected override void OnLoad(EventArgs e) {
      base.OnLoad(e);
      UIFormSet.LoadForm(FormSettingsID, this);
      chbTopMost.Checked = TopMost;
      // Runs the handler once so the window reflects the current selection before any change event
      // arrives.
      SelectSet_SelectionChanged(null, EventArgs.Empty);
    }

    protected override void OnClosing(CancelEventArgs e) {
      // Both sets are emptied and a render requested before detaching, so selections made from
      // this window are redrawn as cleared.
      SelectSet?.Clear();
      HighlightSet?.Clear();
      RenderControl();
      UnBind(SelectSet);
      UIFormSet.SaveForm(FormSettingsID, this);
      base.OnClosing(e);
    }

    public OccSelectSet SelectSet {
      get { return _selectSet; }
      set {
        // The previous set is detached only when a different instance replaces it.
        if(!ReferenceEquals(value, _selectSet))
          UnBind(_selectSet);
        _selectSet = value;
        Bind(value);
      }
    }

    public OccHighlightSet HighlightSet { get; set; }

    public Func<IOccurrence, Image> RequestImageDelegate {
      get { return _requestImage; }
      set {
        _requestImage = value;
        // Existing views get the new delegate here; views created later receive it in
        // CreateControl.
        EndingInfoViews.ForEach(eiv => eiv.RequestImageDelegate = value);
      }
    }

    public Action RequestRender { get; set; }

    IEnumerable<EndingInfoView> EndingInfoViews => pnlLeft.Controls.OfType<EndingInfoView>().Concat(pnlRight.Controls.OfType<EndingInfoView>());

    void Bind(OccSelectSet selectSet) {
      if(selectSet == null)
        return;
      selectSet.SelectionChanged += SelectSet_SelectionChanged;
    }

    void UnBind(OccSelectSet selectSet) {
      if(selectSet == null)
        return;
      selectSet.SelectionChanged -= SelectSet_SelectionChanged;
    }

    void SelectSet_SelectionChanged(object sender, EventArgs e) {
      if(SelectSet == null)
        return;

      var displayedPath = SelectSet.OfType<IControlPathBase>().FirstOrDefault();
      // Same path instance as already shown: the current views are kept unchanged.
      if(ReferenceEquals(_displayedPath, displayedPath))
        return;

      // ToArray snapshots the views first, because disposing a control removes it from its
      // parent's Controls collection during the enumeration.
      EndingInfoViews.ToArray().ForEach(eiv => eiv.Dispose());
      pnlLeft.Controls.Clear();
      pnlRight.Controls.Clear();

      _displayedPath = displayedPath;
      if(_displayedPath == null) {
        Text = "Ending Infos: [None]";
        return;
      }

      var endingInfos = _displayedPath.GetEndingInfos().ToArray();
      Text = "Ending Infos: {0} ({1})".FormatMe(displayedPath != null ? displayedPath.NameWithParent : "[None]", endingInfos.Length);

      var even = 0;
      // Oriented infos go left when IsStart, otherwise right; the others alternate, since the
      // counter advances only for them. Example: non-oriented A, B, C get counts 0, 1, 2, so A and
      // C go left and B goes right.
      var firstColumnEndingInfos = endingInfos.Where(ei => ei is OrientedPathEndingInfo ? ((OrientedPathEndingInfo) ei).IsStart : even++%2 == 0).ToArray();

      pnlLeft.Controls.AddRange(firstColumnEndingInfos.Select(CreateControl).OfType<Control>().ToArray());
      pnlRight.Controls.AddRange(endingInfos.Except(firstColumnEndingInfos).Select(CreateControl).OfType<Control>().ToArray());
    }

    EndingInfoView CreateControl(ControlPathEndingInfo endInfo) {
      var eiv = new EndingInfoView {
        RequestSelectDelegate = SelectOcc,
        RequestHighlightDelegate = HighlightOcc,
        RequestImageDelegate = RequestImageDelegate,
      };
      eiv.Bind(endInfo);
      return eiv;
    }

    void SelectOcc(IOccurrence occ) {
      SelectOcc(SelectSet, occ);
    }

    void HighlightOcc(IOccurrence occ) {
      SelectOcc(HighlightSet, occ);
    }

    void SelectOcc(OccSelectSet selectSet, IOccurrence occ) {
      var item = occ as BaseOccurrence;
      // Ignores a missing set, non-BaseOccurrence input, or an item that is already the sole
      // selection, avoiding a needless clear and render.
      if(selectSet == null || item == null || (selectSet.Count == 1 && ReferenceEquals(selectSet.SelectedItem, item)))
        return;

      selectSet.Clear();
      selectSet.SelectedItem = item;
      RenderControl();
    }

    void chbTopMost_CheckedChanged(object sender, EventArgs e) {
      // The checkbox drives TopMost; OnLoad sets its initial state from the form.
      TopMost = chbTopMost.Checked;
    }

    void RenderControl() {
      if(RequestRender != null)
        RequestRender();
    }

    protected override void Dispose(bool disposing) {
      if(disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds a top strip holding the Top Most checkbox above a table whose two equal-width columns
    /// hold the left and right top-down flow panels.
    /// </summary>
    void InitializeComponent() {
      tableLayoutPanel1 = new TableLayoutPanel();
      pnlRight = new FlowLayoutPanel();
      pnlLeft = new FlowLayoutPanel();
      panel1 = new Panel();
      chbTopMost = new CheckBox();
      tableLayoutPanel1.SuspendLayout();
      panel1.SuspendLayout();
      SuspendLayout();

      tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      tableLayoutPanel1.ColumnCount = 2;
      tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      tableLayoutPanel1.Controls.Add(pnlRight, 1, 0);
      tableLayoutPanel1.Controls.Add(pnlLeft, 0, 0);
      tableLayoutPanel1.Location = new Point(0, 27);
      tableLayoutPanel1.Name = "tableLayoutPanel1";
      tableLayoutPanel1.RowCount = 1;
      tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 277F));
      tableLayoutPanel1.Size = new Size(590, 159);
      tableLayoutPanel1.TabIndex = 0;

      pnlRight.Dock = DockStyle.Fill;
      pnlRight.FlowDirection = FlowDirection.TopDown;
      pnlRight.Location = new Point(298, 3);
      pnlRight.Name = "pnlRight";
      pnlRight.Size = new Size(289, 153);
      pnlRight.TabIndex = 1;

      pnlLeft.Dock = DockStyle.Fill;
      pnlLeft.FlowDirection = FlowDirection.TopDown;
      pnlLeft.Location = new Point(3, 3);
      pnlLeft.Name = "pnlLeft";
      pnlLeft.Size = new Size(289, 153);
      pnlLeft.TabIndex = 0;

      panel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      panel1.Controls.Add(chbTopMost);
      panel1.Location = new Point(0, 0);
      panel1.Name = "panel1";
      panel1.Size = new Size(590, 28);
      panel1.TabIndex = 1;

      chbTopMost.AutoSize = true;
      chbTopMost.Location = new Point(4, 4);
      chbTopMost.Name = "chbTopMost";
      chbTopMost.Size = new Size(71, 17);
      chbTopMost.TabIndex = 0;
      chbTopMost.Text = "Top Most";
      chbTopMost.UseVisualStyleBackColor = true;
      chbTopMost.CheckedChanged += chbTopMost_CheckedChanged;

      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new Size(590, 186);
      Controls.Add(panel1);
      Controls.Add(tableLayoutPanel1);
      FormBorderStyle = FormBorderStyle.SizableToolWindow;
      Name = "PathEndingInfos";
      StartPosition = FormStartPosition.CenterParent;
      Text = "PathEndingInfos";
      tableLayoutPanel1.ResumeLayout(false);
      panel1.ResumeLayout(false);
      panel1.PerformLayout();
      ResumeLayout(false);
    }
  }
}
