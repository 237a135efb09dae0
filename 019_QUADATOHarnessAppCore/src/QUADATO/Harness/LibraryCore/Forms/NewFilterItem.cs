/*
 * Input dialog for a new filter item that sets the form's Name to the given name and may pass a
 * validation function to the base dialog.
 */
using System;

namespace QUADATO.Harness.LibraryCore.Forms;

internal sealed class NewFilterItem : QUADATO.Harness.AppCore.Forms.InputDialog
{
    public NewFilterItem(string formName, Func<string, bool> validation)
        : base(formName, validation)
    {
        Name = formName;
    }

    public NewFilterItem(string formName)
        : base(formName)
    {
        Name = formName;
    }
}
