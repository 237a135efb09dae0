/*
 * Holds a protected list of harness names for a P8 import filter; nothing here assigns it, so it
 * starts null.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Binding;
using System.Collections.Generic;

namespace QUADATO.Harness.Designer.Controls.P8ProjectImport
{
  public class P8ImportFilter
  {
    #region Fields

    protected List<string> _harnesses;
    #endregion

    public P8ImportFilter()
    {

    }
  }
}
