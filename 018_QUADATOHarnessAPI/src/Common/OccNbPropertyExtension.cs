/*
 * Reads and writes the display and print settings of nailboard occurrences, print frames, the
 * global grid and local grid styles, as extension methods called by the public API objects. Each
 * accessor casts the API object to its occurrence base class, opens the underlying data with
 * HpdAccessBegin, checks that the data is the expected nailboard type, reads or writes one
 * property, and closes access with HpdAccessEnd. Most setters capture the old value before
 * assigning, then pass the stored property name with the old and new values to
 * InvokePropertyStorageCommand. Any exception raised inside the try blocks is passed through
 * ResolveAllExceptions and rethrown, so callers see the converted exception type.
 */
using System;
using System.Drawing.Printing;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using HpD = QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.API.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Common
{
    /// <summary>
    /// Provides <c>OccNb</c> class property extensions.
    /// </summary>
    internal static class OccNbPropertyExtension
    {
        /// <summary>
        /// Gets line type.
        /// </summary>
        /// <param name="occurrence">Represents the caller occurrence.</param>
        /// <returns>Returns property.</returns>
        internal static ApiLinePattern GetLinePattern(this IOccurrence occurrence)
        {
            try
            {
                // Casting through object lets an interface-typed argument be cast to the class. A
                // value that is not a BaseOccurrence throws InvalidCastException here, and the
                // catch block passes it to ResolveAllExceptions.
                var occ = (BaseOccurrence)(object)occurrence;
                // The Common request opens the underlying data object. The as cast yields null
                // when that object is not an OccBaseNailboard, so other occurrence kinds reach the
                // NotSupportedException below instead of an invalid cast.
                var hpOcc = occ.HpdAccessBegin(ApiDataReaderRequest.Common) as HpD.OccBaseNailboard;

                if (hpOcc == null)
                    throw new QUADATO.Harness.API.Exceptions.NotSupportedException("Property 'LinePattern' is not supported for this occurrence.");

                var property = hpOcc.LinePattern;

                // Access opened by HpdAccessBegin is closed once the value has been copied into a
                // local, so the return below no longer needs the underlying object.
                occ.HpdAccessEnd(hpOcc);

                // An enum cast converts by underlying number, so each ApiLinePattern member has to
                // share its number with the matching stored pattern member.
                return (QUADATO.Harness.API.Common.Enums.ApiLinePattern)property;
            }
            catch (Exception ex)
            {
                // ResolveAllExceptions converts any caught exception, including the ones thrown
                // above, into the exception that is rethrown to the caller. Every method here
                // except GetAllowedAngles ends with this same wrapper.
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Sets line type.
        /// </summary>
        /// <param name="occurrence">Represents the caller occurrence.</param>
        /// <param name="value">Represents property.</param>
        internal static void SetLinePattern(this IOccurrence occurrence, ApiLinePattern value)
        {
            try
            {
                var occ = (BaseOccurrence)(object)occurrence;
                var hpOcc = occ.HpdAccessBegin(ApiDataReaderRequest.Common) as HpD.OccBaseNailboard;

                if (hpOcc == null)
                    throw new QUADATO.Harness.API.Exceptions.NotSupportedException("Property 'LinePattern' is not supported for this occurrence.");

                // The old value is read before the assignment, because afterwards the property
                // already holds the new value and the storage command would receive the same value
                // twice.
                var oldValue = hpOcc.LinePattern;
                var newValue = value;
                // This is the same numeric enum conversion as in GetLinePattern, in the other
                // direction. A number with no matching LPattern member is still stored as that
                // number, since C# enum casts do not check membership.
                hpOcc.LinePattern = (QUADATO.Harness.MathLib.Styling.LPattern)newValue;

                // The change is already on the object when it is handed to
                // InvokePropertyStorageCommand under the stored name LinePattern, together with
                // the value it had before.
                occ.InvokePropertyStorageCommand(hpOcc, "LinePattern", oldValue, newValue);
                occ.HpdAccessEnd(hpOcc);
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Gets line thickness.
        /// </summary>
        /// <param name="occurrence">Represents the caller occurrence.</param>
        /// <returns>Returns property.</returns>
        internal static LengthProperty GetLineThickness(this IOccurrence occurrence)
        {
            try
            {
                var occ = (BaseOccurrence)(object)occurrence;
                var hpOcc = occ.HpdAccessBegin(ApiDataReaderRequest.Common) as HpD.OccBaseNailboard;

                if (hpOcc == null)
                    throw new QUADATO.Harness.API.Exceptions.NotSupportedException("Property 'Width_VH' is not supported for this occurrence.");

                // The stored Width_VH value holder is wrapped as it is. Unlike GetPaperSize, no
                // unit conversion is applied here.
                var property = new LengthProperty(hpOcc.Width_VH);

                occ.HpdAccessEnd(hpOcc);

                return property;
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Sets line thickness.
        /// </summary>
        /// <param name="occurrence">Represents the caller occurrence.</param>
        /// <param name="value">Represents property.</param>
        internal static void SetLineThickness(this IOccurrence occurrence, LengthProperty value)
        {
            try
            {
                var occ = (BaseOccurrence)(object)occurrence;
                var hpOcc = occ.HpdAccessBegin(ApiDataReaderRequest.Common) as HpD.OccBaseNailboard;

                if (hpOcc == null)
                    throw new QUADATO.Harness.API.Exceptions.NotSupportedException("Property 'Width_VH' is not supported for this occurrence.");

                var oldValue = hpOcc.Width_VH;
                // GetValueHolder turns the API length into the value-holder form that
                // GetLineThickness reads back from Width_VH.
                var newValue = value.GetValueHolder();
                hpOcc.Width_VH = newValue;

                // The name passed is the stored field name Width_VH, not the API name used by the
                // method.
                occ.InvokePropertyStorageCommand(hpOcc, "Width_VH", oldValue, newValue);
                occ.HpdAccessEnd(hpOcc);
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Gets color.
        /// </summary>
        /// <param name="occurrence">Represents the caller occurrence.</param>
        /// <returns>Returns property.</returns>
        internal static ColorProperty GetColor(this IOccurrence occurrence)
        {
            try
            {
                var occ = (BaseOccurrence)(object)occurrence;
                var hpOcc = occ.HpdAccessBegin(ApiDataReaderRequest.Common) as HpD.OccBaseNailboard;

                if (hpOcc == null)
                    throw new QUADATO.Harness.API.Exceptions.NotSupportedException("Property 'Color' is not supported for this occurrence.");

                // The stored FlexColor is wrapped in a ColorProperty; SetColor converts the other
                // way through System.Drawing.Color.
                var property = new ColorProperty(hpOcc.Color);

                occ.HpdAccessEnd(hpOcc);

                return property;
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Sets color.
        /// </summary>
        /// <param name="occurrence">Represents the caller occurrence.</param>
        /// <param name="value">Represents property.</param>
        internal static void SetColor(this IOccurrence occurrence, ColorProperty value)
        {
            try
            {
                var occ = (BaseOccurrence)(object)occurrence;
                var hpOcc = occ.HpdAccessBegin(ApiDataReaderRequest.Common) as HpD.OccBaseNailboard;

                if (hpOcc == null)
                    throw new QUADATO.Harness.API.Exceptions.NotSupportedException("Property 'Color' is not supported for this occurrence.");

                var oldValue = hpOcc.Color;
                // value.Value is cast to System.Drawing.Color and wrapped in a new FlexColor, so
                // the stored color is a fresh object and is not shared with the caller's property.
                var newValue = new FlexColor((System.Drawing.Color)value.Value);
                hpOcc.Color = newValue;

                occ.InvokePropertyStorageCommand(hpOcc, "Color", oldValue, newValue);
                occ.HpdAccessEnd(hpOcc);
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Gets selectable.
        /// </summary>
        /// <param name="occurrence">Represents the caller occurrence.</param>
        /// <returns>Returns property.</returns>
        internal static BooleanProperty GetSelectable(this IOccurrence occurrence)
        {
            try
            {
                // Selectable requires a Base2DOccurrence rather than a BaseOccurrence. Occurrences
                // outside that class fail with InvalidCastException before any data is opened.
                var occ = (Base2DOccurrence)(object)occurrence;
                var hpOcc = occ.HpdAccessBegin(ApiDataReaderRequest.Common) as HpD.OccBaseNailboard;

                // Here a missing nailboard object raises PropertyIsNotEnabledException, while the
                // line pattern, thickness and color accessors raise NotSupportedException.
                if (hpOcc == null)
                    throw new PropertyIsNotEnabledException("Property Selectable is not enabled for this occurrence.");

                var property = new BooleanProperty(hpOcc.Selectable);

                occ.HpdAccessEnd(hpOcc);

                return property;
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Sets selectable.
        /// </summary>
        /// <param name="occurrence">Represents the caller occurrence.</param>
        /// <param name="value">Represents property.</param>
        internal static void SetSelectable(this IOccurrence occurrence, BooleanProperty value)
        {
            try
            {
                var occ = (Base2DOccurrence)(object)occurrence;
                var hpOcc = occ.HpdAccessBegin(ApiDataReaderRequest.Common) as HpD.OccBaseNailboard;

                if (hpOcc == null)
                    throw new PropertyIsNotEnabledException("Property Selectable is not enabled for this occurrence.");

                var oldValue = hpOcc.Selectable;
                // value.Value is cast to bool. A Value that is not a boolean throws
                // InvalidCastException, which the catch block converts.
                var newValue = (bool)value.Value;
                hpOcc.Selectable = newValue;

                occ.InvokePropertyStorageCommand(hpOcc, "Selectable", oldValue, newValue);
                occ.HpdAccessEnd(hpOcc);
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Gets landscape.
        /// </summary>
        /// <param name="occurrence">Represents the caller occurrence.</param>
        /// <returns>Returns property.</returns>
        internal static BooleanProperty GetLandscape(this IOccPlotFrame occurrence)
        {
            try
            {
                var occ = (Base2DOccurrence)(object)occurrence;
                // The plot frame accessors expect an OccNPrintFrame. Any other data object becomes
                // null and leads to the exception below.
                var hpOcc = occ.HpdAccessBegin(ApiDataReaderRequest.Common) as HpD.OccNPrintFrame;

                if (hpOcc == null)
                    throw new PropertyIsNotEnabledException("Property Landscape is not enabled for this occurrence.");

                // Landscape is held inside the PaperSize object, not directly on the frame.
                var property = new BooleanProperty(hpOcc.PaperSize.Landscape);

                occ.HpdAccessEnd(hpOcc);

                return property;
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Sets landscape.
        /// </summary>
        /// <param name="occurrence">Represents the caller occurrence.</param>
        /// <param name="value">Represents property.</param>
        internal static void SetLandscape(this IOccPlotFrame occurrence, BooleanProperty value)
        {
            try
            {
                var occ = (Base2DOccurrence)(object)occurrence;
                var hpOcc = occ.HpdAccessBegin(ApiDataReaderRequest.Common) as HpD.OccNPrintFrame;

                if (hpOcc == null)
                    throw new PropertyIsNotEnabledException("Property Landscape is not enabled for this occurrence.");

                var old = hpOcc.PaperSize;
                var oldValue = old.Landscape;
                var newValue = (bool)value.Value;
                // A clone of the paper size is changed and then assigned back. The PaperSize
                // object held before this call keeps its old Landscape value, and only the frame's
                // reference is replaced.
                var newPaperSize = old.Clone();
                newPaperSize.Landscape = newValue;
                hpOcc.PaperSize = newPaperSize;

                // The command receives the Landscape flag as its old and new values, although the
                // frame itself received a whole new PaperSize object.
                occ.InvokePropertyStorageCommand(hpOcc, "Landscape", oldValue, newValue);
                occ.HpdAccessEnd(hpOcc);
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Gets the property.
        /// </summary>
        /// <param name="occurrence">Represents the caller occurrence.</param>
        /// <returns>Returns property.</returns>
        internal static Transform2DProperty<LengthProperty> GetPaperSize(this IOccPlotFrame occurrence)
        {
            try
            {
                var occ = (Base2DOccurrence)(object)occurrence;
                var hpOcc = occ.HpdAccessBegin(ApiDataReaderRequest.Common) as HpD.OccNPrintFrame;

                if (hpOcc == null)
                    throw new PropertyIsNotEnabledException("Property PaperSize is not enabled for this occurrence.");

                // The stored size is a point whose X and Y hold width and height in meters; Z is
                // ignored here.
                var size = hpOcc.PaperSize.Size;
                var property = new Transform2DProperty<LengthProperty>(
                    new LengthProperty((double)size.X, ApiProperties.Unit.Meter),
                    new LengthProperty((double)size.Y, ApiProperties.Unit.Meter));

                // Convert works in place, since its result is not assigned. For example, a stored
                // X of 0.21 becomes a width of 210 millimeters.
                property.Convert(ApiProperties.Unit.Millimeter);

                occ.HpdAccessEnd(hpOcc);

                return property;
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Sets the property.
        /// </summary>
        /// <param name="occurrence">Represents the caller occurrence.</param>
        /// <param name="value">Represents property.</param>
        internal static void SetPaperSize(this IOccPlotFrame occurrence, Transform2DProperty<LengthProperty> value)
        {
            try
            {
                var occ = (Base2DOccurrence)(object)occurrence;
                var hpOcc = occ.HpdAccessBegin(ApiDataReaderRequest.Common) as HpD.OccNPrintFrame;

                if (hpOcc == null)
                    throw new PropertyIsNotEnabledException("Property PaperSize is not enabled for this occurrence.");

                var old = hpOcc.PaperSize;
                var oldValue = old.Size;
                // Convert changes value in place, so the caller's object holds meters after this
                // call. For example, a width of 210 mm becomes 0.21 before being narrowed to
                // float.
                value.Convert(ApiProperties.Unit.Meter);
                // Z is set to 0 because only width and height are kept. The float casts narrow the
                // double values to the point's precision.
                var newValue = new Point3((float) value.X.Value, (float) value.Y.Value, 0);
                var newPaperSize = old.Clone();
                newPaperSize.Size = newValue;
                hpOcc.PaperSize = newPaperSize;

                // The recorded name is Size, with the old and new points, even though the
                // assignment above replaced the whole PaperSize.
                occ.InvokePropertyStorageCommand(hpOcc, "Size", oldValue, newValue);
                occ.HpdAccessEnd(hpOcc);
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Gets the property.
        /// </summary>
        /// <param name="occurrence">Represents the caller occurrence.</param>
        /// <returns>Returns property.</returns>
        internal static TextProperty GetPrinterName(this IOccPlotFrame occurrence)
        {
            try
            {
                var occ = (Base2DOccurrence)(object)occurrence;
                var hpOcc = occ.HpdAccessBegin(ApiDataReaderRequest.Common) as HpD.OccNPrintFrame;

                if (hpOcc == null)
                    throw new PropertyIsNotEnabledException("Property PrinterName is not enabled for this occurrence.");

                // StrVal gives the stored printer name as a string for the TextProperty.
                var property = new TextProperty(hpOcc.PrinterName.StrVal);

                occ.HpdAccessEnd(hpOcc);

                return property;
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Sets the property.
        /// </summary>
        /// <param name="occurrence">Represents the caller occurrence.</param>
        /// <param name="value">Represents property.</param>
        internal static void SetPrinterName(this IOccPlotFrame occurrence, TextProperty value)
        {
            try
            {
                // The installed printer names are copied into an array before any occurrence data
                // is opened, so an unknown name fails without touching the frame.
                string[] printers = new string[PrinterSettings.InstalledPrinters.Count];
                PrinterSettings.InstalledPrinters.CopyTo(printers, 0);

                // Each installed name is compared with value. No match raises ArgumentException,
                // and this also happens when no printer is installed and the array is empty.
                if (!printers.Any(p => p == value))
                    throw new QUADATO.Harness.API.Exceptions.ArgumentException(string.Format("Printer with name {0} is not installed.", value));

                var occ = (Base2DOccurrence)(object) occurrence;
                var hpOcc = occ.HpdAccessBegin(ApiDataReaderRequest.Common) as HpD.OccNPrintFrame;

                if (hpOcc == null)
                    throw new PropertyIsNotEnabledException("Property PrinterName is not enabled for this occurrence.");

                var oldValue = hpOcc.PrinterName;
                var newValue = value.GetValueHolder();
                hpOcc.PrinterName = newValue;

                occ.InvokePropertyStorageCommand(hpOcc, "PrinterName", oldValue, newValue);
                occ.HpdAccessEnd(hpOcc);
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Gets the property.
        /// </summary>
        /// <param name="occurrence">Represents the caller occurrence.</param>
        /// <returns>Returns property.</returns>
        internal static LengthProperty[] GetMargins(this IOccPlotFrame occurrence)
        {
            // The result always has four slots and is created before the try so it can be returned
            // after it. Slots beyond hpOcc.Margins.Count stay null.
            LengthProperty[] margins = new LengthProperty[4];
            try
            {
                var occ = (Base2DOccurrence)(object)occurrence;
                var hpOcc = occ.HpdAccessBegin(ApiDataReaderRequest.Common) as HpD.OccNPrintFrame;

                if (hpOcc == null)
                    throw new PropertyIsNotEnabledException("Property Margins is not enabled for this occurrence.");

                // Margins are copied in stored order, and SetMargins writes them back in the order
                // the caller gives.
                for (int i = 0; i < hpOcc.Margins.Count; i++)
                    margins[i] = new LengthProperty(hpOcc.Margins[i]);

                occ.HpdAccessEnd(hpOcc);
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }

            return margins;
        }

        /// <summary>
        /// Sets the property.
        /// </summary>
        /// <param name="occurrence">Represents the caller occurrence.</param>
        /// <param name="value">Represents property.</param>
        internal static void SetMargins(this IOccPlotFrame occurrence, LengthProperty[] value)
        {
            try
            {
                // Both argument checks run before any occurrence data is opened, so a wrong count
                // or a null entry leaves the frame untouched. For example, an array of three
                // lengths fails at this point.
                if (value.Length != 4)
                    throw new QUADATO.Harness.API.Exceptions.ArgumentException(string.Format("It is necessary to provide all four margins in order to set {0} on {1}.", occurrence.Margins, occurrence.Name));

                if (value.Any(v => v == null))
                    throw new QUADATO.Harness.API.Exceptions.ArgumentNullException(string.Format("No margin in property {0} cannot be set to null.", occurrence.Margins));

                var occ = (Base2DOccurrence)(object)occurrence;
                var hpOcc = occ.HpdAccessBegin(ApiDataReaderRequest.Common) as HpD.OccNPrintFrame;

                if (hpOcc == null)
                    throw new PropertyIsNotEnabledException("Property Margins is not enabled for this occurrence.");

                var oldValue = hpOcc.Margins;
                var newValue = new ValueHolderList();
                // A fresh ValueHolderList is built from the four values in array order, so
                // oldValue still refers to the previous list when it is passed to the storage
                // command.
                newValue.AddRange(value.Select(margin => margin.GetValueHolder()));
                hpOcc.Margins = newValue;

                occ.InvokePropertyStorageCommand(hpOcc, "Margins", oldValue, newValue);
                occ.HpdAccessEnd(hpOcc);
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Gets the property.
        /// </summary>
        /// <param name="occurrence">Represents the caller occurrence.</param>
        /// <returns>Returns property.</returns>
        internal static ApiHorizontalVerticalAlignment GetAlignPageNumbering(this IOccPlotFrame occurrence)
        {
            try
            {
                var occ = (BaseOccurrence)(object)occurrence;
                var hpOcc = occ.HpdAccessBegin(ApiDataReaderRequest.Common) as HpD.OccNPrintFrame;

                if (hpOcc == null)
                    throw new PropertyIsNotEnabledException("Property 'AlignPageNumbering' is not supported for this occurrence.");

                // MapHpDLocation converts the stored location into the API's combined horizontal
                // and vertical alignment value.
                var property = hpOcc.PageNumberingLocation.MapHpDLocation();

                occ.HpdAccessEnd(hpOcc);

                return property;
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }
        /// <summary>
        /// Sets the property.
        /// </summary>
        /// <param name="occurrence">Represents the caller occurrence.</param>
        /// <param name="value">Represents property.</param>
        internal static void SetAlignPageNumbering(this IOccPlotFrame occurrence, ApiHorizontalVerticalAlignment value)
        {
            try
            {
                var occ = (Base2DOccurrence)(object)occurrence;
                var hpOcc = occ.HpdAccessBegin(ApiDataReaderRequest.Common) as HpD.OccNPrintFrame;

                // This setter reports a missing print frame with ArgumentException, while
                // GetAlignPageNumbering raises PropertyIsNotEnabledException for the same case.
                if (hpOcc == null)
                    throw new QUADATO.Harness.API.Exceptions.ArgumentException("Property AlignPageNumbering is not enabled for this occurrence.");

                var oldValue = hpOcc.PageNumberingLocation;
                // MapApiAlignment is the reverse of the MapHpDLocation mapping used by the getter.
                var newValue = value.MapApiAlignment();
                hpOcc.PageNumberingLocation = newValue;

                // The stored name PageNumberingLocation is recorded, not the API name
                // AlignPageNumbering.
                occ.InvokePropertyStorageCommand(hpOcc, "PageNumberingLocation", oldValue, newValue);
                occ.HpdAccessEnd(hpOcc);
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Gets the property.
        /// </summary>
        /// <param name="occurrence">Represents the caller occurrence.</param>
        /// <returns>Returns property.</returns>
        internal static ApiHorizontalVerticalAlignment GetScaleAlignment(this IOccPlotFrame occurrence)
        {
            try
            {
                var occ = (BaseOccurrence)(object)occurrence;
                var hpOcc = occ.HpdAccessBegin(ApiDataReaderRequest.Common) as HpD.OccNPrintFrame;

                if (hpOcc == null)
                    throw new PropertyIsNotEnabledException("Property 'ScaleAlignment' is not supported for this occurrence.");

                // ScaleLocation uses the same location mapping as the page numbering alignment.
                var property = hpOcc.ScaleLocation.MapHpDLocation();

                occ.HpdAccessEnd(hpOcc);

                return property;
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Sets the property.
        /// </summary>
        /// <param name="occurrence">Represents the caller occurrence.</param>
        /// <param name="value">Represents property.</param>
        internal static void SetScaleAlignment(this IOccPlotFrame occurrence, ApiHorizontalVerticalAlignment value)
        {
            try
            {
                // The setter casts to Base2DOccurrence, while GetScaleAlignment accepts any
                // BaseOccurrence.
                var occ = (Base2DOccurrence)(object)occurrence;
                var hpOcc = occ.HpdAccessBegin(ApiDataReaderRequest.Common) as HpD.OccNPrintFrame;

                if (hpOcc == null)
                    throw new QUADATO.Harness.API.Exceptions.ArgumentException("Property ScaleAlignment is not enabled for this occurrence.");

                var oldValue = hpOcc.ScaleLocation;
                var newValue = value.MapApiAlignment();
                hpOcc.ScaleLocation = newValue;

                occ.InvokePropertyStorageCommand(hpOcc, "ScaleLocation", oldValue, newValue);
                occ.HpdAccessEnd(hpOcc);
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Gets the property.
        /// </summary>
        /// <param name="occurrence">Represents the caller occurrence.</param>
        /// <returns>Returns property.</returns>
        internal static DecimalProperty GetPrintScale(this IOccPlotFrame occurrence)
        {
            try
            {
                var occ = (Base2DOccurrence)(object)occurrence;
                var hpOcc = occ.HpdAccessBegin(ApiDataReaderRequest.Common) as HpD.OccNPrintFrame;

                // The stored scale is wrapped as a DecimalProperty; SetPrintScale stores it back
                // as a float.
                var property = new DecimalProperty(hpOcc.PrintScale);

                occ.HpdAccessEnd(hpOcc);

                return property;
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Sets the property.
        /// </summary>
        /// <param name="occurrence">Represents the caller occurrence.</param>
        /// <param name="value">Represents property.</param>
        internal static void SetPrintScale(this IOccPlotFrame occurrence, DecimalProperty value)
        {
            try
            {
                var occ = (Base2DOccurrence)(object)occurrence;
                var hpOcc = occ.HpdAccessBegin(ApiDataReaderRequest.Common) as HpD.OccNPrintFrame;

                var oldValue = hpOcc.PrintScale;
                // value.Value is narrowed to float, the type of the stored PrintScale, so digits
                // beyond float precision are lost.
                var newValue = (float) value.Value;
                hpOcc.PrintScale = newValue;

                occ.InvokePropertyStorageCommand(hpOcc, "PrintScale", oldValue, newValue);
                occ.HpdAccessEnd(hpOcc);
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Reads the global grid spacing: entries 0 and 1 of the stored Size_VH list become the X
        /// and Y lengths.
        /// </summary>
        internal static Transform2DProperty<LengthProperty> GetDistance(this I2DGlobalGridStyle globalGrid)
        {
            try
            {
                var occ = (BaseOccurrence)(object)globalGrid;
                var occGlobalGrid = occ.HpdAccessBegin(ApiDataReaderRequest.Common) as HpD.OccNGlobalGrid;
                var valueHolderList = occGlobalGrid.Size_VH;
                var property = new Transform2DProperty<LengthProperty>(new LengthProperty(valueHolderList[0]),
                    new LengthProperty(valueHolderList[1]));

                occ.HpdAccessEnd(occGlobalGrid);

                return property;
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Writes the global grid spacing by handing the X and Y value-holder list and the stored
        /// name Size_VH to Invoke2DTranslateCommand. Unlike the other setters, it reads no old
        /// value and assigns nothing directly here.
        /// </summary>
        internal static void SetDistance(this I2DGlobalGridStyle globalGrid, Transform2DProperty<LengthProperty> value)
        {
            try
            {
                var occ = (Base2DOccurrence) (object) globalGrid;
                var occGlobalGrid = occ.HpdAccessBegin(ApiDataReaderRequest.Common) as HpD.OccNGlobalGrid;
                occ.Invoke2DTranslateCommand(occGlobalGrid, value.GetValueHolderList(), "Size_VH");                

                occ.HpdAccessEnd(occGlobalGrid);
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Reads the grid line pattern from PatternX only, converting the stored pattern enum to
        /// ApiGridLinePattern by numeric value.
        /// </summary>
        internal static ApiGridLinePattern GetLinePattern(this I2DGlobalGridStyle globalGrid)
        {
            try
            {
                var occ = (BaseOccurrence) (object)globalGrid;
                var occGlobalGrid = occ.HpdAccessBegin(ApiDataReaderRequest.Common) as HpD.OccNGlobalGrid;
                var property = occGlobalGrid.PatternX;
                occ.HpdAccessEnd(occGlobalGrid);

                return (QUADATO.Harness.API.Common.Enums.ApiGridLinePattern)property;
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Writes the grid line pattern to PatternX only. The cast to EPattern keeps the numeric
        /// value, so both enums have to number their members alike.
        /// </summary>
        internal static void SetLinePattern(this I2DGlobalGridStyle globalGrid, ApiGridLinePattern value)
        {
            try
            {
                var occ = (BaseOccurrence) (object) globalGrid;
                var occGlobalGrid = occ.HpdAccessBegin(ApiDataReaderRequest.Common) as HpD.OccNGlobalGrid;
                var oldValue = occGlobalGrid.PatternX;
                var newValue = value;
                occGlobalGrid.PatternX = (QUADATO.Harness.MathLib.Styling.EPattern)newValue;

                occ.InvokePropertyStorageCommand(occGlobalGrid, "PatternX", oldValue, newValue);
                occ.HpdAccessEnd(occGlobalGrid);
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Returns the angles allowed for segments on a local rotation grid style, taken from the
        /// AngleUI spacing object in reverse stored order.
        /// </summary>
        internal static AngleProperty[] GetAllowedSegmentAngles(this LocalRotationGridNbStyle rotationGridStyle)
        {
            AngleProperty[] apiAngleProperties;
            
            try
            {
                // Access is opened on the style object itself here, and the AngleUI of the
                // returned object is used without a type cast.
                var occLocalGrid = rotationGridStyle.HpdAccessBegin(ApiDataReaderRequest.Common);
                apiAngleProperties = GetAllowedAngles(occLocalGrid.AngleUI);

                rotationGridStyle.HpdAccessEnd(occLocalGrid);
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }

            return apiAngleProperties;
        }

        /// <summary>
        /// Works the same as the rotation grid overload, for a plain local grid style. Both
        /// overloads share GetAllowedAngles, so the two lists are built alike.
        /// </summary>
        internal static AngleProperty[] GetAllowedSegmentAngles(this LocalGridNbStyle localGridStyle)
        {
            AngleProperty[] apiAngleProperties;

            try
            {
                var occLocalGrid = localGridStyle.HpdAccessBegin(ApiDataReaderRequest.Common);
                apiAngleProperties = GetAllowedAngles(occLocalGrid.AngleUI);

                localGridStyle.HpdAccessEnd(occLocalGrid);
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }

            return apiAngleProperties;
        }

        /// <summary>
        /// Enumerable.Reverse yields a reversed sequence without changing ANGLES, and each number
        /// is wrapped as an angle in degrees. For example, stored values 15, 30, 45 give 45°, 30°,
        /// 15°.
        /// </summary>
        private static AngleProperty[] GetAllowedAngles(LocalGridSpacing lgSpacing)
        {
            return Enumerable.Reverse(lgSpacing.ANGLES).Select(a => new AngleProperty((double)a, ApiProperties.Unit.Degree)).ToArray();
        }

        /// <summary>
        /// Returns the dividing fractions allowed for a local grid style as percentages, in reverse
        /// stored order.
        /// </summary>
        internal static PercentProperty[] GetAllowedSegmentationPercents(this LocalGridNbStyle localGridStyle)
        {
            PercentProperty[] result;

            try
            {
                var occLocalGrid = localGridStyle.HpdAccessBegin(ApiDataReaderRequest.Common);

                // PROMILES values are divided by 10.0 to give percent, so 250 becomes 25 % and 125
                // becomes 12.5 %. The 10.0 keeps the division in floating point, so odd values are
                // not truncated.
                result = Enumerable.Reverse(occLocalGrid.DividingUI.PROMILES)
                    .Select(a => new PercentProperty(a / 10.0, ApiProperties.Unit.Percent)).ToArray();

                localGridStyle.HpdAccessEnd(occLocalGrid);
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }

            return result;
        }
    }
}
