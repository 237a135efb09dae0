/*
 * Describes an accessory-list library entity that carries only administrative data. The
 * constructor assigns the AccessoryList category with its translatable path name. The overrides
 * report owner, version and timestamp properties, no heavy data, and no support for BOM info, ERP
 * numbers or part numbers.
 */
using System.Collections.Generic;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.Core.LibEntities.Entities
{
    public class AccessoryList : LibEntityHD
    {
        public AccessoryList()
        {
            this.Category = new Category(CategoryTypeHelper.GetTranslatablePathName(CategoryType.AccessoryList), CategoryType.AccessoryList);
        }

        /// <summary>
        /// Adds exactly five administrative keys and does not call the base, so only these five
        /// appear for this entity.
        /// </summary>
        public override void FillSupportedProperties(List<FLEX_PROPERTY> list)
        {
            list.Add(FLEX_PROPERTY.OWNER);
            list.Add(FLEX_PROPERTY.VERSION);
            list.Add(FLEX_PROPERTY.CREATED);
            list.Add(FLEX_PROPERTY.LAST_MODIFIED);
            list.Add(FLEX_PROPERTY.LAST_MODIFIED_BY);
        }

        public override CategoryType CategoryType
        {
            get { return CategoryType.AccessoryList; }
        }

        public override bool HasHeavyData
        {
            get { return false; }
        }
        /// <summary>
        /// Returning false means the entity is not excluded from counting.
        /// </summary>
        public override bool IsNotCountable()
        {
            return false;
        }

        public override bool CanHaveBOMInfo()
        {
            return false;
        }
        public override bool CanHaveERPNumber()
        {
            return false;
        }
        public override bool CanHavePartNumbers()
        {
            return false;
        }

        public override void Save(int fid, IStorage storageWrite)
        {

        }
    }
}
