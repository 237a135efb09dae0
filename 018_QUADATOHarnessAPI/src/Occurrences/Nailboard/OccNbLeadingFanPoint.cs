/*
 * Exposes the font and fan settings of a leading point shown as a fan on the nail board. The font
 * is read from and written to the core fan leading point directly, with the change recorded
 * through InvokePropertyStorageCommand. The fan settings go through the shared helpers in
 * Extensions. Both getters hook PropertyChanged on the returned object so that edits write back
 * through the internal setters.
 */
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.DataStructures;
using System.Linq.Expressions;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Nailboard leading fan point
    /// </summary>
    public class OccNbLeadingFanPoint : OccNbLeadingPoint, IFanPoint
    {
        /// <summary>
        /// Internal constructor
        /// </summary>
        /// <param name="id">ID</param>
        internal OccNbLeadingFanPoint(string id) : base(id)
        {
        }

        /// <summary>
        /// Gets or sets the font.
        /// </summary>
        public ApiFont Font
        {
            get
            {
                try
                {
                    OccNFanLeadingPoint hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common) as OccNFanLeadingPoint;
                    // Builds a new ApiFont from the core FanFontUI on each read, then hooks its
                    // PropertyChanged so changes reassign Font and reach the core object.
                    ApiFont ret = new ApiFont(hpdObject.FanFontUI.GetFont());
                    ret.PropertyChanged += (sender, e) => Font = sender as ApiFont;
                    HpdAccessEnd(hpdObject);
                    return ret;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }

            internal set
            {
                try
                {
                    OccNFanLeadingPoint hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common) as OccNFanLeadingPoint;

                    // The previous font is kept so the storage command receives both the old and
                    // the new value under the name FanFontUI.
                    var oldFont = hpdObject.FanFontUI;
                    FlexFont newFont = value.ToHpd();

                    hpdObject.FanFontUI = newFont;

                    InvokePropertyStorageCommand(hpdObject, "FanFontUI", oldFont, newFont);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Represents any additional fan properties
        /// </summary>
        public FanPointProperties Fan
        {
            get
            {
                // A null result from the helper is returned as is, with no handler attached.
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
                // Validation runs before the helper stores the value.
                Extensions.SetFanPointProperties(this, value);
            }
        }
    }
}
