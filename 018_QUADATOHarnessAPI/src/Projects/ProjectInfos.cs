using QUADATO.Harness.API.Projects.Documents;
namespace QUADATO.Harness.API.Projects
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Linq;
    using ApiProperties = QUADATO.Harness.API.ApiProperties;
    using ProjectCore = QUADATO.Harness.ProjectCore;

    #endregion

    /// <summary>
    ///     Represents base class entity info, used for updating entities.
    /// </summary>
    public class EntityInfo
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="EntityInfo" />.
        /// </summary>
        /// <param name="id">Entity id.</param>
        /// <param name="name">Entity name.</param>
        internal EntityInfo(string id, string name)
        {
            // No validation is done here; callers supply already-known values.
            Id = id;
            Name = name;
        }

        /// <summary>
        ///     Gets entity's ID.
        /// </summary>
        public string Id { get; }

        /// <summary>
        ///     Gets entity's name.
        /// </summary>
        public string Name { get; }
    }

    /// <summary>
    ///     Represents electrical configuration info, used for updating electrical configurations.
    /// </summary>
    public class ElectricalConfigurationInfo : EntityInfo
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="ElectricalConfigurationInfo" />.
        /// </summary>
        /// <param name="id">Electrical configuration id.</param>
        /// <param name="name">Electrical configuration name.</param>
        /// <param name="description">Electrical configuration description.</param>
        /// <param name="partNumber">Electrical configuration part number.</param>
        /// <param name="electricOptions">Electrical configuration's electrical options.</param>
        internal ElectricalConfigurationInfo(
            string id,
            string name,
            string description,
            string partNumber,
            ProjectCore.ElectricOptionList electricOptions
        )
            : base(id, name)
        {
            Description = description;
            PartNumber = partNumber;
            // Options are copied into a list once at construction, so later changes to the core
            // list are not reflected.
            ElectricalOptions = electricOptions
                .Select(o => new ApiProperties.ElectricalOption(o.Id, o.Name, o.Description, o.IsUsed))
                .ToList();
        }

        /// <summary>
        ///     Gets description of this electrical configuration.
        /// </summary>
        public string Description { get; }

        /// <summary>
        ///     Gets part number of this electrical configuration.
        /// </summary>
        public string PartNumber { get; }

        /// <summary>
        ///     Gets electrical options of this electrical configuration.
        /// </summary>
        public List<ApiProperties.ElectricalOption> ElectricalOptions { get; }
    }

    /// <summary>
    ///     Represents harness's DerivationSource info.
    /// </summary>
    public class WireHarnessInfo : DerivationSource
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="WireHarnessInfo" /> class.
        /// </summary>
        /// <param name="id">Wire harness info id.</param>
        /// <param name="name">Wire harness info name.</param>
        /// <param name="documentId">Wire harness info document id.</param>
        /// <param name="documentName">Wire harness info document name.</param>
        internal WireHarnessInfo(string id, string name, string documentId, string documentName) : base(id, name, documentId, documentName)
        {
        }
    }

    /// <summary>
    ///     Represents nailboard display configuration info, used for updating nailboard display configurations.
    /// </summary>
    public class NailboardDisplayConfigurationInfo : EntityInfo
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="NailboardDisplayConfigurationInfo" /> class.
        /// </summary>
        /// <param name="id">Nailboard display configuration info id.</param>
        /// <param name="name">Nailboard display configuration info name.</param>
        internal NailboardDisplayConfigurationInfo(string id, string name) : base(id, name)
        {
        }
    }

    /// <summary>
    ///     Represents entity info, used for updating entities.
    /// </summary>
    public class ObjectInfo : EntityInfo
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="ObjectInfo" />.
        /// </summary>
        /// <param name="id">Object info Id.</param>
        /// <param name="name">Object info name.</param>
        /// <param name="documentId">Object info document id</param>
        /// <param name="documentName">Object info document name.</param>
        internal ObjectInfo(string id, string name, string documentId, string documentName) : base(id, name)
        {
            DocumentId = documentId;
            DocumentName = documentName;
        }

        /// <summary>
        ///     Gets object info document id.
        /// </summary>
        public string DocumentId { get; }

        /// <summary>
        ///     Gets object info document name.
        /// </summary>
        public string DocumentName { get; }
    }
}
