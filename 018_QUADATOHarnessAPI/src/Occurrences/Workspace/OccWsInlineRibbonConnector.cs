/*
 * Inline variant of the ribbon connector that inherits all of its properties unchanged.
 */
namespace QUADATO.Harness.API.Occurrences.Workspace
{
    public class OccWsInlineRibbonConnector : OccWsRibbonConnector
    {
        internal OccWsInlineRibbonConnector(string id) : base(id) { }
    }
}
