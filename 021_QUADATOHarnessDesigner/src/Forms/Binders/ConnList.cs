using System;
using System.Collections.Generic;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.Designer.Forms.Binders
{
  /// <summary>
  /// Connection List
  /// </summary>
  public class ConnList : Dictionary<BaseOccurrence, List<BaseOccurrence>>, IReportable<KeyValuePair<BaseOccurrence, List<BaseOccurrence>>>
  {
    /// <summary>
    /// Iterator
    /// </summary>
    public IEnumerable<KeyValuePair<BaseOccurrence, List<BaseOccurrence>>> Iterator
    {
      // Returns the dictionary itself; each pair is one grid row, in dictionary enumeration order.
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
      // Raised only when OnDataChange is called; changing entries does not raise it.
      if (DataChanged != null)
      {
        DataChanged(this, new EventArgs());
      }
    }
  }
}
