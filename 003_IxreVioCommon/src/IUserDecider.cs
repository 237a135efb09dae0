namespace IxreVio.Common
{
    using System.Windows.Forms;

    /// <summary>
    /// Asks the user or tells them something; the add-in passes its own implementation.
    /// </summary>
    public interface IUserDecider
    {
        void ShowWarning(string message);

        void ShowExceptionEx(string message);

        DialogResult QuestionBox(string message);
    }
}
