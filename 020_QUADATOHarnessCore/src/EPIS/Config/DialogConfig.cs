using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.EPIS.Base;
using QUADATO.Harness.IO;

namespace QUADATO.Harness.Core.EPIS.Config
{
    /// <summary>
    /// READ WRITE Dialog configuration parameters for Core
    /// </summary>
    /// <seealso cref="BaseEpisConfig" />
    /// <seealso cref="IDialogConfig" />
    /// <inheritdoc />
    [IoCRegister(typeof(IDialogConfig), LifeDefinition.Static)]
    public class DialogConfig : BaseEpisConfig, IDialogConfig
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DialogConfig"/> class.
        /// </summary>
        /// <param name="episInfo">The epis information.</param>
        /// <param name="cfgObject">The CFG object.</param>
        /// <inheritdoc />
        public DialogConfig(EPISInfo episInfo, object cfgObject) : base(episInfo, cfgObject)
        {
            this.ContextMenuItems = new List<IContextMenuItemConf>();
            // Static registration keeps one shared dialog configuration. The cast assumes the
            // "ContextMenuItems" member is a non-null IList; otherwise the constructor throws.
            foreach (var cMenuItem in (IList) this.GetObject("ContextMenuItems"))
            {
                // Each raw item is wrapped, not copied, so the wrappers read straight from the
                // loaded configuration object.
                this.ContextMenuItems.Add(new ContextMenuItems(episInfo, cMenuItem));
            }

        }

        /// <summary>
        /// Gets a value indicating whether [send all groups].
        /// </summary>
        /// <value><c>true</c> if [send all groups]; otherwise, <c>false</c>.</value>
        /// <inheritdoc />
        public bool SendAllGroups => this.GetProperty<bool>("SendAllGroups");

        /// <summary>
        /// Gets a value indicating whether [send all groups enabled].
        /// </summary>
        /// <value><c>true</c> if [send all groups enabled]; otherwise, <c>false</c>.</value>
        /// <inheritdoc />
        public bool SendAllGroupsEnabled => this.GetProperty<bool>("SendAllGroupsEnabled");

        /// <summary>
        /// Gets the quadato criterion.
        /// </summary>
        /// <value>The quadato criterion.</value>
        /// <inheritdoc />
        public string QuadatoCriterion => GetProperty("QuadatoCriterion", true);

        /// <summary>
        /// Gets a value indicating whether [quadato criterion enabled].
        /// </summary>
        /// <value><c>true</c> if [quadato criterion enabled]; otherwise, <c>false</c>.</value>
        /// <inheritdoc />
        public bool QuadatoCriterionEnabled => this.GetProperty<bool>("QuadatoCriterionEnabled");

        /// <summary>
        /// Gets the bom filter.
        /// </summary>
        /// <value>The bom filter.</value>
        /// <inheritdoc />
        public string BomFilter => GetProperty("BomFilter", true);

        /// <summary>
        /// Gets a value indicating whether [bom filter enabled].
        /// </summary>
        /// <value><c>true</c> if [bom filter enabled]; otherwise, <c>false</c>.</value>
        /// <inheritdoc />
        public bool BomFilterEnabled => this.GetProperty<bool>("BomFilterEnabled");

        /// <summary>
        /// Gets a value indicating whether [sum up parts].
        /// </summary>
        /// <value><c>true</c> if [sum up parts]; otherwise, <c>false</c>.</value>
        /// <inheritdoc />
        public bool SumUpParts => this.GetProperty<bool>("SumUpParts");

        /// <summary>
        /// Gets a value indicating whether [sum up parts enabled].
        /// </summary>
        /// <value><c>true</c> if [sum up parts enabled]; otherwise, <c>false</c>.</value>
        /// <inheritdoc />
        public bool SumUpPartsEnabled => this.GetProperty<bool>("SumUpPartsEnabled");

        /// <summary>
        /// Gets a value indicating whether [sum up plus single dt].
        /// </summary>
        /// <value><c>true</c> if [sum up plus single dt]; otherwise, <c>false</c>.</value>
        /// <inheritdoc />
        public bool SumUpPlusSingleDt => this.GetProperty<bool>("SumUpPlusSingleDt");

        /// <summary>
        /// Gets the single criterion value.
        /// </summary>
        /// <value>The single criterion value.</value>
        /// <inheritdoc />
        public string SingleCriterionValue => GetProperty("SingleCriterionValue", true);

        /// <summary>
        /// Gets a value indicating whether [single criterion value enabled].
        /// </summary>
        /// <value><c>true</c> if [single criterion value enabled]; otherwise, <c>false</c>.</value>
        /// <inheritdoc />
        public bool SingleCriterionValueEnabled => this.GetProperty<bool>("SingleCriterionValueEnabled");

        /// <summary>
        /// Gets a value indicating whether [list of groups].
        /// </summary>
        /// <value><c>true</c> if [list of groups]; otherwise, <c>false</c>.</value>
        /// <inheritdoc />
        public bool ListOfGroups => this.GetProperty<bool>("ListOfGroups");

        /// <summary>
        /// Gets a value indicating whether [list of groups enabled].
        /// </summary>
        /// <value><c>true</c> if [list of groups enabled]; otherwise, <c>false</c>.</value>
        /// <inheritdoc />
        public bool ListOfGroupsEnabled => this.GetProperty<bool>("ListOfGroupsEnabled");

        /// <summary>
        /// Gets the external main name.
        /// </summary>
        /// <value>The external main name.</value>
        /// <inheritdoc />
        public string ExternalMainName => GetProperty("ExternalMainName", true);

        /// <summary>
        /// Gets a value indicating whether [external main name enabled].
        /// </summary>
        /// <value><c>true</c> if [external main name enabled]; otherwise, <c>false</c>.</value>
        /// <inheritdoc />
        public bool ExternalMainNameEnabled => GetProperty<bool>("ExternalMainNameEnabled");

        /// <summary>
        /// Gets a value indicating whether [criterion filter enabled].
        /// </summary>
        /// <value><c>true</c> if [criterion filter enabled]; otherwise, <c>false</c>.</value>
        /// <inheritdoc />
        public bool CriterionFilterEnabled => GetProperty<bool>("CriterionFilterEnabled");

        /// <summary>
        /// Gets a value indicating whether [descriptions enabled].
        /// </summary>
        /// <value><c>true</c> if [descriptions enabled]; otherwise, <c>false</c>.</value>
        /// <inheritdoc />
        public bool DescriptionsEnabled => this.GetProperty<bool>("DescriptionsEnabled");

        /// <summary>
        /// Gets a value indicating whether [descriptions visible].
        /// </summary>
        /// <value><c>true</c> if [descriptions visible]; otherwise, <c>false</c>.</value>
        /// <inheritdoc />
        public bool DescriptionsVisible => this.GetProperty<bool>("DescriptionsVisible");

        /// <summary>
        /// Gets a value indicating whether [external group names enabled].
        /// </summary>
        /// <value><c>true</c> if [external group names enabled]; otherwise, <c>false</c>.</value>
        /// <inheritdoc />
        public bool ExternalGroupNamesEnabled => this.GetProperty<bool>("ExternalGroupNamesEnabled");

        /// <summary>
        /// Gets a value indicating whether [outputs enabled].
        /// </summary>
        /// <value><c>true</c> if [outputs enabled]; otherwise, <c>false</c>.</value>
        /// <inheritdoc />
        public bool OutputsEnabled => this.GetProperty<bool>("OutputsEnabled");

        /// <summary>
        /// Gets the update group names.
        /// </summary>
        /// <value>The update group names.</value>
        /// <inheritdoc />
        public string UpdateGroupNames => this.GetProperty("UpdateGroupNames", true);

        /// <summary>
        /// Gets a value indicating whether [update group names enabled].
        /// </summary>
        /// <value><c>true</c> if [update group names enabled]; otherwise, <c>false</c>.</value>
        /// <inheritdoc />
        public bool UpdateGroupNamesEnabled => this.GetProperty<bool>("UpdateGroupNamesEnabled");

        /// <summary>
        /// Gets a value indicating whether [use external main name as external group name].
        /// </summary>
        /// <value><c>true</c> if [use external main name as external group name]; otherwise, <c>false</c>.</value>
        /// <inheritdoc />
        public bool UseExternalMainNameAsExtGroupName => this.GetProperty<bool>("UseExternalMainNameAsExtGroupName");

        /// <summary>
        /// Gets a value indicating whether [automatic cable length mapping].
        /// </summary>
        /// <value><c>true</c> if [automatic cable length mapping]; otherwise, <c>false</c>.</value>
        /// <inheritdoc />
        public bool AutomaticCableLengthMapping => this.GetProperty<bool>("AutomaticCableLengthMapping");

        /// <summary>
        /// Gets a value indicating whether [automatic cable length mapping enabled].
        /// </summary>
        /// <value><c>true</c> if [automatic cable length mapping enabled]; otherwise, <c>false</c>.</value>
        /// <inheritdoc />
        public bool AutomaticCableLengthMappingEnabled => this.GetProperty<bool>("AutomaticCableLengthMappingEnabled");

        /// <summary>
        /// Gets a value indicating whether [automatic cable length mapping visible].
        /// </summary>
        /// <value><c>true</c> if [automatic cable length mapping visible]; otherwise, <c>false</c>.</value>
        /// <inheritdoc />
        public bool AutomaticCableLengthMappingVisible => this.GetProperty<bool>("AutomaticCableLengthMappingVisible");

        /// <summary>
        /// Gets the context menu items.
        /// </summary>
        /// <value>The context menu items.</value>
        /// <inheritdoc />
        public List<IContextMenuItemConf> ContextMenuItems { get; }
    }
}
