namespace Quadato.DorvaLix.ApplicationFramework
{
  /// <summary>
  /// Properties an action gives the host when asked (IJalteviaAction.GetActionProperties).
  /// </summary>
  public class ActionProperties
  {
  }
}
