using QUADATO.Harness.Graphics.Renderables.Lib2D;

namespace QUADATO.Harness.Graphics.Renderables.Nailboard
{
    /// <summary>
    /// The columns of a connector table. They are filled from the connector report the table
    /// shows (the report's properties), so a new set starts empty.
    /// </summary>
    public class ConnectorTableCols : TableColumns
    {
        /// <param name="assignEvent">Whether the table follows later changes of the report's columns.</param>
        public ConnectorTableCols(bool assignEvent = false)
        {
            AssignEvent = assignEvent;
        }

        public bool AssignEvent { get; }
    }

    /// <summary>The columns of an assembly table, filled from the assembly report like <see cref="ConnectorTableCols"/>.</summary>
    public class AssemblyTableCols : TableColumns
    {
        /// <param name="init">Whether the set is being made for a new table (not read from a document).</param>
        public AssemblyTableCols(bool init = false)
        {
            Init = init;
        }

        public bool Init { get; }
    }
}
