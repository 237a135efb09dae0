/*
 * Base for property-bar buttons that run a designer command. InitValue keeps the first edited
 * occurrence and its organizer as a FlexDesigner. A click asks the subclass for a command, stores
 * it in cmd and raises the value change.
 */
using QUADATO.Harness.AppCore.PropGrid.PropEditors;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Designer.Controls.PropEditors
{
    public abstract class StudioButtonEditorCMD : ButtonEditorCMD
    {
        protected FlexDesigner _org;
        protected BaseOccurrence  _occ;

        protected StudioButtonEditorCMD()
        {
            
        }

        protected abstract Command CreateCommand();

        protected override void InitValue(object[] val)
        {
            // An empty array leaves both fields as they were. A first element that is not a
            // BaseOccurrence nulls _occ but leaves _org unchanged.
            if (val.Length == 0)
                return;
            _occ = val[0] as BaseOccurrence;
            if (_occ != null)
            {
                // _org becomes null when the parent organizer is not a FlexDesigner.
                _org = _occ.ParentOrganizer as FlexDesigner;
            }
        }

        protected override void button_Click(object sender, System.EventArgs e)
        {
            cmd = CreateCommand();
            RaiseValueChanged();
        }
    }
}
