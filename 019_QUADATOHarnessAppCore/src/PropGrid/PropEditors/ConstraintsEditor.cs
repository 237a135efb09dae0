/*
 * Lists the constraints and anchoring occurrences of the selected occurrences as stacked rows, and
 * lets the user jump to them or delete them. SetValue builds a dictionary keyed by occurrence ID
 * and skips the rebuild when nothing has changed. Otherwise it moves the current rows into caches,
 * and PlaceControls refills the panel from those caches. A delete button records an ID and raises
 * ValueChanged; PrepareCommand then turns that ID into a delete command. A trailing label shows
 * how many rows are hidden, and clicking it widens the limit for the next SetValue.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.Actuator.Commands.CommonOcc;

// ReSharper disable once CheckNamespace
namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
  public class ConstraintsEditor : UserControl, IPropertyBarControlCMD
  {
    public event EventHandler ValueChanged;

    #region HelpingVariables

    /// <summary>
    /// ID chosen by a row's delete button. While it is empty no deletion is pending, and
    /// PrepareCommand returns null.
    /// </summary>
    private string _lastSelectedIDForDelete = string.Empty;
    /// <summary>
    /// Occurrence IDs of the senders at the last rebuild, used to detect an unchanged selection.
    /// </summary>
    private HashSet<string> _lastSelectedOccurrenceIDs = new HashSet<string>();
    /// <summary>
    /// Rows taken off the panel and kept for reuse; PlaceControls takes them from the front of the
    /// list.
    /// </summary>
    private List<ConstraintLineEdit> _cachedConstraintLineEditControls = new List<ConstraintLineEdit>();
    private List<AnchorLineEdit> _cachedAnchorLineEditControls = new List<AnchorLineEdit>();
    public const int DefaultDisplayedConstraints = 10;
    public const int DisplayedConstraintsIncrement = 20;
    /// <summary>
    /// Number of rows shown before the overflow label. A normal rebuild resets it to 10, and each
    /// show-more request raises it by 20.
    /// </summary>
    private int _displayedConstraints = DefaultDisplayedConstraints;
    /// <summary>
    /// Keyed by occurrence ID. Item1 is true when the relation's Order is 2, Item2 is the name, and
    /// Item3 is true for a relation constraint and false for an anchoring occurrence.
    /// </summary>
    private Dictionary<string, Tuple<bool, string, bool>> _constraints;
    private TextLineLabel _cachedTextLabel;
    /// <summary>
    /// Set by HandleDisplayAll and used up by the next SetValue.
    /// </summary>
    private bool _displayedConstraintsIncrease;
    private System.ComponentModel.IContainer components;
    #endregion

        #region Interface methods implementation
    public ConstraintsEditor()
    {
      InitializeComponent();
    }

    public void SetValue(object[] vals, object[] senders)
    {
      if (vals == null)
        return;

      // resetting the last selected id for deletion upon the constraint deletion in right property bar
      _lastSelectedIDForDelete = string.Empty;

      var lastConstraints = _constraints;
      _constraints = new Dictionary<string, Tuple<bool, string, bool>>();

      // Lazy query; it is enumerated both by the equality check and when the new ID set is stored.
      var occIds = senders.Where(occ => occ is BaseOccurrence).Select(occ => ((BaseOccurrence)occ).ID);
      foreach (var val in vals)
        if (val is IEnumerable<IRelation> valueCollection)
          foreach (var constraintValue in valueCollection)
          {
            if (constraintValue == null)
              continue;

            var relatedConstraint = constraintValue.GetObject() as BaseOccConstraint;
            if (relatedConstraint == null) continue;
            var master = constraintValue.Order == 2;
            _constraints[relatedConstraint.ID] = new Tuple<bool, string, bool>(master, relatedConstraint.Name, true);
          }
      var constrsAnchoring = senders.OfType<BaseOccurrence>().Select(occ => occ).Distinct().SelectMany(occ => occ.GetAnchoringOccurrences()).Distinct();

      // These entries are assigned after the relations, so an ID that is both a relation
      // constraint and an anchoring occurrence ends up as an anchor row.
      foreach (var anchoringConstraint in constrsAnchoring)
      {
        _constraints[anchoringConstraint.ID] = new Tuple<bool, string, bool>(false, anchoringConstraint.Name, false);
      }
      // The ID set, the entry count and the entries are compared. A change that keeps all equal does not
      // rebuild, unless a show-more request is pending.
      if (_lastSelectedOccurrenceIDs.SetEquals(occIds) &&
          !_displayedConstraintsIncrease &&
          lastConstraints != null && lastConstraints.Count == _constraints.Count &&
          _constraints.All(c => lastConstraints.TryGetValue(c.Key, out var last) && last.Equals(c.Value)))
        return; //no need for rebuilding, because current occurrences are the same
      _lastSelectedOccurrenceIDs = new HashSet<string>(occIds);
      
      // Example: a show-more request raises the limit from 10 to 30, while any other rebuild sets
      // it back to 10.
      if (_displayedConstraintsIncrease)
      {
        _displayedConstraints += DisplayedConstraintsIncrement;
        _displayedConstraintsIncrease = false;
      }
      else
      {
        _displayedConstraints = DefaultDisplayedConstraints;
      }

      if (_cachedConstraintLineEditControls == null)
        _cachedConstraintLineEditControls = new List<ConstraintLineEdit>();
      if (_cachedAnchorLineEditControls == null)
        _cachedAnchorLineEditControls = new List<AnchorLineEdit>();

      // Every child row is moved into a cache and removed, so PlaceControls starts from an empty
      // panel. The loop runs over a list copy because Controls is changed inside it.
      foreach (var control in Controls.ToList<Control>())
      {
        if (control is ConstraintLineEdit && !_cachedConstraintLineEditControls.Contains(control))
        {
          _cachedConstraintLineEditControls.Add((ConstraintLineEdit)control);
        }
        if (control is AnchorLineEdit && !_cachedAnchorLineEditControls.Contains(control))
        {
          _cachedAnchorLineEditControls.Add((AnchorLineEdit)control);
        }
        if (control is TextLineLabel)
        {
          _cachedTextLabel = (TextLineLabel)control;
        }
        Controls.Remove(control);
      }
      PlaceControls(_constraints);
      SetControlHeight();
    }

    /// <summary>
    /// Meant to run after ValueChanged. It returns null unless a delete button recorded an
    /// occurrence that still exists and has an organizer. Clearing the stored occurrence IDs makes
    /// the next SetValue rebuild instead of skipping.
    /// </summary>
    public IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl)
    {
      if (_lastSelectedIDForDelete == string.Empty) return null;
      var occ = BaseOccurrence.FindInstance(_lastSelectedIDForDelete);
      if (occ == null) return null;
      var org = occ.ParentOrganizer;
      if (org == null) return null;

      CmdDeleteOcc command = new CmdDeleteOcc(org, occ);
      _lastSelectedOccurrenceIDs = new HashSet<string>();
      return command;
    }

    /// <summary>
    /// The selection is copied before ValueChanged is raised and added back afterwards, so handlers
    /// that change the selection do not lose it.
    /// </summary>
    protected virtual void OnValueChanged()
    {
      var conn = BaseOccurrence.FindInstance(_lastSelectedIDForDelete);
      if (conn == null) return;
      var org = conn.ParentOrganizer;
      if (org == null || !org.IsOccRegistered(conn))
        return;

      var occSelected = org.SelectSet.ToList();
      EventHandler handler = ValueChanged;
      handler?.Invoke(this, new EventArgs());
      org.SelectSet.Add(occSelected);
    }

    #endregion
    #region EventHandlers

    public bool ReadOnly
    {
      get { return !Enabled; }
      // Setting true disables the control and setting false enables it.
      set { Enabled = !value; }
    }

    /// <summary>
    /// Replaces the selection with the given occurrence and redraws the current view. It does
    /// nothing when the occurrence is missing or not registered with its organizer.
    /// </summary>
    public void HandleConstrainGoToButton(string id)
    {
      var occ = BaseOccurrence.FindInstance(id);
      if (occ == null) return;
      var org = occ.ParentOrganizer;
      if (org == null || !org.IsOccRegistered(occ))
        return;
      org.SelectSet.Clear();
      org.SelectSet.Add(occ);
      org.CurrentView.Render();
    }

    /// <summary>
    /// The ID is stored before the checks, so it stays recorded even when the occurrence cannot be
    /// found.
    /// </summary>
    public void HandleConstrainDeleteButton(string id)
    {
      _lastSelectedIDForDelete = id;
      var occ = BaseOccurrence.FindInstance(id);
      if (occ == null) return;
      var org = occ.ParentOrganizer;
      if (org == null || !org.IsOccRegistered(occ))
        return;
      OnValueChanged();
    }


    /// <summary>
    /// Needs at least one entry, because the organizer is taken from the first one. It only sets
    /// the flag and fires selection-changed; the limit itself grows when SetValue next runs.
    /// </summary>
    public void HandleDisplayAll()
    {
      _displayedConstraintsIncrease = true;
      var constraint = _constraints.First();
      var conn = BaseOccurrence.FindInstance(constraint.Key);
      if (conn == null) return;
      var org = conn.ParentOrganizer;
      if (org == null || !org.IsOccRegistered(conn))
        return;
      org?.SelectSet.OnSelectionChanged();
    }
    #endregion
    #region HelpingMethods

    /// <summary>
    /// Rows are stacked without gaps, so the panel height is the sum of its children's heights.
    /// </summary>
    private void SetControlHeight()
    {
      int height = 0;
      foreach (Control ctrl in Controls)
        height += ctrl.Height;
      Height = height;
    }

    /// <summary>
    /// Places the constraint controls.
    /// </summary>
    /// <param name="constraints">The constraints.</param>
    private void PlaceControls(Dictionary<string, Tuple<bool, string, bool>> constraints)
    {
      int ctr = 0;
      if (_cachedConstraintLineEditControls == null)
        _cachedConstraintLineEditControls = new List<ConstraintLineEdit>();
      if (_cachedAnchorLineEditControls == null)
        _cachedAnchorLineEditControls = new List<AnchorLineEdit>();
      foreach (var constraint in constraints)
      {
        UserControl ucLineEdit = null;
        // Item3 picks the row type: relation constraints get delete and go-to buttons, while
        // anchors get only a go-to button.
        if (constraint.Value.Item3)
        {
          var constraintLineEdit = GetConstraintLineEditControlFromCache();
          if (constraintLineEdit == null)
          {
            constraintLineEdit = new ConstraintLineEdit();
          }

          constraintLineEdit.InitMe(constraint.Value.Item2, constraint.Key, constraint.Value.Item1,
              HandleConstrainDeleteButton, HandleConstrainGoToButton);


          ucLineEdit = constraintLineEdit;

        }
        else
        {
          var anchorEdit = GetAnchorLineEditControlFromCache();
          if (anchorEdit == null)
          {
            anchorEdit = new AnchorLineEdit();
          }
          anchorEdit.InitMe(constraint.Value.Item2, constraint.Key, constraint.Value.Item1,
              HandleConstrainGoToButton);

          ucLineEdit = anchorEdit;
        }
        Controls.Add(ucLineEdit);
        // Each row is placed at its index times its own height.
        ucLineEdit.Top = ctr * ucLineEdit.Height;
        ucLineEdit.Width = Width;
        ucLineEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        ctr += 1;
        // Rows keep being added until the count exceeds the limit, so one more row than the limit
        // is shown. Example: 15 entries with a limit of 10 give 11 rows and a label reading "+ 4"
        // followed by the localized word.
        if (ctr > _displayedConstraints)
        {
          var txt = "+ " + (constraints.Count - _displayedConstraints - 1).ToString() +
                    " " + Singleton<LRS>.Instance["PropGrid", "pgnConstraints", "Constraints"];
          TextLineLabel ucLine;
          if (_cachedTextLabel == null)
          {
            ucLine = new TextLineLabel(txt, HandleDisplayAll);
          }
          else
          {
            ucLine = _cachedTextLabel;
          }
          // InitMe runs on new and cached labels alike, so the text and the callback are always
          // refreshed.
          ucLine.InitMe(txt, HandleDisplayAll);

          Controls.Add(ucLine);
          ucLine.Top = ctr * ucLine.Height;
          ucLine.Width = Width;
          ucLine.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
          break;
        }
      }
    }

    /// <summary>
    /// Takes the first cached row and removes it from the cache, or returns null when the cache is
    /// empty.
    /// </summary>
    private ConstraintLineEdit GetConstraintLineEditControlFromCache()
    {
      if (_cachedConstraintLineEditControls.Count > 0)
      {
        var constraintLineEditControl = _cachedConstraintLineEditControls[0];
        _cachedConstraintLineEditControls.RemoveAt(0);
        return constraintLineEditControl;
      }
      return null;
    }

    private AnchorLineEdit GetAnchorLineEditControlFromCache()
    {
      if (_cachedAnchorLineEditControls.Count > 0)
      {
        var anchorLineEditControl = _cachedAnchorLineEditControls[0];
        _cachedAnchorLineEditControls.RemoveAt(0);
        return anchorLineEditControl;
      }
      return null;
    }
    #endregion
    #region Dispose
    /// <summary>
    /// Cached rows are not children of the panel, so they are disposed here; rows still in Controls
    /// are disposed along with the base control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (_cachedConstraintLineEditControls != null)
          foreach (var cachedControl in _cachedConstraintLineEditControls)
            cachedControl?.Dispose();
        if (_cachedAnchorLineEditControls != null)
          foreach (var cachedControl in _cachedAnchorLineEditControls)
            cachedControl?.Dispose();
        components?.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    private void InitializeComponent()
    {
      SuspendLayout();
      // ConstraintsEditor
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      Name = "ConstraintsEditor";
      Size = new Size(162, 52);
      ResumeLayout(false);
    }
  }
}
