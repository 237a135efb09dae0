#region References

using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Graphics.Renderables.Lib2D;

#endregion

namespace QUADATO.Harness.API.DataStructures.DrawingTables
{
    /// <summary>
    /// Table configuration for the path report, where the note keeps the value read from the
    /// internal configuration.
    /// </summary>
    public class ApiPathTableConfiguration : ApiTableConfiguration
    {
        /// <summary>
        /// Note for path graphical table.
        /// </summary>
        public override ApiProperties.TextProperty NoteText
        {
            get => base.NoteText;
            // The note is read-only for path tables; any assignment throws, even one with an equal
            // value.
            set => throw new PropertyIsNotEnabledException("Property is not enabled for editing at this moment.");
        }

        /// <summary>
        /// Creates an instance of path report table configuration that wraps the internal Harness.Graphics.Renderables.Lib2D.TableConfiguration, as a derived type of the ApiTableConfiguration class.
        /// </summary>
        internal ApiPathTableConfiguration(TableConfiguration tConfig) : base(tConfig)
        {
        }
    }
}
