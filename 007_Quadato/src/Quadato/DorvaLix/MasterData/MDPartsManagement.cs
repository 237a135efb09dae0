/*
 * Parts management entry point; the part shown here adds a parameterless constructor and a
 * deprecated selection property.
 */
using System;

namespace Quadato.DorvaLix.MasterData
{
    public partial class MDPartsManagement
    {
        public MDPartsManagement()
        {
        }

        /// <summary>
        /// Every read calls GetSelectedPartDatabaseItems(true) again rather than caching, so each
        /// access returns that call's current result.
        /// </summary>
        [Obsolete("This property has been deprecated. Please use method GetSelectedPartDatabaseItems.")]
        public MDPartsDatabaseItem[] SelectedPartDatabaseItems
        {
            get
            {
                return this.GetSelectedPartDatabaseItems(true);
            }
        }        
    }
}
