// The cable drawing's notes wizard that
// CmdC2DInsertCuNotesTable<T> shows when no notes are given (the API gives them, so it opens no wizard).
// A list of the notes to tick; OK returns the ticked ones in Notes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

namespace QUADATO.Harness.Actuator.Commands.CableDrawing
{
    public class WizCreateNotesTable : FlexForm, INotesTableWizard
    {
        private readonly List<Note> _available;
        private readonly CheckedListBox _list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

        public WizCreateNotesTable() : this(new List<Note>())
        {
        }

        public WizCreateNotesTable(List<Note> available)
        {
            _available = available ?? new List<Note>();
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(_list);
            Controls.Add(ok);
            AcceptButton = ok;
            foreach (Note note in _available)
                _list.Items.Add(note, true);
        }

        public List<Note> Notes => _list.CheckedItems.Cast<Note>().ToList();

        public object Clone()
        {
            return new WizCreateNotesTable(_available);
        }
    }
}
