/*
 * Loads the parts of one category from the global library provider into this dictionary. It can
 * then drop the parts whose status is obsolete. A data change is signalled after a successful
 * load, or when there is no provider.
 */
using System.Collections.Generic;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.Core.Library.Collections
{
  public class DBPartList : GenericPartDict
  {
    public void LoadByCat(Category c, bool filterObsolete)
    {
      Clear();

      if (LibrarySystem.Provider == null)
      {
        OnDataChange();
        return;
      }

      if (LibrarySystem.Provider.GetParts(c, this))
      {
        if (filterObsolete)
        {
          FilterObsoleteParts();
        }
        OnDataChange();
      }
    }

    public void FilterObsoleteParts()
    {
      var obsoleteKeys = new List<GUIDVer>(5);

      foreach (var part in Values)
      {
        var status = part.Properties[FLEX_PROPERTY.STATUS];
        if (status != null && (int)status.ValueHolder.NumVal == (int)LibEntities.Enums.PartStatus.Obsolete)
        {
          obsoleteKeys.Add(part.GuidVer);
        }
      }

      // Removal happens in a second loop because removing entries while enumerating Values would
      // break the enumeration.
      foreach (var key in obsoleteKeys)
      {
        Remove(key);
      }
    }
  }
}
