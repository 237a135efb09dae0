using QUADATO.Harness.Core.Common;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.ProjectCore.Occurrences;
using System.Collections.Generic;


namespace QUADATO.Harness.Actuator.Commands.Designer.Import.P8Import.PropertyUpdaters
{
    // Encapsulates the update of one single property of a BaseOccurrence object.
    internal interface IPropertyUpdater
    {
        UpdatePropertyFlags Flags { get; }
        bool IsUpdateRequired(BaseOccurrence occ, BaseLine model);
        IEnumerable<ChangedItem> GetChangedItems(BaseOccurrence occ, BaseLine model);
    }

    // Specifies which property shall be updated.
    [System.Flags]
    internal enum UpdatePropertyFlags
    {
        None = 0,
        P8ObjectId = 0x00000001,
        P8FullDt = 0x00000002,
        P8Exportable = 0x00000004,
        Name = 0x00000008,
        HarnessPartNumber = 0x00000010,
        PinObjectIDs = 0x00000020,
        AccessoryIndexes = 0x00000040,

        /// <summary>The platform identifiers only (object id, device tag, pin object ids); an update of
        /// identifying properties leaves names, harness part numbers and accessory indexes alone.</summary>
        Identifying = P8ObjectId | P8FullDt | PinObjectIDs,

        All = 0x7fffffff
    }
}
