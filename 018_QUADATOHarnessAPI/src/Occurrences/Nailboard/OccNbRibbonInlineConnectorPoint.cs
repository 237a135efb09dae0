using QUADATO.Harness.API.Common;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Provides an API representation for a nailboard ribbon inline connector point object.
    /// </summary>
    /// <sdk_internal_tags>
    /// <tag content="contentupdate" value="true" />
    /// </sdk_internal_tags>
    public class OccNbRibbonInlineConnectorPoint : BaseNbRibbonPoint, Interfaces.IOccNbRibbonConnectorPoint
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <remarks>
        /// The constructor is not for public usage.
        /// Just for Api framework usage, not available for API users.
        /// </remarks>
        /// <param name="id">Globally unique ID of the nail board occurrence</param>
        internal OccNbRibbonInlineConnectorPoint(string id) : base(id)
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
                // Reads go through the same shared extension as the non-inline connector point, so
                // both types behave alike.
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
