using HPromise = QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.API.Common
{
    /// <summary>
    /// Represents a single note in an application note.
    /// </summary>
    public class ApiNote
    {
        /// <summary>
        /// Text shown as the note.
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// Key of the note.
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        /// Is the note currently shown or not.
        /// </summary>
        public bool Displayed { get; set; }

        /// <summary>
        /// Parameters come in key, text, displayed order, which differs from the order of the
        /// properties.
        /// </summary>
        public ApiNote(string key, string text, bool displayed)
        {
            Text = text;
            Key = key;
            Displayed = displayed;
        }
    }
}
