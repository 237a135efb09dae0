/*
 * Declares the inline ribbon connector, adding nothing to OccWdRibbonConnector.
 */
namespace QUADATO.Harness.API.Occurrences.Workdesk
{
  public class OccWdInlineRibbonConnector : OccWdRibbonConnector
  {
    internal OccWdInlineRibbonConnector(string id)
      : base(id)
    {
    }
  }
}
