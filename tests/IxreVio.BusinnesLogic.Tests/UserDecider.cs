/*
 * Stands in for IUserDecider: each warning and exception text is appended to Told in arrival
 * order, and every question returns the one answer fixed at construction, Yes unless another is
 * given.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using IxreVio.Common;

namespace IxreVio.BusinnesLogic.Tests
{
    /// <summary>Answers every question with the given answer and keeps what it was told.</summary>
    public class UserDecider : IUserDecider
    {
        private readonly DialogResult _answer;

        public UserDecider(DialogResult answer = DialogResult.Yes)
        {
            _answer = answer;
        }

        public List<string> Told { get; } = new List<string>();

        public void ShowWarning(string message) => Told.Add(message);

        public void ShowExceptionEx(string message) => Told.Add(message);

        public DialogResult QuestionBox(string message) => _answer;
    }
}
