using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.EPIS.Base;
using QUADATO.Harness.IO;

namespace QUADATO.Harness.Core.EPIS.Config
{
    /// <summary>
    /// READ WRITE Configuration of Quadato specific EIS parameters for Core
    /// </summary>
    /// <seealso cref="BaseFileEpisEisConfig" />
    /// <seealso cref="IEisFile" />
    /// <inheritdoc />
    [IoCRegister(typeof(IEisFile), LifeDefinition.Static)]
    public class EisFile : BaseFileEpisEisConfig, IEisFile
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EisFile"/> class.
        /// </summary>
        /// <param name="episInfo">The epis information.</param>
        /// <inheritdoc />
        public EisFile(EPISInfo episInfo) : base(episInfo)
        {
        }

        /// <summary>
        /// Gets the configuration assembly name.
        /// </summary>
        /// <value>The configuration assembly name.</value>
        protected override string ConfigAsmName => "Quadato.Communication.XML.dll";

        /// <summary>
        /// Gets the name of the configuration class.
        /// </summary>
        /// <value>The name of the configuration class.</value>
        protected override string ConfigClassName => "Quadato.Communication.XML.Configuration.Dialog";

        /// <summary>
        /// Gets the configuration path file name.
        /// </summary>
        /// <value>The configuration path file name.</value>
        protected override string ConfigPathFileName => FlexIOBase.CombinePath(EpisInfo.InstalConfig.EpisConfigFolder, "ERP-PDM_Config.xml");

        /// <summary>
        /// Gets or sets the groups.
        /// </summary>
        /// <value>The groups.</value>
        /// <inheritdoc />
        public List<IStructuredBomViewGroup> Groups
        {
            get
            {
                // A null list gives an empty result. Each call builds new wrappers, so changing
                // the returned list does not change the stored groups; assign the property to
                // save.
                var groupsSer = this.GetProperty<IList>("Groups");
                var retVal = new List<IStructuredBomViewGroup>();
                if (groupsSer == null)
                {
                    return retVal;
                }

                foreach (var gr in groupsSer)
                {
                    retVal.Add(new StructuredBomViewGroup(this.EpisInfo, gr));
                }
                return retVal;
            }
            set
            {
                // The element type is resolved at runtime from the configuration assembly in the
                // bin folder, because it is not referenced at compile time.
                var type = Assembly.LoadFile(FlexIOBase.CombinePath(this.EpisInfo.InstalConfig.EpisBinFolder, ConfigAsmName)).GetType("Quadato.Communication.XML.Configuration.StructuredBomViewGroupSettings");
                var genericListType = typeof(List<>).MakeGenericType(type);

                // This list is never used; the array below holds the values that are stored.
                var items = value.Select(p => p.RepresentingObject).ToList();

                var array = System.Array.CreateInstance(type, value.Count);
                for (var i = 0; i < array.Length; i++)
                {
                    array.SetValue(value[i].RepresentingObject, i);
                }

                // The List<T> constructor accepts the array as its IEnumerable<T> source, giving a
                // list of the real element type that the configuration object expects.
                var retVal = System.Activator.CreateInstance(genericListType, array);
                this.SetProperty<List<IStructuredBomViewGroup>>("Groups", retVal);
            }
        }

        /// <summary>
        /// Gets or sets the name of the project.
        /// </summary>
        /// <value>The name of the project.</value>
        /// <inheritdoc />
        public string ProjectName
        {
            get => GetProperty<string>("ProjectName");
            set => SetProperty<string>("ProjectName", value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show dialog].
        /// </summary>
        /// <value><c>true</c> if [show dialog]; otherwise, <c>false</c>.</value>
        /// <inheritdoc />
        public bool ShowDialog
        {
            get => GetProperty<bool>("ShowDialog");
            set => SetProperty<bool>("ShowDialog", value);
        }

        /// <summary>
        /// Gets or sets the quadato criterion.
        /// </summary>
        /// <value>The quadato criterion.</value>
        /// <inheritdoc />
        public string QuadatoCriterion
        {
            get => GetProperty<string>("QuadatoCriterion");
            set => SetProperty<string>("QuadatoCriterion", value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether [sum up parts].
        /// </summary>
        /// <value><c>true</c> if [sum up parts]; otherwise, <c>false</c>.</value>
        /// <inheritdoc />
        public bool SumUpParts
        {
            get => GetProperty<bool>("SumUpParts");
            set => SetProperty<bool>("SumUpParts", value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether [send all groups].
        /// </summary>
        /// <value><c>true</c> if [send all groups]; otherwise, <c>false</c>.</value>
        /// <inheritdoc />
        public bool SendAllGroups
        {
            get => GetProperty<bool>("SendAllGroups");
            set => SetProperty<bool>("SendAllGroups", value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether [send all groups enabled].
        /// </summary>
        /// <value><c>true</c> if [send all groups enabled]; otherwise, <c>false</c>.</value>
        /// <inheritdoc />
        public bool SendAllGroupsEnabled
        {
            get => GetProperty<bool>("SendAllGroupsEnabled");
            set => SetProperty<bool>("SendAllGroupsEnabled", value);
        }

        /// <summary>
        /// Gets or sets the criterion filter.
        /// </summary>
        /// <value>The criterion filter.</value>
        /// <inheritdoc />
        public string CriterionFilter
        {
            get => GetProperty<string>("CriterionFilter");
            set => SetProperty<string>("CriterionFilter", value);
        }

        /// <summary>
        /// Gets or sets the external main name.
        /// </summary>
        /// <value>The external main name.</value>
        /// <inheritdoc />
        public string ExternalMainName
        {
            get => GetProperty<string>("ExternalMainName");
            set => SetProperty<string>("ExternalMainName", value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether [list of groups].
        /// </summary>
        /// <value><c>true</c> if [list of groups]; otherwise, <c>false</c>.</value>
        /// <inheritdoc />
        public bool ListOfGroups
        {
            get => GetProperty<bool>("ListOfGroups");
            set => SetProperty<bool>("ListOfGroups", value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether [list of groups specified].
        /// </summary>
        /// <value><c>true</c> if [list of groups specified]; otherwise, <c>false</c>.</value>
        /// <inheritdoc />
        public bool ListOfGroupsSpecified
        {
            get => GetProperty<bool>("ListOfGroupsSpecified");
            set => SetProperty<bool>("ListOfGroupsSpecified", value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether [automatic cable length mapping].
        /// </summary>
        /// <value><c>true</c> if [automatic cable length mapping]; otherwise, <c>false</c>.</value>
        /// <inheritdoc />
        public bool AutomaticCableLengthMapping
        {
            get => GetProperty<bool>("AutomaticCableLengthMapping");
            set => SetProperty<bool>("AutomaticCableLengthMapping", value);
        }
    }
}
