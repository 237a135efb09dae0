// The part of MDPartsManagement: the items selected in the host's parts management, each wrapped
// in the class of its type.
using System;
using System.Collections.Generic;

namespace Quadato.DorvaLix.MasterData
{
    public partial class MDPartsManagement
    {
        /// <summary>The selected items (the stand-in's parts database holds no sub-items to include).</summary>
        public unsafe MDPartsDatabaseItem[] GetSelectedPartDatabaseItems(bool bIncludeSubItems)
        {
            List<MDPartsDatabaseItem> items = new List<MDPartsDatabaseItem>();
            foreach (IntPtr handle in NativeMasterData.GetSelectedItems())
            {
                try
                {
                    items.Add(MDPartsDatabase.wrapItem(null, (BaseHandle*)handle.ToPointer()));
                }
                finally
                {
                    Module1.DeleteHandle((BaseHandle*)handle.ToPointer());
                }
            }
            return items.ToArray();
        }
    }
}
