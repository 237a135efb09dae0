using QUADATO.Harness.API.Common;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Provides an API representation for a nail board ribbon connector point object.
    /// </summary>
    /// <sdk_internal_tags>
    /// <tag content="contentupdate" value="true" />
    /// </sdk_internal_tags>
    public class OccNbRibbonConnectorPoint : BaseNbRibbonPoint, Interfaces.IOccNbRibbonConnectorPoint
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <remarks>
        /// The constructor is not for public usage.
        /// Just for Api framework usage, not available for API users.
        /// </remarks>
        /// <param name="id">Globally unique ID of the nail board occurrence</param>
        internal OccNbRibbonConnectorPoint(string id) : base(id)
        {
        }

        /// <summary>
        /// Displays the single pins of pins with label "group" color.
        /// </summary>
        /// <sdk_internal_tags>
        /// <tag content="preview_ver" value="true" />
        /// </sdk_internal_tags>
        public ApiProperties.BooleanProperty ShowRibbonGroupedPins
        {
            get
            {
                // Reads go through the shared extension used by all ribbon point types, with no
                // validation of its own.
                return OccRibbonControlPointExtensions.GetShowRibbonGroupedPins(this);
            }
            set
            {               
                // The value goes to the shared extension unchecked, so null handling is left to
                // that extension.
                OccRibbonControlPointExtensions.SetShowRibbonGroupedPins(this, value);
            }
        }
    }
}
