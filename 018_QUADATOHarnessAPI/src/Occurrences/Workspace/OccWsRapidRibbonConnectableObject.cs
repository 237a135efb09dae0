/*
 * Wraps a rapid ribbon connectable object for API callers, adding nothing beyond its base class
 * and interface.
 */
using ApiInterfaces = QUADATO.Harness.API.Occurrences.Interfaces;
using HpdOccurrences = QUADATO.Harness.ProjectCore.Occurrences;
using HpdOccurrencesDesigner = QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
  /// <summary>
  /// Represents rapid ribbon connectable object occurrence.
  /// </summary>
  public class OccWsRapidRibbonConnectableObject : BaseWsRapidConnectableObject, ApiInterfaces.IOccRapidRibbonConnectableObject
  {
    /// <summary>
    /// Internal, so instances are created only within this assembly; the ID goes straight to the
    /// base.
    /// </summary>
    internal OccWsRapidRibbonConnectableObject(string id) : base(id)
    {
    }
  }
}
