using System.Collections.Generic;
using System.Globalization;

using QUADATO.Harness.Common;


namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations
{
  public class DecorationComparer : Singleton<DecorationComparer>, IComparer<Decoration>
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="DecorationComparer"/> class.
    /// </summary>
    public DecorationComparer()
    { }

    /// <summary>
    /// Compares <see cref="Decoration"/> objects by priority, if priorities are equal, compare them by name 
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    public int Compare(Decoration x, Decoration y)
    {
      // Lower priority sorts first. Subtraction can overflow if priorities lie near the int
      // limits.
      int ret = x.Priority - y.Priority;
      if (ret == 0)
      {
        // Ties fall back to the name, ignoring case and culture, so equal priorities give a stable
        // order; for example "label" and "Label" compare as equal.
        return string.Compare(x.Name, y.Name, true, CultureInfo.InvariantCulture);
      }
      return ret;
    }
  }
}
