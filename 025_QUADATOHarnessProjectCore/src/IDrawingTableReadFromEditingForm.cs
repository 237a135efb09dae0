/*
 * Reads table settings back from an IInsertTableForm editing form.
 */
namespace QUADATO.Harness.ProjectCore
{
    public interface IDrawingTableReadFromEditingForm 
    {
        void ReadDataFromEditingForm(IInsertTableForm editingForm);
    }
}
