  /*
   * Shows a project's task list in a bound grid. Users can filter it by a saved configuration,
   * sort it, edit cells, resolve, delete, add custom tasks, and select the tasks' occurrences in
   * the 3D view. The constructor wires a FlexBinding of TaskViewItemModel to the grid, registers
   * one comparer per sortable column, and fills the configuration dropdown from the
   * TaskViewController. OnCreateControl must run before the view is usable: it restores the saved
   * configuration, binds the controller's models and applies the stored sort. Reprocessing goes
   * through the controller, and the view then restores the selected row by task hash and re-sorts.
   * _loaded is false while this runs, so double-click selection does nothing meanwhile.
   */
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Linq;
  using System.Windows.Forms;
  using DevComponents.DotNetBar;
  using QUADATO.Harness.AppCore.Properties;
  using QUADATO.Harness.Common;
  using QUADATO.Harness.Common.Extensions;
  using QUADATO.Harness.Common.LrsSystem;
  using QUADATO.Harness.Common.Utils;
  using QUADATO.Harness.Core;
  using QUADATO.Harness.Core.Common;
  using QUADATO.Harness.Core.Commands;
  using QUADATO.Harness.Core.Events;
  using QUADATO.Harness.Core.Settings;
  using QUADATO.Harness.Core.Tasks;
  using QUADATO.Harness.Graphics.Selection;
  using QUADATO.Harness.Primitives.Grids;
  using QUADATO.Harness.Primitives.Grids.FlexGrid;
  using QUADATO.Harness.Primitives.Grids.FlexGrid.Binding;
  using QUADATO.Harness.ProjectCore;
  using QUADATO.Harness.ProjectCore.Occurrences;
  using C1.Win.C1FlexGrid;
  using QUADATO.Harness.Primitives;
  using QUADATO.Harness.Common.Exceptions;
  using C1.Win.C1FlexGrid.Util;
  using QUADATO.Harness.Actuator.Tasks;
  using QUADATO.Harness.Primitives.Utils;


  namespace QUADATO.Harness.AppCore.Tasks
  {
    /// <summary>
    /// Shows the entire list of tasks and allows users to edit the values.
    /// Developers can provide their own subclass of <see href="QUADATO.Harness.Core.Tasks.TaskInfo">TaskInfo</see>
    /// to encapsulate logic.
    /// </summary>
    public  class TaskView : UserControl
    {
      /// <summary>
      /// Constructor used by <see cref="TaskView" /> Designer.
      /// </summary>
      protected TaskView() : this(null) { }

      /// <summary>
      /// Constructor of the <see cref="TaskView"/> class.
      /// </summary>
      /// <param name="controller">The <see cref="TaskViewController"/>.</param>
      public TaskView(TaskViewController controller)
      {
        // InitializeComponent runs before the designer check so the designer still shows the
        // controls. In the designer the controller is null, so the method returns before anything
        // dereferences it.
        InitializeComponent();
        if (ControlUtils.IsInDesigner()) return;
        _controller = controller;
        _organizer = _controller.Organizer;
        // The controller's silent begin/end events bracket the grid in BeginUpdate/EndUpdate, so a
        // bulk change to the task list repaints once instead of once per item.
        _controller.Tasks.BeginSilent += OnBeginSilent;
        _controller.Tasks.EndSilent += OnEndSilent;

        // Registers a strikeout, gray-text copy of the Normal style under RESOLVEDSTYLE_ID. The
        // "_Alt" variant copies that style but takes the alternate row back color.
        var alarmNoneStyle = flexTask.Styles.Add(RESOLVEDSTYLE_ID, flexTask.Styles.Normal);
        Font font = new Font(alarmNoneStyle.Font, FontStyle.Strikeout);
        alarmNoneStyle.Font = font;
        alarmNoneStyle.ForeColor = SystemColors.GrayText;
        flexTask.Styles.Add(RESOLVEDSTYLE_ID+"_Alt", alarmNoneStyle).BackColor = flexTask.Styles.Alternate.BackColor;

        // Clicks on cells are routed to _grid_Click. The first SetComparison has no column name;
        // the later ones are keyed to grid column names, and Sort picks among them by the column
        // name it receives.
        _binding = new FlexBinding<TaskViewItemModel>{OnCellClicked=_grid_Click}
                           .BindGrid(flexTask)
                           .SetComparison((a, b) =>
                           {
                             // The default order is Type, then Entity, then Message, with null
                             // text compared as "". Example: two tasks of equal Type with entities
                             // null and "A" compare as "" versus "A", so the null-entity task
                             // sorts first.
                             var result = a.Info.Type.CompareTo(b.Info.Type);
                             if (result == 0)
                               result = (a.Info.Entity ?? "").CompareTo(b.Info.Entity ?? "");
                             if (result == 0)
                               result = (a.Info.Message ?? "").CompareTo(b.Info.Message ?? "");
                             return result;
                           })
                           .SetComparison((a, b) =>
                           {
                             // The "Image" column reuses the same Type, Entity, Message order as
                             // the default comparer.
                             var result = a.Info.Type.CompareTo(b.Info.Type);
                             if (result == 0)
                               result = (a.Info.Entity ?? "").CompareTo(b.Info.Entity ?? "");
                             if (result == 0)
                               result = (a.Info.Message ?? "").CompareTo(b.Info.Message ?? "");
                             return result;
                                          }, "Image")
                           .SetComparison((a, b) =>
                           {
                             // Entity leads here, and a null entity sorts as an empty string.
                             var result = (a.Info.Entity ?? "").CompareTo(b.Info.Entity ?? "");
                             // The tie-breaks follow the same Type-then-Message pattern as the
                             // default comparer.
                             if (result == 0)
                               result = a.Info.Type.CompareTo(b.Info.Type);
                             if (result == 0)
                               result = (a.Info.Message ?? "").CompareTo(b.Info.Message ?? "");
                             return result;
                           }, "Entity")
                           .SetComparison((a, b) =>
                           {
                             // The "Edit" column orders by Resolved first. bool.CompareTo puts
                             // false before true, so unresolved tasks lead in ascending order, and
                             // Type, Entity and Message break ties.
                             var result = a.Info.Resolved.CompareTo(b.Info.Resolved);
                             if (result == 0)
                               result = a.Info.Type.CompareTo(b.Info.Type);
                             if (result == 0)
                               result = (a.Info.Entity ?? "").CompareTo(b.Info.Entity ?? "");
                             if (result == 0)
                               result = (a.Info.Message ?? "").CompareTo(b.Info.Message ?? "");
                             return result;
                           }, "Edit")
                           .SetComparison((a, b) =>
                           {
                             // The "Message" column sorts by message text, with Type and then
                             // Entity as tie-breaks.
                             var result = (a.Info.Message ?? "").CompareTo(b.Info.Message ?? "");
                             if (result == 0)
                              result = a.Info.Type.CompareTo(b.Info.Type);
                             if (result == 0)
                               result = (a.Info.Entity ?? "").CompareTo(b.Info.Entity ?? "");
                             return result;
                           }, "Message");

        // LoadCombo needs _controller, so it has to follow the designer check and the controller
        // assignment.
        LoadCombo();
        flexTask.DrawMode = DrawModeEnum.OwnerDraw;
        flexTask.ShowButtons= ShowButtonsEnum.Always;
        flexTask.DoubleClick += flexTask_DoubleClick;
        flexTask.MouseEnterCell += flexTask_MouseEnterCell;
        flexTask.MouseLeaveCell += flexTask_MouseLeaveCell;
        flexTask.BeforeSort += flexTask_BeforeSort;

        flexTask.Load2007Style();
        flexTask.ShowCellLabels = false;
        // This registration is removed in Dispose, so the singleton event provider does not keep
        // calling a disposed view.
        Singleton<EventProvider>.Instance.Register(NamedEvents.SelectedVariantChanged, OnSelectedVariantChanged);
      }

      /// <summary>
      /// BeforeProcessTask is raised at the start of biResolve_Click, and AfterProcessTask is
      /// raised in its finally block whether or not resolving succeeds.
      /// </summary>
      public event EventHandler BeforeProcessTask;

      public event EventHandler AfterProcessTask;
      private void OnEndSilent(object sender, EventArgs e)
      {
        flexTask.EndUpdate();
      }

      private void OnBeginSilent(object sender, EventArgs e)
      {
        flexTask.BeginUpdate();
      }

      /// <summary>
      /// Acts only on a click in the "Edit" column of a resolvable task. It focuses the row, shows
      /// occurrence tasks in the tree view, marks custom tasks resolved and the document modified,
      /// runs the resolve path, and then recomputes the context menu button states.
      /// </summary>
      private void _grid_Click(TaskViewItemModel tm, string name)
      {
        TaskInfo ti=tm?.Info;
        if (ti == null) return;

        if (!ti.IsResolvable || name != "Edit") return;

        flexTask.Select(flexTask.Row,1);
        if (ti is OccTaskInfo occTI) occTI.SelectOccInTreeView();
        if (ti.Type == TASK_TYPE.CUSTOM)
        {
          ti.Resolved = true;
          _organizer.OnDataModified(new DocChangedEventArg());
        }

        biResolve_Click(null,EventArgs.Empty);
        // Called with null arguments only so that the enabled states of Resolve, Edit and Delete
        // match the new selection.
        contextMenuBar1_ItemClick(null,null);
      }

      protected override void Dispose(bool disposing)
      {
        // Deregistration happens even when disposing is false, because the singleton still holds
        // the handler.
        Singleton<EventProvider>.Instance.DeRegister(NamedEvents.SelectedVariantChanged, OnSelectedVariantChanged);
        // components is non-null only after InitializeComponent. The grid handlers and the binding
        // are released on that branch only.
        if (disposing && (components != null))
        {
          _binding?.Dispose();
          _binding = null;
          flexTask.DoubleClick -= flexTask_DoubleClick;
          flexTask.MouseEnterCell -= flexTask_MouseEnterCell;
          flexTask.MouseLeaveCell -= flexTask_MouseLeaveCell;
          flexTask.BeforeSort -= flexTask_BeforeSort;
          components.Dispose();
        }
        base.Dispose(disposing);
      }

      void flexTask_MouseLeaveCell(object sender, RowColEventArgs e)
      {
        toolTip1.Hide(this.flexTask);
      }

      private TaskViewController _controller;
      TaskInfo _lastTI;

      void flexTask_MouseEnterCell(object sender, EventArgs e)
      {
        C1FlexGrid g = flexTask;
        int col = g.MouseCol;
        int row = g.MouseRow;
        // Row 0 is skipped, and no hint is shown while biResolve_Click has set _preventTooltip.
        if (g.MouseCol == -1 || g.MouseRow < 1 || _preventTooltip)
          return;
        // The resolve hint appears only over column index 2, and only for rows whose task is
        // resolvable.
        if (col == 2 && _binding.GetRowData(row).Info.IsResolvable)
        {
          Point p = g.PointToClient(MousePosition);
          p.Offset(16, 16); // show tip slightly below mouse
          toolTip1.Show(Singleton<LRS>.Instance["Controls", "res_task", "Resolve task"], g, p);
        }
      }

      /// <summary>
      /// Loads all configurations (mainly filters for task display) to the designated variant dropdown.
      /// </summary>
      void LoadCombo()
      {
        // Replaces the items with the controller's configuration names and then pushes the current
        // selection back into the controller. With no selection, SelectedConfig becomes null.
        cmbVariants.Items.Clear();
        cmbVariants.Items.AddRange(_controller.GetConfigsList().ToArray());
        _controller.SelectedConfig = GetSelectedItem();
      }

      protected override void OnCreateControl()
      {
        base.OnCreateControl();
        // apply preferences and settings
        flexTask.Height = Height - flexTask.Top - 2;
        // Restores the saved configuration index only if it is in range. Example: a saved index of
        // 3 with two items fails the check, SelectedItem stays null, and the fallback index 1 is
        // used.
        if (cmbVariants.Items.Count > StudioSettings.Instance.TaskSelectedConfiguration)
          cmbVariants.SelectedItem = cmbVariants.Items[StudioSettings.Instance.TaskSelectedConfiguration];
        if (cmbVariants.SelectedItem == null)
          cmbVariants.SelectedIndex = 1; // has been taken from the settings before
        cmbVariants.Refresh(); //when called in "OnLoad", it does not display
        // _loaded is set before binding, so double-click selection works from here on. BindData
        // must precede SortData, which sorts the bound models.
        _loaded = true;
        _binding.BindData(_controller.TaskModels);
        SortData();
      }

      /// <summary>
      /// Restores the sort from the application settings.
      /// </summary>
      void LoadSort()
      {
        // The stored sort is read only once. After that, _sortColumn is kept current by
        // flexTask_BeforeSort. With nothing saved, the defaults give column 0 ascending.
        if (_sortColumn != null) return;
        _sortColumn=flexTask.Cols[UIFormSet.LoadInt(_taskViewSortColId, 0)];
        _sortColumn.Sort = UIFormSet.LoadBool(_taskViewSortAscendingId,true)
                             ? SortFlags.Ascending
                             : SortFlags.Descending;
      }

      void SortData()
      {
        LoadSort();
        // Sorts by column name, so the comparer registered for that name is chosen; an
        // unregistered name falls to the binding's own handling.
        _binding.Sort(_sortColumn.Name,_sortColumn.Sort==SortFlags.Ascending);
      }


      /// <summary>
      /// Gets the selected configuration.
      /// </summary>
      /// <returns>The selected configuration.</returns>
      public string GetSelectedItem()
      {
        // Returns null with no selection, which LoadCombo then passes to the controller as the
        // selected configuration.
        if (cmbVariants.SelectedIndex == -1) return null;
        return cmbVariants.SelectedItem.ToString();
      }

      public void ProcessTasks(bool markOnly, CommandInvoker invoker=null)
      {
        // Pending messages are processed before and after focusing the first data row. The wait
        // cursor covers only the actual processing.
        Application.DoEvents();
        if (flexTask.Row==-1 && flexTask.Rows.Count > flexTask.Rows.Fixed)
          flexTask.Select(flexTask.Rows.Fixed, 1); // select first row if nothing else selected because DoEvents may trigger this later and cause flickering
        Application.DoEvents();
        FindForm().Cursor = Cursors.WaitCursor;
        // The task types and custom filters come from the controller's active configuration.
        ProcessTasks(_controller.GetSelectedTaskTypes(), _controller.GetCustomFilter(), markOnly, invoker);
        FindForm().Cursor = Cursors.Default;
      }

      public void ProcessTasks(TASK_TYPE what, List<string> customfilters, bool markOnly, CommandInvoker invoker = null)
      {
        // _loaded stays false during processing so a double-click in the meantime selects nothing.
        // The selected task is remembered by its hash string, because row indexes change when the
        // list is rebuilt.
        _loaded = false;
        _sel_Task = null;
        if (flexTask.Row > 0)
        {
          TaskViewItemModel tm = _binding.GetSelectedData().FirstOrDefault();
          if (tm != null)
            _sel_Task = tm.Info.GetHashString();
        }

        // Visibility is recomputed before and after processing inside a BeginUpdate/EndUpdate
        // pair, so the filter applies to both the old and the new task set.
        SetVisibility();

        _controller.ProcessTasks(what, customfilters, markOnly, invoker);

        SetVisibility();

        // After processing, the method scans the data rows for a task with the saved hash and
        // focuses the first match. If none matches, the grid keeps whatever row it has.
        if (_sel_Task != null)
        {
          for (int row = flexTask.Rows.Fixed; row < flexTask.Rows.Count; row++)
          {
            if (_binding.GetRowData(row).Info.GetHashString()==_sel_Task)
            {
              flexTask.Row = row;
              break;
            }
          }
        }

        SortData();
        _loaded = true;
      }

      void biProcess_Task(object sender, EventArgs e)
      {
        // A full run (markOnly false) refreshes the alternating row styles, re-sorts, and redraws
        // the sort glyph for the active column.
        ProcessTasks(false, null);
        flexTask.RedrawAllRowsAlternationStyle();

        SortData();
        flexTask.ShowSortAt(_sortColumn.Sort, _sortColumn.Index);
      }

      void biAddCustom_Click(object sender, EventArgs e)
      {
        LRS lrs = Singleton<LRS>.Instance;
        // Asks for the task text in a rename dialog and stops if the user cancels.
        RenameEntity rn = new RenameEntity(CustomTaskInfo.DefaultTextLrs, lrs["Designer", "add_user_task", "Add User Task"], lrs["Message","Message"] + ":");
        if (rn.ShowDialog(flexTask)!=DialogResult.OK)
          return;
        var res = _controller.AddCustomTask(rn.GetName());
        // The non-short-circuit & evaluates both operands. Visibility and settings are refreshed
        // only when the dropdown is not at index 0 and the controller reports that the task was
        // added.
        if (cmbVariants.SelectedIndex != 0 & res)
        {
          SetVisibility();
          SaveSettings();
        }
        // Scrolls to the last grid row and selects its cell in column index 3. The document is
        // then flagged as modified.
        flexTask.ShowCell(flexTask.Rows.Count-1,2);
        flexTask.Select(flexTask.Rows.Count- 1,3);
        _organizer?.OnDataModified(new DocChangedEventArg());
      }

      void SetVisibility()
      {
        flexTask.BeginUpdate();
        _controller.SetModelsVisibility();
        flexTask.EndUpdate();
      }

      void bitwEdit_Click(object sender, EventArgs e)
      {
        // Editing starts only on a data row, never on a fixed header row.
        if (flexTask.Row >= flexTask.Rows.Fixed)
          flexTask.StartEditing(flexTask.Row,3);
      }

      void bitwDelete_Click(object sender, EventArgs e)
      {
        // Null models are dropped and the rest are snapshotted with ToArray. The Info projection
        // is still lazy and runs when DeleteTasks enumerates it.
        var selected = _binding.GetSelectedData()
                               .WhereNotNull().ToArray()
                               .Select(m => m.Info);
        _controller.DeleteTasks(selected);
      }

      /// <summary>
      /// Selects the occurrences of the selected tasks.
      /// </summary>
      void SelectTaskIn3d()
      {
        // Does nothing until the view has loaded or while tasks are being processed. _lastTI keeps
        // the focused row's task.
        if (!_loaded)
          return;

        TaskInfo ti = _binding.GetRowData(flexTask.Row).Info;
        _lastTI = ti;

        // Change notifications are off while the selection set is cleared and refilled, so one
        // OnSelectionChanged and one render happen at the end instead of one per occurrence.
        _organizer.SelectSet.RaiseSelChanged = false;
        _organizer.SelectSet.Clear();
        flexTask.ForAllSelected(R =>
        {
          ti = _binding.GetRowData(R.Index).Info;
          // Tasks with a null or empty ID list add nothing to the selection set, but their
          // OnDoubleClick still runs.
          if (ti!=null && ti.IDForSelectSet != null && ti.IDForSelectSet.Count != 0)
          {
            foreach (string ID in ti.IDForSelectSet)
            {
              var inst = SelfControler<BaseOccurrence>.FindInstance(ID);
              // An occurrence is added only if it is found by its ID, is registered with the
              // organizer, and the select set accepts it.
              if (inst != null && _organizer.IsOccRegistered(inst) && _organizer.SelectSet.CanSelect(inst, false))
              {
                _organizer.SelectSet.Add(inst);
              }
            }
          }
          ti?.OnDoubleClick(_controller.CmdInvoker);
        });
        _organizer.SelectSet.RaiseSelChanged = true;
        _organizer.SelectSet.OnSelectionChanged();
        _organizer.CurrentView.Render();
      }

      /// <summary>
      /// Saves the configuration to the selected configuration.
      /// </summary>
      private void SaveSettings()
      {
        // Persists both the configuration set and the dropdown index, which OnCreateControl and
        // OnSelectedVariantChanged read back.
        StudioSettings.Instance.TaskConfigurations = _controller.Configs.Clone();
        StudioSettings.Instance.TaskSelectedConfiguration = cmbVariants.SelectedIndex;
      }

      void flexTask_DoubleClick(object sender, System.EventArgs e)
      {
        // Clicks that the grid does not report as landing on data are ignored.
        if (flexTask.DoubleClickOnData()) SelectTaskIn3d();
      }

      void flexTask_KeyUp(object sender, KeyEventArgs e)
      {
        // The Delete key removes the selected tasks, and F5 reruns full processing. Both mark the
        // key as handled.
        if (e.KeyCode == Keys.Delete)
        {
          bitwDelete_Click(null, null);
          e.Handled = true;
        }
        else if (e.KeyCode == Keys.F5)
        {
          biProcess_Task(this, EventArgs.Empty);
          e.Handled = true;
        }
      }

      void flexTask_BeforeSort(object sender, SortColEventArgs e)
      {
        // Records the clicked column and stores its index and current direction under the settings
        // keys that LoadSort reads. Handled is set so the grid's built-in sort does not run.
        _sortColumn=flexTask.Cols[e.Col];
        UIFormSet.SaveValue(_taskViewSortColId, _sortColumn.Index);
        UIFormSet.SaveValue(_taskViewSortAscendingId,_sortColumn.Sort == SortFlags.Ascending);
        flexTask.ShowSortAt(_sortColumn.Sort, _sortColumn.Index);
        e.Handled = true;
      }

      void flexTask_BeforeEdit(object sender, System.ComponentModel.CancelEventArgs e)
      {
        // Wired to the grid's BeforeChange event: a change is cancelled when the row's task is not
        // editable.
        var fg = sender as FlexFlexGrid;
        if (!_binding.GetRowData(fg.Row).Info.Editable)
          e.Cancel = true;
      }

      void flexTask_AfterEdit(object sender, RowColEventArgs e)
      {
        // Only persistent tasks flag the document as modified after an edit.
        if (_binding.GetRowData(e.Row).Info.PersistentTask && _organizer!=null)
          _organizer.OnDataModified(new DocChangedEventArg());
      }

      void biResolve_Click(object sender, EventArgs e)
      {
        // Hides any visible hint and suppresses new ones while the task is being resolved.
        toolTip1.Hide(flexTask);
        _preventTooltip = true;
        BeforeProcessTask?.Invoke(this,EventArgs.Empty);
        try
        {
          var taskModel = _binding.GetRowData(flexTask.Row);
          if (taskModel == null) return;

          // Custom tasks are marked resolved through the model and the document is flagged as
          // modified.
          if (taskModel.Info.Type == TASK_TYPE.CUSTOM)
          {
            taskModel.IsResolved = true;
            _organizer.OnDataModified(new DocChangedEventArg());
          }

          // Execution is attempted only for AddOccTasks or when at least one referenced occurrence
          // still exists. Otherwise the task list is just re-marked.
          if (taskModel.Info as AddOccTasks!=null || SelfControler<BaseOccurrence>.FindInstancesOneAtLeast(taskModel.Info.IDForSelectSet))
          {
            // A successful Execute triggers a mark-only reprocess with a fresh invoker that has an
            // unlimited undo depth, and then broadcasts CommandExecuted.
            if (taskModel.Info.Execute(_controller.CmdInvoker))
            {
              CommandInvoker invoker=new CommandInvoker {UndoSteps = Int32.MaxValue};
              ProcessTasks(true, invoker);
              Singleton<EventProvider>.Instance.Invoke(NamedEvents.CommandExecuted, null);
            }
          }
          else
            ProcessTasks(true, null);
          // If reprocessing left no focused row, the first data row is focused when one exists.
          if (flexTask.Row == -1)
          {
            if (flexTask.Rows.Count > flexTask.Rows.Fixed)
              flexTask.Row = flexTask.Rows.Fixed;
            else
              flexTask.Row = -1;
          }
        }
        catch (MultiLangException)
        {
          // A MultiLangException propagates to the caller. Any other exception ends the resolve
          // quietly. AfterProcessTask fires in both cases.
          throw;
        }
        catch (Exception) { }
        finally
        {
          AfterProcessTask?.Invoke(this,EventArgs.Empty);
        }
        _preventTooltip = false;
      }

      void contextMenuBar1_ItemClick(object sender, EventArgs e)
      {
        // Counts selected data rows but stops at 2, because only zero, one or many matters.
        // Example: three selected rows give 2, so Resolve and Edit are disabled while Delete and
        // Select all are enabled. An exception leaves the previous button states.
        int selectionCount = 0;
        bool resolveBtState = false;
        bool editCellBtState = false;
        try
        {
          var rows=((RowColCollection)flexTask.Rows);
          for (int i = rows.Fixed; i < rows.Count; i++)
          {
            if (flexTask.Rows[i].Selected)
              selectionCount ++;
            if (selectionCount == 2)
              break;
          }

          if (selectionCount == 1)
          {
            TaskInfo ti = _binding.GetRowData(flexTask.Row).Info;
            // Resolve needs exactly one selected task that is resolvable and not yet resolved.
            // Edit needs exactly one editable task.
            if (ti.IsResolvable && !ti.Resolved)
              resolveBtState = true;
            editCellBtState = ti.Editable;
          }
          biResolve.Enabled = resolveBtState;
          bitwEdit.Enabled = editCellBtState;
          bitwDelete.Enabled = btnSelectAll.Enabled =selectionCount > 0;
        }
        catch (System.Exception)
        {
        }
      }

      void contextMenuBar1_PopupShowing(object sender, EventArgs e)
      {
        // Both popup entry points recompute the menu states before the menu is shown.
        contextMenuBar1_ItemClick(null, null);
      }

      void buttonItem1_PopupShowing(object sender, EventArgs e)
      {
        contextMenuBar1_ItemClick(null, null);
      }

      void cmbVariants_SelectedIndexChanged(object sender, EventArgs e)
      {
        // The settings are saved before the controller switches configuration, and the visible
        // rows are then refiltered.
        SaveSettings();
        _controller.ChangeActiveConfiguration(GetSelectedItem());
        SetVisibility();
      }

      /// <summary>
      /// Called when the selected variant was changed. The filter dropdown box is updated from the settings.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      void OnSelectedVariantChanged(object sender, EPEventArg e)
      {
        // Uses the same in-range check and index 1 fallback as OnCreateControl.
        if (cmbVariants.Items.Count>StudioSettings.Instance.TaskSelectedConfiguration)
          cmbVariants.SelectedItem = cmbVariants.Items[StudioSettings.Instance.TaskSelectedConfiguration];
        if (cmbVariants.SelectedItem == null)
          cmbVariants.SelectedIndex = 1; // has been taken from the settings before
        cmbVariants.Refresh();
      }

      void btnConfig_Click(object sender, EventArgs e)
      {
        // The dialog edits a clone, so the controller's configurations change only on OK. The
        // dropdown is then reloaded and set to the dialog's choice, or to index 0.
        StringListDict tempconfig=_controller.Configs.Clone();
        string selConfId = cmbVariants.SelectedItem?.ToString() ?? "";
        TaskFilterForm dia = new TaskFilterForm(tempconfig, selConfId);
        if (dia.ShowDialog() == DialogResult.OK)
        {
          _controller.Configs.Clear();
          _controller.Configs = tempconfig;
          LoadCombo();
          if (dia.SelectedConf == null)
            cmbVariants.SelectedIndex = 0;
          else
            cmbVariants.SelectedItem = dia.SelectedConf;
        }
      }

      void btnSelectAll_Click(object sender, EventArgs e)
      {
        flexTask.SelectAll();
      }

      /// <summary>
      /// Builds the toolbar, the context menu and the grid, and wires their events. The grid sits
      /// inside panel1, and buttonItem1 becomes its context menu through SetContextMenuEx.
      /// </summary>
      void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskView));
            barTasks = new DevComponents.DotNetBar.Bar();
            biFind = new DevComponents.DotNetBar.ButtonItem();
            biAddCustom = new DevComponents.DotNetBar.ButtonItem();
            cmbVariants = new DevComponents.DotNetBar.ComboBoxItem();
            btnConfig = new DevComponents.DotNetBar.ButtonItem();
            contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
            buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            biResolve = new DevComponents.DotNetBar.ButtonItem();
            bitwDelete = new DevComponents.DotNetBar.ButtonItem();
            bitwEdit = new DevComponents.DotNetBar.ButtonItem();
            btnSelectAll = new DevComponents.DotNetBar.ButtonItem();
            flexTask = new FlexFlexGrid();
            panel1 = new System.Windows.Forms.Panel();
            langRes1 = new LangRes(components);
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            ((System.ComponentModel.ISupportInitialize)barTasks).BeginInit();
            ((System.ComponentModel.ISupportInitialize)contextMenuBar1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)flexTask).BeginInit();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)langRes1).BeginInit();
            SuspendLayout();
            // 
            // barTasks
            // 
            barTasks.CanCustomize = false;
            barTasks.Dock = System.Windows.Forms.DockStyle.Top;
            barTasks.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { biFind, biAddCustom, cmbVariants, btnConfig });
            barTasks.Location = new System.Drawing.Point(0, 0);
            langRes1.SetLRSable(barTasks, LRSOption.Translate);
            barTasks.Name = "barTasks";
            barTasks.Size = new System.Drawing.Size(627, 28);
            barTasks.Stretch = true;
            barTasks.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            barTasks.TabIndex = 1;
            barTasks.TabStop = false;
            barTasks.Text = "bar1";
            // 
            // biFind
            // 
            biFind.Icon = ((System.Drawing.Icon)(resources.GetObject("biFind.Icon")));
            langRes1.SetLRSable(biFind, LRSOption.Translate);
            biFind.Name = "biFind";
            biFind.Text = "Process";
            biFind.Tooltip = "Perform task processing";
            biFind.Click += new System.EventHandler(biProcess_Task);
            // 
            // biAddCustom
            // 
            biAddCustom.Icon = ((System.Drawing.Icon)(resources.GetObject("biAddCustom.Icon")));
            langRes1.SetLRSable(biAddCustom, LRSOption.Translate);
            biAddCustom.Name = "biAddCustom";
            biAddCustom.Text = "Add custom";
            biAddCustom.Tooltip = "Add a custom task";
            biAddCustom.Click += new System.EventHandler(biAddCustom_Click);
            // 
            // cmbVariants
            // 
            cmbVariants.BeginGroup = true;
            cmbVariants.ComboWidth = 85;
            cmbVariants.DropDownHeight = 106;
            cmbVariants.ItemHeight = 17;
            langRes1.SetLRSable(cmbVariants, LRSOption.Translate);
            cmbVariants.Name = "cmbVariants";
            cmbVariants.Stretch = true;
            cmbVariants.Tooltip = "Predefined filters";
            cmbVariants.SelectedIndexChanged += new System.EventHandler(cmbVariants_SelectedIndexChanged);
            // 
            // btnConfig
            // 
            btnConfig.Icon = Resources.btnConfig_Icon;
            langRes1.SetLRSable(btnConfig, LRSOption.Translate);
            btnConfig.Name = "btnConfig";
            btnConfig.Text = "Configure";
            btnConfig.Tooltip = "Configure filters";
            btnConfig.Click += new System.EventHandler(btnConfig_Click);
            // 
            // contextMenuBar1
            // 
            contextMenuBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { buttonItem1 });
            contextMenuBar1.Location = new System.Drawing.Point(428, 24);
            langRes1.SetLRSable(contextMenuBar1, LRSOption.Translate);
            contextMenuBar1.Name = "contextMenuBar1";
            contextMenuBar1.Size = new System.Drawing.Size(152, 25);
            contextMenuBar1.Stretch = true;
            contextMenuBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            contextMenuBar1.TabIndex = 2;
            contextMenuBar1.TabStop = false;
            contextMenuBar1.Tag = "#nolrs";
            contextMenuBar1.Text = "contextMenuBar1";
            contextMenuBar1.PopupShowing += new System.EventHandler(contextMenuBar1_PopupShowing);
            contextMenuBar1.ItemClick += new System.EventHandler(contextMenuBar1_ItemClick);
            // 
            // buttonItem1
            // 
            buttonItem1.AutoExpandOnClick = true;
            langRes1.SetLRSable(buttonItem1, LRSOption.Translate);
            buttonItem1.Name = "buttonItem1";
            buttonItem1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { biResolve, bitwDelete, bitwEdit, btnSelectAll });
            buttonItem1.Tag = "#nolrs";
            buttonItem1.Text = "buttonItem1";
            buttonItem1.PopupShowing += new System.EventHandler(buttonItem1_PopupShowing);
            // 
            // biResolve
            // 
            biResolve.Image = Resources._16_ResolveTask;
            langRes1.SetLRSable(biResolve, LRSOption.Translate);
            biResolve.Name = "biResolve";
            biResolve.Text = "Resolve Task";
            biResolve.Click += new System.EventHandler(biResolve_Click);
            // 
            // bitwDelete
            // 
            bitwDelete.BeginGroup = true;
            bitwDelete.Image = ((System.Drawing.Image)(resources.GetObject("bitwDelete.Image")));
            langRes1.SetLRSable(bitwDelete, LRSOption.Translate);
            bitwDelete.Name = "bitwDelete";
            bitwDelete.Text = "Delete";
            bitwDelete.Click += new System.EventHandler(bitwDelete_Click);
            // 
            // bitwEdit
            // 
            bitwEdit.Image = ((System.Drawing.Image)(resources.GetObject("bitwEdit.Image")));
            langRes1.SetLRSable(bitwEdit, LRSOption.Translate);
            bitwEdit.Name = "bitwEdit";
            bitwEdit.Text = "Edit";
            bitwEdit.Click += new System.EventHandler(bitwEdit_Click);
            // 
            // btnSelectAll
            // 
            btnSelectAll.BeginGroup = true;
            langRes1.SetLRSable(btnSelectAll, LRSOption.Translate);
            btnSelectAll.Name = "btnSelectAll";
            btnSelectAll.Text = "Select all";
            btnSelectAll.Click += new System.EventHandler(btnSelectAll_Click);
            // 
            // flexTask
            // 
            flexTask.AllowDeselect = true;
            flexTask.AllowDragging = AllowDraggingEnum.None;
            flexTask.BackColor = Color.WhiteSmoke;
            flexTask.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            flexTask.ColumnInfo = "3,0,0,0,0,85,Columns:0{Caption:\"zxc\";Style:\"ComboList:\"\"...\"\";\";}\t1{Caption:\"abc\";Style:\"ComboList:\"\"a|b|c\"\";\";}\t";
            contextMenuBar1.SetContextMenuEx(flexTask, buttonItem1);
            flexTask.Dock = System.Windows.Forms.DockStyle.Fill;
            flexTask.ExtendLastCol = true;
            flexTask.FocusRect = FocusRectEnum.None;
            flexTask.Location = new System.Drawing.Point(0, 0);
            langRes1.SetLRSable(flexTask, LRSOption.Translate);
            flexTask.Name = "flexTask";
            flexTask.Rows.Count = 5;
            flexTask.Rows.DefaultSize = 17;
            flexTask.SelectionMode = SelectionModeEnum.ListBox;
            flexTask.ShowButtons = ShowButtonsEnum.Always;
            flexTask.ShowCellLabels = true;
            flexTask.Size = new System.Drawing.Size(627, 299);
            flexTask.StyleInfo = resources.GetString("flexTask.StyleInfo");
            flexTask.TabIndex = 0;
            flexTask.BeforeSort += flexTask_BeforeSort;
            flexTask.KeyUp += flexTask_KeyUp;
            flexTask.BeforeChange += flexTask_BeforeEdit;
            flexTask.AfterEdit += flexTask_AfterEdit;
            // 
            // panel1
            // 
            panel1.Controls.Add(flexTask);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(0, 28);
            langRes1.SetLRSable(panel1, LRSOption.Translate);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(627, 299);
            panel1.TabIndex = 3;
            // 
            // langRes1
            // 
            langRes1.ControlClass = "TaskView";
            langRes1.Namespace = "Designer";
            langRes1.Parent = this;
            // 
            // toolTip1
            // 
            langRes1.SetLRSable(toolTip1, LRSOption.Translate);
            //
            // TaskView
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(contextMenuBar1);
            Controls.Add(panel1);
            Controls.Add(barTasks);
            langRes1.SetLRSable(this, LRSOption.Translate);
            Name = "TaskView";
            Size = new System.Drawing.Size(627, 327);
            ((System.ComponentModel.ISupportInitialize)barTasks).EndInit();
            ((System.ComponentModel.ISupportInitialize)contextMenuBar1).EndInit();
            ((System.ComponentModel.ISupportInitialize)flexTask).EndInit();
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)langRes1).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Settings keys that flexTask_BeforeSort writes and LoadSort reads.
        /// </summary>
        private const string _taskViewSortColId = "taskViewSortCol";
      private const string _taskViewSortAscendingId = "taskViewSortAscendingCol";
      /// <summary>
      /// True only after OnCreateControl and outside ProcessTasks; SelectTaskIn3d checks it.
      /// </summary>
      private bool _loaded;
      /// <summary>
      /// Hash string of the task selected before processing, used to find and reselect its row
      /// afterwards.
      /// </summary>
      private string _sel_Task;
      /// <summary>
      /// Null until LoadSort or flexTask_BeforeSort sets it.
      /// </summary>
      private Column _sortColumn;
      private FlexBaseOrganizer _organizer;
      private FlexBinding<TaskViewItemModel> _binding;
      /// <summary>
      /// Set to true only while biResolve_Click runs, to keep the resolve hint hidden.
      /// </summary>
      private bool _preventTooltip = false;


      /// <summary>
      /// Name of the grid style registered in the constructor, with a companion style under the
      /// same name plus "_Alt".
      /// </summary>
      internal const string RESOLVEDSTYLE_ID = "x_resolved";

      private System.ComponentModel.IContainer components;
      private FlexFlexGrid flexTask;
      private DevComponents.DotNetBar.Bar barTasks;
      private DevComponents.DotNetBar.ButtonItem biAddCustom;
      private DevComponents.DotNetBar.ButtonItem biFind;
      private DevComponents.DotNetBar.ContextMenuBar contextMenuBar1;
      private DevComponents.DotNetBar.ButtonItem buttonItem1;
      private DevComponents.DotNetBar.ButtonItem bitwDelete;
      private DevComponents.DotNetBar.ButtonItem bitwEdit;
      private DevComponents.DotNetBar.ButtonItem btnSelectAll;
      private System.Windows.Forms.Panel panel1;
      private DevComponents.DotNetBar.ButtonItem biResolve;
      private DevComponents.DotNetBar.ComboBoxItem cmbVariants;
      private DevComponents.DotNetBar.ButtonItem btnConfig;
      private LangRes langRes1;
      private System.Windows.Forms.ToolTip toolTip1;
  }
}
