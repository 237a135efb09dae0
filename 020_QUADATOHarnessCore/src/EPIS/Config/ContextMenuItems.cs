using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.EPIS.Base;

namespace QUADATO.Harness.Core.EPIS.Config
{
    /// <summary>
    ///     Class ContextMenuItems.
    /// </summary>
    public class ContextMenuItems : BaseEpisConfig, IContextMenuItemConf
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="ContextMenuItems" /> class.
        /// </summary>
        /// <param name="episInfo">The epis information.</param>
        public ContextMenuItems(EPISInfo episInfo) : base(episInfo)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ContextMenuItems" /> class.
        /// </summary>
        /// <param name="episInfo">The epis information.</param>
        /// <param name="cfgObject">The cfg object.</param>
        public ContextMenuItems(EPISInfo episInfo, object cfgObject) : base(episInfo, cfgObject)
        {
        }

        /// <summary>
        ///     Gets the name of the action.
        /// </summary>
        /// <value>The name of the action.</value>
        public string ActionName => GetProperty("ActionName", true);

        /// <summary>
        ///     Gets the action description.
        /// </summary>
        /// <value>The action description.</value>
        public string ActionDescription => GetProperty("ActionDescription", true);

        /// <summary>
        ///     Gets a value indicating whether [multi select].
        /// </summary>
        /// <value><c>true</c> if [multi select]; otherwise, <c>false</c>.</value>
        public bool MultiSelect => GetProperty<bool>("MultiSelect");

        /// <summary>
        ///     Gets a value indicating whether this <see cref="ContextMenuItems" /> is visible.
        /// </summary>
        /// <value><c>true</c> if visible; otherwise, <c>false</c>.</value>
        public bool Visible => GetProperty<bool>("Visible");

        /// <summary>
        ///     Gets the name of the action parameter.
        /// </summary>
        /// <value>The name of the action parameter.</value>
        public string ActionParameter => GetProperty("ActionParameter", true);
    }
}
