namespace Quadato.DorvaLix.ApplicationFramework
{
  /// <summary>
  /// Whether a batch step needs an open project (IJalteviaActionBatchExtension.GetProjectRequirement).
  /// </summary>
  public enum ProjectOpenRequirement
  {
  }
}
