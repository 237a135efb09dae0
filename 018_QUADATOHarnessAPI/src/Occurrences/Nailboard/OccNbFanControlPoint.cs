using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Linq;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// A control point in the global grid of the nailboard representing fan style of nail and a text style of a fan nail.
    /// </summary>
    /// <remarks>
    /// (Required Interface Requirement) An effective license for any Harness module or Harness API is required to acquire a valid instance.<br/>
    /// There is no requirement of any license to read relevant attributes.
    /// </remarks>
    public class OccNbFanControlPoint : BaseNbControlPoint, IFanPoint
    {
        /// <summary>
        /// Created only from inside the API assembly; the id is handed to the base class, which
        /// resolves the underlying fan control point from it on each access.
        /// </summary>
        internal OccNbFanControlPoint(String id)
            : base(id)
        {
        }

        /// <summary>
        /// Fan font combined with text style of a nail's fan control point on the nailboard.
        /// </summary>
        /// <remarks>
        /// (Required Interface) An effective license for any Harness module or Harness API is required to set.<br/>
        /// There is no requirement of any license to read.<br/>
        /// Accessible by <see cref="IFanPoint"/> interface.
        /// </remarks>
        /// <exception cref="HpdApiNotInitializedException">Thrown when HarnessAPI is not initialized.</exception>
        /// <exception cref="OccurrenceDeletedException">Thrown when object is no more valid due to the instance was deleted from the document.</exception>
        /// <exception cref="ObjectInvalidException">Thrown when accessed object is no more resolvable due to data changed raise that ID.</exception>
        public ApiFont Font
        {
            get
            {
                try
                {
                    // Each access resolves the occurrence afresh from the stored id, so a deleted
                    // or re-identified fan point raises the documented exceptions instead of using
                    // stale data.
                    var occurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNFanControlPoint;
                    var value = new ApiFont(occurrence.FanFontUI.GetFont());
                    // The returned font is a detached copy; editing it feeds the whole font back
                    // through the setter, so each field change is written and recorded as one font
                    // replacement.
                    value.PropertyChanged += (sender, e) => Font = sender as ApiFont;
                    this.HpdAccessEnd(occurrence);
                    return value;
                }
                catch (Exception ex)
                {
                    // Any failure, including a null occurrence from the cast, is translated into
                    // the API exception set before it reaches the plug-in.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            internal set
            {
                try
                {
                    var occurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNFanControlPoint;
                    // The previous font is captured before assignment so the storage command can
                    // record both old and new values.
                    var oldValue = occurrence.FanFontUI;
                    var newValue = value.ToHpd();
                    occurrence.FanFontUI = newValue;
                    // Recording happens after the assignment and before the access ends, so the
                    // command sees the value already applied.
                    InvokePropertyStorageCommand(occurrence, "FanFontUI", oldValue, newValue);
                    this.HpdAccessEnd(occurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Teeth count, pitch between pins and width of the fan.
        /// </summary>
        /// <remarks>
        /// (Required Interface) An effective license for any Harness module or Harness API is required to set.<br/>
        /// There is no requirement of any license to read.<br/>
        /// Accessible by <see cref="IFanPoint"/> interface.
        /// </remarks>
        /// <exception cref="HpdApiNotInitializedException">Thrown when HarnessAPI is not initialized.</exception>
        /// <exception cref="OccurrenceDeletedException">Thrown when object is no more valid due to the instance was deleted from the document.</exception>
        /// <exception cref="ObjectInvalidException">Thrown when accessed object is no more resolvable due to data changed raise that ID.</exception>
        public FanPointProperties Fan
        {
            get
            {
                // Reading may yield null; a handler is attached only when there is an object to
                // watch.
                var fan = this.GetFanPointProperties();
                if (fan != null)
                    fan.PropertyChanged += (sender, e) => Fan = sender as FanPointProperties;
                return fan;
            }
            internal set
            {
                // Null is rejected before any document access, so a null value never reaches the
                // stored fan settings.
                Validations.ValidateNonNullArgument(() => new[] { value });
                this.SetFanPointProperties(value);
            }
        }
    }
}
