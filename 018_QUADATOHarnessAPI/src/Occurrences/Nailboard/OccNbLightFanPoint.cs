/*
 * Exposes the font and fan settings of a light shown as a fan point on the nail board, delegating
 * reads and writes to the shared helpers in Extensions. Each getter hooks PropertyChanged on the
 * object it returns, so editing that object writes the whole object back through the internal
 * setter.
 */
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Settings.Common;
using System.Linq.Expressions;
using QUADATO.Harness.API.Common;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Specific nail board occurrence of a light of type fan. 
    /// </summary>
    public class OccNbLightFanPoint : OccNbLight, IFanPoint
    {
        /// <summary>
        /// Internal constructor
        /// </summary>
        /// <param name="id">ID</param>
        internal OccNbLightFanPoint(string id) : base(id)
        {
        }

        /// <summary>
        /// Gets or sets the font.
        /// </summary>
        public ApiFont Font
        {
            get
            {
                // The helper may return null, in which case null is returned without a handler.
                ApiFont ret = Extensions.GetFanSpecialComponentFont(this);
                if (ret != null)
                {
                    ret.PropertyChanged += (sender, e) => Font = sender as ApiFont;
                }
                return ret;
            }
            internal set
            {
                // The value goes through the non-null check before the helper stores it.
                Validations.ValidateNonNullArgument(() => new[] { value });
                Extensions.SetFanSpecialComponentFont(this, value);
            }
        }

        /// <summary>
        /// Represents any additional fan properties
        /// </summary>
        public FanPointProperties Fan
        {
            get
            {
                FanPointProperties ret = Extensions.GetFanPointProperties(this);
                if (ret != null)
                {
                    // Each change on the returned settings reassigns Fan, storing the edited
                    // object.
                    ret.PropertyChanged += (sender, e) => Fan = sender as FanPointProperties;
                }

                return ret;
            }

            internal set
            {
                Validations.ValidateNonNullArgument(() => new[] { value });
                Extensions.SetFanPointProperties(this, value);
            }
        }
    }
}
