using System;
using System.Collections.Generic;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Designer.Forms.Binders
{
  /// <summary>
  /// Virtual Pin List
  /// </summary>
  public class VirtPinList : List<IOccPin>, IReportable<IOccPin>
  {
    /// <summary>
    /// Iterator
    /// </summary>
    public IEnumerable<IOccPin> Iterator
    {
      // Returns the list itself, so enumeration reflects its current contents.
      get { return this; }
    }

    /// <summary>
    /// Data change event
    /// </summary>
    public event EventHandler DataChanged;

    /// <summary>
    /// On data changed event
    /// </summary>
    public void OnDataChange()
    {
      // Raised only when OnDataChange is called; adding or removing items does not raise it.
      if (DataChanged != null)
      {
        DataChanged(this, new EventArgs());
      }
    }
  }
}
