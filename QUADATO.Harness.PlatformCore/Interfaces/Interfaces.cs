// The interfaces by which occurrences (025) and lines are matched with platform objects.
using System.Collections.Generic;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.PlatformCore.XmlElements;

namespace QUADATO.Harness.PlatformCore.Interfaces
{
    /// <summary>
    /// Something that carries the identity of a platform object (025 BaseOccurrence, the lines).
    /// </summary>
    public interface IPlatformIdentifiable : IIndentifiableByHarnessProDGuid
    {
        string FullDt { get; }

        string DisplayedDt { get; }

        FullObjectId FullObjectId { get; }
    }

    /// <summary>
    /// Something that this program's own id (the occurrence guid) names.
    /// </summary>
    public interface IIndentifiableByHarnessProDGuid
    {
        string HarnessProDGuid { get; }
    }

    /// <summary>
    /// A platform object known by its name in the platform (matched with occurrence names).
    /// </summary>
    public interface IPlatformNameable
    {
        string P8Name { get; }
    }

    /// <summary>
    /// A line of platform data: what kind of object it is, and which library categories hold the parts
    /// that can stand for it.
    /// </summary>
    public interface IPlatformDatum
    {
        ImportType ImportType { get; }

        CategoryType[] GetCategoryTypes();

        /// <summary>The pins of the datum (their ids) with the object each stands for.</summary>
        System.Collections.Generic.Dictionary<PinIdList, P8Objects.FullObjectId> GetPins();
    }

    /// <summary>
    /// An occurrence that is written back to the platform in the exchange file.
    /// </summary>
    public interface IPlatformSynchronizable
    {
        bool P8Exportable { get; set; }
    }

    /// <summary>
    /// Turns one occurrence (or line) into the items of the exchange file.
    /// </summary>
    public interface IPxfConverter
    {
        IEnumerable<PxfItemBase> ExportPxfItems();
    }
}
