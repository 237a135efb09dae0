/*
 * Placeholder library entity with the NonExistent category. It carries no heavy data, counts as
 * countable, cannot hold BOM, ERP or part number information, and writes nothing on save.
 */
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.Core.LibEntities.Entities;

public class NonExistent : LibEntityHD
{
    public override CategoryType CategoryType
    {
        get
        {
            return CategoryType.NonExistent;
        }
    }

    public override bool HasHeavyData
    {
        get
        {
            return false;
        }
    }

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

    /// <summary>
    /// Does not call base.Save, so no base data is written either.
    /// </summary>
    public override void Save(int fid, IStorage storageWrite)
    {
        // Nothing to save
    }
}
