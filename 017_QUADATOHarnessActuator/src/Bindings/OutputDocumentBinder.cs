/*
 * Shows a list of output documents in a tree grid, one row per document. Only the DoOutput check
 * column is editable, and a hidden column holds each row's document type, which GetRow uses to map
 * types back to rows. After the base fill, DataIterate moves per-entity export rows under their
 * matching harness or cable-unit 3D export rows as collapsed child nodes that share the same data
 * object. The check and uncheck commands and cell edits write DoOutput into the data, keep Pdf and
 * SinglePagePdf from both being switched on, and push a parent's flag down to its children. Types
 * in _disabledDocumentTypes are locked: their rows get a disabled style, edits to their DoOutput
 * cell are cancelled, and the style is applied again after each rebind in this class.
 */
using C1.Win.C1FlexGrid;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Primitives.Grids;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.Primitives.Grids.FlexGrid.Binders;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using System;
using System.Collections.Generic;
using System.Linq;
using L = QUADATO.Harness.Common.LrsSystem.LRS;

namespace QUADATO.Harness.Actuator.Bindings
{
  public class OutputDocumentBinder: FlexBinderRowEditable<IReportable<OutputDocument>, OutputDocument>
  {

    /// <summary>
    /// These names serve both as column names and as the keys used to read and write cells by
    /// column, so a renamed constant changes both at once.
    /// </summary>
    protected const string COL_NAME_OUTPUT = "Output";
    protected const string COL_NAME_SCHEMA = "Schema";
    protected const string COL_NAME_LANG = "Lang";
    protected const string COL_NAME_DOOUTPUT = "DoOutput";
    protected const string COL_NAME_OUTPUTTYPE = "OutputeType";

    /// <summary>
    /// Document types whose rows are locked; filled by DisableRow when add is true and read by the
    /// check, uncheck, edit and coupling logic.
    /// </summary>
    private HashSet<OutputDocumentTypes> _disabledDocumentTypes;

    public OutputDocumentBinder( ) : base()
    {
      _disabledDocumentTypes = new HashSet<OutputDocumentTypes>();
    }

    /// <summary>
    /// Scans every grid row in order and returns the first whose hidden type cell holds this type,
    /// or null. Child rows carry their document's type too, so a match can be a child if it comes
    /// first.
    /// </summary>
    public virtual Row GetRow(OutputDocumentTypes type)
    {
      foreach( Row row in _grid.Rows )
      {
        if( row[COL_NAME_OUTPUTTYPE] is OutputDocumentTypes && (OutputDocumentTypes)row[COL_NAME_OUTPUTTYPE] == type)
        {
          return row;
        }
      }
      return null;
    }

    /// <summary>
    /// Returns the first row whose data is a drawing-source 3D export (not a per-entity export)
    /// with exactly this type, or null; UpdateValue uses it as the parent whose children it
    /// updates.
    /// </summary>
    public virtual Row GetExportHarnessCuTopRow(OutputDocumentTypes type, bool harness)
    {
      List<OutputDocument> outputTypes = new List<OutputDocument>();

      foreach (Row row in _grid.Rows)
      {
        outputTypes.Add( ((RowData<OutputDocument>)row.UserData)?.Data);
      }

      OutputDocumentTypes rawtype = type.GetRawOutputType();

      foreach (Row row in _grid.Rows)
      {
        OutputDocument item = ((RowData<OutputDocument>)row.UserData)?.Data;
        if (item != null && item.DocumentType.IsDrawingSource3DExport() && !item.IsSourceEntityExport)
        {
          if(item.DocumentType == type)
          {
            return row;
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Looks in the data source rather than the grid, so it finds the document even without a row;
    /// null if none has this type.
    /// </summary>
    public virtual OutputDocument GetDataSourceItem(OutputDocumentTypes type)
    {
      return DataSource.Iterator.FirstOrDefault(item => item.DocumentType == type);
    }

    /// <summary>
    /// Sets DoOutput on every selected row that is not disabled, then rebinds and restores the
    /// selection. Example: if Pdf is already on and the user selects the SinglePagePdf row,
    /// SinglePagePdf is skipped; if both PDF rows are selected, both are skipped.
    /// </summary>
    public virtual void CheckSelected()
    {
      OutputDocumentList list = DataSource as OutputDocumentList;
      // Both selection snapshots are taken before the loop, so a row set earlier in the loop never
      // changes which of PDF and printable gets skipped. Note that these are null when list is
      // null, and are only read inside the null check below.
      HashSet<OutputDocumentTypes> backlogSelectedOutputs =
        list?.Where( (item) => GetRow( item.DocumentType )?.Selected == true ).
        Select( (item) => item.DocumentType ).
        ToHashSet();
      HashSet<OutputDocumentTypes> forwardSelectedOutputs =
        list?.Where( item => item.DoOutput ).
        Select( (item) => item.DocumentType ).
        ToHashSet();

      if ( list != null )
      {
        for ( int i = 0, ie = list.Count; i < ie; i++ )
        {
          var outputType = list[i].DocumentType;
          if ( outputType.IsPdfOutputType() &&
               ( outputType == OutputDocumentTypes.SinglePagePdf
                 && ( backlogSelectedOutputs.Contains( OutputDocumentTypes.Pdf )
                 || forwardSelectedOutputs.Contains( OutputDocumentTypes.Pdf ) )
              || outputType == OutputDocumentTypes.Pdf
                 && ( backlogSelectedOutputs.Contains( OutputDocumentTypes.SinglePagePdf )
                 || forwardSelectedOutputs.Contains( OutputDocumentTypes.SinglePagePdf ) ) ) )
            continue;

          // Reached only by rows that passed the PDF rule; disabled types keep their value.
          Row row = GetRow(outputType);
          if ( row != null && row.Selected == true && !_disabledDocumentTypes.Contains(outputType) )
          {
            list[i].DoOutput = true;
          }
        }
      }

      // Captured before the reassignment below so SelectRows can restore the same range on the
      // rebuilt rows.
      CellRange toToBeSelected = _grid.Selection;

      DataSource = list;

      SelectRows(toToBeSelected);
    }

    /// <summary>
    /// Mirrors CheckSelected without the PDF rule: selected, non-disabled rows get DoOutput
    /// cleared. If DataSource is not an OutputDocumentList, the cast gives null and null is
    /// assigned back.
    /// </summary>
    public virtual void UncheckSelected()
    {
      OutputDocumentList list = DataSource as OutputDocumentList;
      if(list != null)
      {
        for( int i = 0, ie = list.Count; i < ie; i++ )
        {
          Row row = GetRow(list[i].DocumentType);
          if(row != null && row.Selected == true && !_disabledDocumentTypes.Contains(list[i].DocumentType))
          {
            list[i].DoOutput = false;
          }
        }
      }

      CellRange toToBeSelected = _grid.Selection;

      this.DataSource = list;

      SelectRows(toToBeSelected);
    }

    /// <summary>
    /// The type must have a row, since the row is used without a null check. The dark style is
    /// chosen when the document is set to output, or when no document or data source is found.
    /// </summary>
    public virtual void DisableRow(OutputDocumentTypes type, bool add = true)
    {
      Row row = GetRow(type);
      if( DataSource?.Iterator.FirstOrDefault(doc => doc.DocumentType == type)?.DoOutput ?? true)
        row.Style = _grid.Styles["disableRowDark"];
      else
        row.Style = _grid.Styles["disableRow"];

      row.AllowEditing = false;
      if (add)
        _disabledDocumentTypes.Add(type);
    }

    /// <summary>
    /// Forces output on for this type and locks it. If the type is not in the list, nothing is
    /// changed or disabled, but the rebind and restyle still run.
    /// </summary>
    public virtual void MakeTypeMandatory(OutputDocumentTypes type)
    {
      OutputDocumentList list = DataSource as OutputDocumentList;

      if( list != null )
      {
        int index = list.FindIndex(item => item.DocumentType == type);
        if(index >= 0)
        {
          list[index].DoOutput = true;
          DisableRow(type);
        }
      }

      DataSource = list;

      // Reapplies styling for every locked type after the rebind; add is false so the set is not
      // modified while being enumerated.
      foreach( OutputDocumentTypes documentType in _disabledDocumentTypes )
      {
        DisableRow(documentType, false);
      }
    }

    /// <summary>
    /// Cancels edits only in the DoOutput column of disabled types; other columns are already
    /// non-editable from CreateCols.
    /// </summary>
    protected override void Grid_BeforeEdit( object sender, RowColEventArgs e )
    {
      base.Grid_BeforeEdit(sender, e);

      OutputDocument outputDocument = GetUserData(e.Row);

      if( outputDocument != null && _grid.Cols[e.Col].Name == COL_NAME_DOOUTPUT && _disabledDocumentTypes.Contains(outputDocument.DocumentType))
      {
        e.Cancel = true;
      }
    }

    protected override string GetSortingIdentifier()
    {
      return "";
    }

    /// <summary>
    /// Runs after the base has filled one top-level node per document. Iteration uses a snapshot
    /// list so inserted child rows are not revisited and the Row objects stay valid as indexes
    /// shift.
    /// </summary>
    protected override void DataIterate()
    {
      base.DataIterate();

      Grid.Tree.Column = 1;

      HashSet<Row> rowsToRemove = new HashSet<Row>();

      List<Row> items = Grid.Rows.ToList();

      for( int i = Grid.Rows.Fixed; i < items.Count; i++ )
      {
        Row row = items[i];
        OutputDocument info = (row.UserData as RowData<OutputDocument>)?.Data;
        // A null data row would throw here, so every non-fixed row must carry RowData.
        if (info.IsSourceEntityExport) {
          int rowIndex = row.Index;
          int lastrow = -1;

          // For harness and cable-unit entities, the first drawing-source 3D export row with the
          // same source type and a raw type equal to the entity's type becomes the anchor, even
          // though the step comment says last.
          if (info.SourceType == DrawingSourceType.CableUnit || info.SourceType == DrawingSourceType.Harness) {
            // 1. Find last entry for the corresponding Harness/CU-DrawingExport
            for (int j = Grid.Rows.Fixed; j < Grid.Rows.Count; j++) {
              Row rowOfDrawingSource = Grid.Rows[j];
              OutputDocument docInfo = (rowOfDrawingSource.UserData as RowData<OutputDocument>)?.Data;
              if (docInfo != null && docInfo.DocumentType.IsDrawingSource3DExport()) {
                if (docInfo.DocumentType.GetDrawingSourceType() == info.SourceType && docInfo.DocumentType.GetRawOutputType() == info.DocumentType) {
                  lastrow = rowOfDrawingSource.Index;
                  break;
                }
              }
            }

            // 2. Insert child row below the last Harness/CU-DrawingExport
            Node subItem = Grid.Rows.InsertNode(lastrow + 1, 2);
            subItem.Row[COL_NAME_OUTPUT] = info.SourceEntityName;
            subItem.Row[COL_NAME_SCHEMA] = info.Schema;
            subItem.Row[COL_NAME_LANG] = info.Language;
            subItem.Row[COL_NAME_DOOUTPUT] = info.DoOutput;
            subItem.Row[COL_NAME_OUTPUTTYPE] = info.DocumentType;
            // The child shares the original RowData, so edits on the child reach the same
            // OutputDocument and DrawingSourceEntitiesForExport still finds it.
            subItem.Row.UserData = row.UserData;
            rowsToRemove.Add(row);
          }
          else {
            // Other source types are anchored under the first cable-unit 3D export whose raw type
            // equals the entity's type.
            for (int j = Grid.Rows.Fixed; j < Grid.Rows.Count; j++) {
              Row rowOfTopCuExport = Grid.Rows[j];
              OutputDocument docInfo = (rowOfTopCuExport.UserData as RowData<OutputDocument>)?.Data;
              if (docInfo != null && docInfo.DocumentType.IsCableUnit3DExport()) {
                if (docInfo.DocumentType.GetRawOutputType() == info.DocumentType) {
                  lastrow = rowOfTopCuExport.Index;
                  break;
                }
              }
            }
            Node subItem = Grid.Rows.InsertNode(lastrow + 1, 2);
            subItem.Row[COL_NAME_OUTPUT] = info.SourceEntityName;
            subItem.Row[COL_NAME_SCHEMA] = info.Schema;
            subItem.Row[COL_NAME_LANG] = info.Language;
            subItem.Row[COL_NAME_DOOUTPUT] = info.DoOutput;
            subItem.Row[COL_NAME_OUTPUTTYPE] = info.DocumentType;
            subItem.Row.UserData = row.UserData;
            rowsToRemove.Add(row);
          }
        }
      }

      // Removal waits until the loop ends so the snapshot's rows stay in the grid while anchors
      // are searched.
      foreach( Row row in rowsToRemove ) {
        Grid.Rows.Remove(row);
      }

      // collapse row initially
      for( int i = Grid.Rows.Fixed; i < Grid.Rows.Count; i++ ) {
        Row row = Grid.Rows[i];
        if (row.IsNode) {
          row.Node.Collapsed = true;
        }
      }
    }

    protected override void SetRowData( OutputDocument data, Row R, RowData<OutputDocument> RD )
    {
      R[COL_NAME_OUTPUT] = data.Output;
      R[COL_NAME_SCHEMA] = data.Schema;
      R[COL_NAME_LANG] = data.Language;
      R[COL_NAME_DOOUTPUT] = data.DoOutput;
      R[COL_NAME_OUTPUTTYPE] = data.DocumentType;
      // Every bound row starts as a node; DataIterate later turns per-entity rows into children.
      R.IsNode = true;
    }

    /// <summary>
    /// Matches children by data, not position: it scans all rows for documents of the parent's raw
    /// type and drawing source type, and skips top-level rows, whose Node.Parent is null.
    /// </summary>
    protected List<Node> GetChildren(Node parent)
    {
      FlexFlexGrid grid = (FlexFlexGrid)parent.Row.Grid;

      List<Node> children = new List<Node>();

      OutputDocument info = GetOutputDocumentFromNode(parent);
      OutputDocumentTypes documentType = info.DocumentType.GetRawOutputType();
      DrawingSourceType sourceType = info.DocumentType.GetDrawingSourceType();

      for( int i = grid.Rows.Fixed; i < grid.Rows.Count; i++ ) {
        Row row = grid.Rows[i];
        OutputDocument docInfo = (row.UserData as RowData<OutputDocument>)?.Data;
        if(docInfo != null && documentType == docInfo.DocumentType && row.Node.Parent != null && docInfo.SourceType == sourceType)
        {
          children.Add(row.Node);
        }
      }

      return children;
    }

    protected OutputDocument GetOutputDocumentFromRow(Row row)
    {
      return (row.UserData as RowData<OutputDocument>)?.Data;
    }
    protected OutputDocument GetOutputDocumentFromNode(Node node)
    {
      return GetOutputDocumentFromRow(node.Row);
    }


    /// <summary>
    /// For the DoOutput column, writes the flag to the data before the base update runs.
    /// </summary>
    protected override bool UpdateValue(OutputDocument data, string columnName, object value, int row, int col)
    {
      if(columnName == COL_NAME_DOOUTPUT)
      {
        bool doOutput = (bool)value;
        data.DoOutput = doOutput;

        // Turning one PDF type on switches the other off in both cell and data, unless the other
        // is missing or disabled. Example: ticking Pdf clears SinglePagePdf; unticking Pdf leaves
        // SinglePagePdf as it is.
        if ((data.DocumentType == OutputDocumentTypes.Pdf ||
            data.DocumentType == OutputDocumentTypes.SinglePagePdf) &&
            doOutput)
        {
          OutputDocument coupledDocumentType = data.DocumentType == OutputDocumentTypes.Pdf ?
                                                                   GetDataSourceItem(OutputDocumentTypes.SinglePagePdf) :
                                                                   GetDataSourceItem(OutputDocumentTypes.Pdf);
          Row coupledRow = data.DocumentType == OutputDocumentTypes.Pdf ?
                                                GetRow(OutputDocumentTypes.SinglePagePdf) :
                                                GetRow(OutputDocumentTypes.Pdf);

          if (coupledDocumentType != null && coupledRow != null && !_disabledDocumentTypes.Contains(coupledDocumentType.DocumentType))
          {
            coupledRow[COL_NAME_DOOUTPUT] = !doOutput;
            coupledDocumentType.DoOutput = !doOutput;
          }
        }

        // apply the output flag to all child nodes (e.g. exports of multiple CUs/Harnesses)
        if (data.DocumentType.IsDrawingSource3DExport() && !data.IsSourceEntityExport)
        {
          Row parent = data.DocumentType.IsHarness3DExport() ? GetExportHarnessCuTopRow(data.DocumentType, true) : GetExportHarnessCuTopRow(data.DocumentType, false);
          if (parent != null)
          {
            foreach (Node child in GetChildren(parent.Node))
            {
              OutputDocument docInfo = (child.Row.UserData as RowData<OutputDocument>)?.Data;
              if(docInfo != null)
              {
                child.Row[COL_NAME_DOOUTPUT] = doOutput;
                docInfo.DoOutput = doOutput;
              }
            }
          }
        }
      }

      return base.UpdateValue(data, columnName, value, row, col);
    }

    protected override RowData<OutputDocument> CreateNewRowData( OutputDocument D )
    {
      return new RowData<OutputDocument>(D, 0);
    }

    /// <summary>
    /// This binder's columns are added before the base column setup runs.
    /// </summary>
    protected override void SetColumns()
    {
      CreateCols();
      base.SetColumns();
    }

    protected virtual void CreateCols()
    {
      Column colName = _grid.Cols.Add();
      colName.Name = COL_NAME_OUTPUT;
      colName.Caption = Singleton<L>.Instance["Epis", "OutputDocumentBinder.ColOutput", COL_NAME_OUTPUT];
      colName.Width = 24;
      colName.DataType = typeof(string);
      colName.AllowEditing = false;
      colName.AllowSorting = false;

      Column colType = _grid.Cols.Add();
      colType.Name = COL_NAME_SCHEMA;
      colType.Caption = Singleton<L>.Instance["Epis", "OutputDocumentBinder.ColSchema", COL_NAME_SCHEMA];
      colType.Width = 24;
      colType.DataType = typeof(string);
      colType.AllowEditing = false;
      colType.AllowSorting = false;

      Column colLang = _grid.Cols.Add();
      colLang.Name = COL_NAME_LANG;
      colLang.Caption = Singleton<L>.Instance["Epis", "OutputDocumentBinder.ColLang", "Language"];
      colLang.Width = 24;
      colLang.DataType = typeof(string);
      colLang.AllowEditing = false;
      colLang.AllowSorting = false;

      Column colOutput = _grid.Cols.Add();
      colOutput.Name = COL_NAME_DOOUTPUT;
      colOutput.Caption = Singleton<L>.Instance["Epis", "OutputDocumentBinder.ColDoOutput", "Output?"];
      colOutput.Width = 12;
      colOutput.DataType = typeof(bool);
      colOutput.AllowEditing = true;
      colOutput.ImageAlign = ImageAlignEnum.LeftCenter;
      colOutput.AllowSorting = false;

      // Hidden column holding the enum that GetRow and the edit logic use to identify a row's
      // type.
      Column col = _grid.Cols.Add();
      col.Name = COL_NAME_OUTPUTTYPE;
      col.Caption = COL_NAME_OUTPUTTYPE;
      col.Width= 24;
      col.DataType = typeof(OutputDocumentTypes);
      col.AllowEditing = false;
      col.Visible = false;
      Grid.Tree.Column = 0;
    }

    protected override void Grid_AfterEdit( object sender, RowColEventArgs e )
    {
      base.Grid_AfterEdit(sender, e);
    }

    /// <summary>
    /// Returns the DoOutput of the first document of this type; false when there is no list or no
    /// such document.
    /// </summary>
    private bool ExportOutputDocument(OutputDocumentTypes type)
    {
      OutputDocumentList list = DataSource as OutputDocumentList;
      if(list != null)
      {
        OutputDocument info = list.FirstOrDefault(output => output.DocumentType == type);
        if(info != null)
          return info.DoOutput;
      }
      
      return false;
    }

    /// <summary>
    /// Restores the captured selection and then reapplies the disabled style to every locked row.
    /// </summary>
    private void SelectRows(CellRange toBeSelected)
    {
      _grid.Select(toBeSelected);

      foreach( OutputDocumentTypes documentType in _disabledDocumentTypes )
      {
        DisableRow(documentType, false);
      }
    }


    /// <summary>
    /// Lazily yields the types set to output, leaving out per-entity entries (those with a
    /// SourceEntityID); empty if DataSource is not an OutputDocumentList.
    /// </summary>
    public IEnumerable<OutputDocumentTypes> ExportedTypes
    {
      get
      {
        OutputDocumentList list = DataSource as OutputDocumentList;
        if (list != null)
          foreach (OutputDocument info in list)
            if (info.DoOutput && string.IsNullOrEmpty(info.SourceEntityID))
              yield return info.DocumentType;
      }
    }

    // To sort out/remove duplicate source entities
    public IEnumerable<Tuple<IDrawingSourceInfo, HashSet<OutputDocumentTypes>>> DrawingSourceEntitiesForExport
    {
      // Reads the grid rows, not the data source, and groups checked harness and cable-unit entity
      // rows by DrawingSourceID. Example: two checked rows for one ID with types A and B give one
      // tuple holding the first created info and the set {A, B}.
      get
      {
        Dictionary<string, Tuple<IDrawingSourceInfo, HashSet<OutputDocumentTypes>>> result = new Dictionary<string, Tuple<IDrawingSourceInfo, HashSet<OutputDocumentTypes>>>();
        for (int i = Grid.Rows.Fixed; i < Grid.Rows.Count; i++)
        {
          OutputDocument info = (Grid.Rows[i].UserData as RowData<OutputDocument>)?.Data;
          if (info != null && info.IsSourceEntityExport)
            if (info.SourceType == DrawingSourceType.Harness || info.SourceType == DrawingSourceType.CableUnit)
              if (info.DoOutput)
              {
                IDrawingSourceInfo drawingSource = info.CreateDrawingSourceInfo();
                if (!result.ContainsKey(drawingSource.DrawingSourceID))
                  result.Add(drawingSource.DrawingSourceID, new Tuple<IDrawingSourceInfo, HashSet<OutputDocumentTypes>>(drawingSource, new HashSet<OutputDocumentTypes>()));
                result[drawingSource.DrawingSourceID].Item2.Add(info.DocumentType);
              }
        }
        foreach (var item in result)
          yield return item.Value;
      }
    }
  }
}
