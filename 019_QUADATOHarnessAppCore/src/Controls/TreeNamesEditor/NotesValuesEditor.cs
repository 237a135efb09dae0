/*
 * A grid editor listing cable-drawing notes, one row per note with a show check box and the note
 * key. Refresh reads the notes file set in StudioSettings and merges it with the current list,
 * keeping the order and show flags of notes that still exist. Notes travel as a List<Note> through
 * SetValue, which turns them into TableColumnSettings rows for the base editor. They come back
 * through PrepareValueForSetToObj, which rebuilds notes from those rows using the texts kept in
 * _notes. The nested binder fills the rows and raises OnValueChanged when a check box changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using C1.Win.C1FlexGrid;
using DevComponents.DotNetBar;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Primitives.Grids;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SupportClasses;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Tools.BaseDrawing;

namespace QUADATO.Harness.AppCore.Controls.TreeNamesEditor
{
    public class NotesValuesEditor : TableColumnSettingsEditor
    {
        private ButtonItem biRefresh;
        /// <summary>
        /// The last note list set, and the only source of note text, since rows hold just the key
        /// and the show flag.
        /// </summary>
        private List<Note> _notes;

        public NotesValuesEditor()
            : base()
        {
            biRefresh = new DevComponents.DotNetBar.ButtonItem();
            BarTop.Items.Add(this.biRefresh); 
            this.biRefresh.Name = "btnRefresh";
            this.biRefresh.Text = "Refresh";
            this.biRefresh.Click += new System.EventHandler(this.biRefresh_Click);
            biRefresh.ImageIndex = 6;
            biRefresh.Tooltip = Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Controls", "refresh", "Refresh"];

            _notes = new List<Note>();
            NbTableColumnSettings = new TableColumnSettings();
            ValueChangedOnItemMoved = true;
            ValueChangedOnSelectAll = true;
            // Rows come only from the notes file, so manual add and remove are hidden.
            btnAdd.Visible = btnRemove.Visible = false;
        }

        protected override TableColumnSettingsEditor.FlexBinderNameBoolBool CreateBinder()
        {
            // The binder is given this editor so its UpdateValue can raise OnValueChanged.
            return new FlexBinderNameBoolBoolDirect() { Editor = this };
        }

        private void biRefresh_Click(object sender, EventArgs e)
        {
            string separator = StudioSettings.Instance.CableDrawingSeparator;
            // With an empty separator nothing is read and the list is unchanged.
            if (separator.IsNullOrEmpty())
            {
                return;
            }
            var getNotesReader = new SeparatedNotesReader(separator, string.Empty, true, true);
            List<Note> newNotes = getNotesReader.ReadNotes(StudioSettings.Instance.CableDrawingNotesPath);
            // Merge example: current [A (show off), B] and file [B, C, A] give [A (show off), B,
            // C]. Surviving notes keep their current order and flag, new notes follow in file
            // order, and notes no longer in the file are dropped.
            List<Note> oldNotes = Notes.ToList();
            List<Note> finalNotes = new List<Note>();

            // A null result from the reader leaves the list unchanged and raises no change.
            if (newNotes != null)
            {
                foreach (Note oldNote in oldNotes)
                {
                    Note currentNote = null;
                    try
                    {
                        // SingleOrDefault throws when the file has the key twice; that case counts
                        // as not found, so the old note is dropped and both copies stay in
                        // newNotes to be appended.
                        currentNote = newNotes.SingleOrDefault(note => note.Key == oldNote.Key);
                    }
                    catch (Exception)
                    {
                        currentNote = null;
                    }
                    if (currentNote != null)
                    {
                        currentNote.Show = oldNote.Show;
                        finalNotes.Add(currentNote);
                        // Removing matched notes leaves only unseen ones for the append loop.
                        newNotes.Remove(currentNote);
                    }
                }

                foreach (Note newNote in newNotes)
                {
                    finalNotes.Add(newNote);
                }

                Notes = finalNotes;
                OnValueChanged();
            }
        }

        public IList<Note> Notes
        {
            get
            {
                // Built from the current grid rows, so the order and show flags reflect the user's
                // edits.
                return PrepareValueForSetToObj(NbTableColumnSettings) as List<Note>;
            }
            set
            {
                // Copied so later changes to the caller's list do not reach _notes.
                _notes = new List<Note>(value);
                SetValue(new object[] { _notes }, new object[0]);
            }
        }

        public override object PrepareValueForSetToObj(object valueinObj)
        {
            List<Note> newNotes = new List<Note>();

            foreach (StringBoolStringTriple colSetting in NbTableColumnSettings)
            {
                //find oldNote with the same name as new notes
                Note oldNote = _notes.First(testedNote => testedNote.Key == colSetting.Text);
                // Text comes from _notes and the show flag from the row; First throws if a row's
                // key has no note in _notes.
                newNotes.Add(new Note(oldNote.Key, oldNote.Text, colSetting.Value));
            }

            return newNotes;
        }

        private TableColumnSettings MakeColSettingsFromNotes(IEnumerable<Note> notes)
        {
            TableColumnSettings newSettings = new TableColumnSettings();

            foreach (Note currentNote in notes)
            {
                // The row text is the note key and the flag is Show, with no sort set.
                newSettings.Add(new StringBoolStringTriple(currentNote.Key, currentNote.Show, StringBoolStringTriple.SORT_NONE));
            }

            return newSettings;
        }

        public override void SetValue(object[] vals, object[] senders)
        {
            // Null or empty input is ignored.
            if (vals != null && vals.Any())
            {
                // A note list is kept in _notes and turned into rows; any other value goes
                // straight to the base editor.
                if (vals[0] is List<Note>)
                {
                    List<Note> notes = vals.First() as List<Note>;
                    _notes = notes;
       
                    TableColumnSettings tableColSettings = MakeColSettingsFromNotes(notes);
                    base.SetValue(new object[] { tableColSettings }, senders);
                    
                    return;
                }
                base.SetValue(vals, senders);
            }
        }

        private List<Note> MakeNotesFromColSettings(TableColumnSettings columnSettings)
        {
            var notes = new List<Note>();

            foreach (StringBoolStringTriple colSetting in columnSettings)
            {
                // Text is left empty because rows do not carry it.
                notes.Add(new Note(colSetting.Text, string.Empty, colSetting.Value));
            }

            return notes;
        }

        public class FlexBinderNameBoolBoolDirect : FlexBinderNameBoolBool
        {
            protected override void SetRowData(StringBoolStringTriple data, Row row, RowData<StringBoolStringTriple> rowData)
            {
                // The check column comes from the note's show flag and the name column from its
                // key.
                row[CheckColumn] = data.Value;
                row[NameColumn] = data.Text;
            }

            protected override void SetColumns()
            {
                base.SetColumns();
                _grid.Cols[NameColumn].Caption = Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Controls", "note", "note"];
                // Only one check column is used.
                _grid.Cols[Check2Column].Visible = false;

            }

            protected override bool UpdateValue(StringBoolStringTriple data, string columnName, object value, int row, int col)
            {
                base.UpdateValue(data, columnName, value, row, col);
                // Only edits to the value column notify the editor; the method returns true either
                // way.
                if (columnName == VALUE_COL_NAME)
                {
                    Editor.OnValueChanged();
                }
                return true;
            }
        }

    }
}
