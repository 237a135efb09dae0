/*
 * Exposes the font and fan settings of a fuse shown as a fan point on the nail board, reading and
 * writing both through shared helpers in Extensions. Each getter hooks PropertyChanged on the
 * object it returns, so editing that object writes the whole object back through the internal
 * setter.
 */
using System.Linq.Expressions;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Settings.Common;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Specific nail board occurrence of a fuse of type fan. 
    /// </summary>
    public class OccNbFuseFanPoint : OccNbFuse, IFanPoint
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the font.
        /// </summary>
        public ApiFont Font
        {
            get
            {
                // The helper may return null; then no handler is attached and null is returned.
                ApiFont ret = Extensions.GetFanSpecialComponentFont(this);
                if (ret != null)
                {
                    // Any change on the returned font reassigns it to Font, so edits made by
                    // callers reach the stored font.
                    ret.PropertyChanged += (sender, e) => Font = sender as ApiFont;
                }
                return ret;
            }
            internal set
            {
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

        #endregion

        internal OccNbFuseFanPoint(string id) : base(id) { }        
    }
}
