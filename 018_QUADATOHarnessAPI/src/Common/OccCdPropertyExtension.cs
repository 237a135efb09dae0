/*
 * Reads and writes the line pattern, line thickness and colour of cable-drawing control points.
 * Each public accessor casts the occurrence to BaseCdOccurrence and forwards it to a private
 * worker. The setters for ICdControlPointShowDrawing first refuse the write while ShowDrawing is
 * false. Each worker opens Common data access, requires the core object to be an OccCGraphBase,
 * and then reads and converts the value, or stores the new value and reports the old and new
 * values through InvokePropertyStorageCommand before ending access. Failures inside the workers
 * are mapped by ExceptionResolver.ResolveAllExceptions.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;
using ApiExcepts = QUADATO.Harness.API.Exceptions;
using ApiEnums = QUADATO.Harness.API.Common.Enums;

namespace QUADATO.Harness.API.Common
{
  internal static class OccCdPropertyExtension
  {
    /// <summary>
    /// This message is shared by the three ShowDrawing-guarded setters.
    /// </summary>
    internal const string propertyNotEnabledException = "Property is not available if ShowDrawing is false.";

    internal static ApiEnums.ApiLinePattern GetLinePattern(this ICdControlPoint occurrence)
    {
      // The cast runs before the worker's try block, so a receiver that is not a BaseCdOccurrence
      // surfaces as an InvalidCastException that the resolver does not map.
      return GetCdLinePattern((BaseCdOccurrence)occurrence);
    }

    internal static void SetLinePattern(this ICdControlPointShowDrawing occurrence, ApiEnums.ApiLinePattern value)
    {
      if (!occurrence.ShowDrawing)
      {
        // The guard error is also passed through the resolver, so callers see it mapped the same
        // way as worker failures.
        throw ApiExcepts.ExceptionResolver.ResolveAllExceptions(new ApiExcepts.PropertyIsNotEnabledException(propertyNotEnabledException));
      }
      SetCdLinePattern((BaseCdOccurrence)occurrence, value);
    }

    /// <summary>
    /// Which overload is chosen depends on the static type of the receiver; this one writes without
    /// any ShowDrawing check.
    /// </summary>
    internal static void SetLinePattern(this ICdControlPoint occurrence, ApiEnums.ApiLinePattern value)
    {
      SetCdLinePattern((BaseCdOccurrence)occurrence, value);
    }

    private static ApiEnums.ApiLinePattern GetCdLinePattern(BaseCdOccurrence occurrence)
    {
      try
      {
        // The as-cast yields null for core objects that are not OccCGraphBase, and that null is
        // reported as NotSupportedException instead of a cast error.
        var occ = occurrence.HpdAccessBegin(ApiEnums.ApiDataReaderRequest.Common) as ProjectCore.Occurrences.CableDrawing.OccCGraphBase;
        if (occ == null)
        {
          throw new ApiExcepts.NotSupportedException("Property 'LinePattern' is not supported for this occurrence.");
        }
        var retValue = occ.LinePattern;
        occurrence.HpdAccessEnd(occ);
        // The enum cast maps by underlying numeric value, so ApiLinePattern and the core pattern
        // values must stay aligned; the reverse cast to LPattern in the setter relies on the same
        // alignment.
        return (QUADATO.Harness.API.Common.Enums.ApiLinePattern)retValue;
      }
      catch (System.Exception ex)
      {
        throw ApiExcepts.ExceptionResolver.ResolveAllExceptions(ex);
      }
    }

    private static void SetCdLinePattern(BaseCdOccurrence occurrence, ApiEnums.ApiLinePattern value)
    {
      try
      {
        var occ = occurrence.HpdAccessBegin(ApiEnums.ApiDataReaderRequest.Common) as ProjectCore.Occurrences.CableDrawing.OccCGraphBase;
        if (occ == null)
        {
          throw new ApiExcepts.NotSupportedException("Property 'LinePattern' is not supported for this occurrence.");
        }
        // The previous value is read before assignment so the storage command receives both the
        // old and the new value.
        var oldValue = occ.LinePattern;
        var newValue = (LPattern)value;
        occ.LinePattern = newValue;
        // nameof passes the literal "LinePattern" as the name of the changed property.
        occurrence.InvokePropertyStorageCommand(occ, nameof(occ.LinePattern), oldValue, newValue);
        occurrence.HpdAccessEnd(occ);
      }
      catch (System.Exception ex)
      {
        throw ApiExcepts.ExceptionResolver.ResolveAllExceptions(ex);
      }
    }

    internal static LengthProperty GetLineThickness(this ICdControlPoint occurrence)
    {
      return GetCdLineThickness((BaseCdOccurrence)occurrence);
    }

    internal static void SetLineThickness(this ICdControlPointShowDrawing occurrence, LengthProperty value)
    {
      if (!occurrence.ShowDrawing)
      {
        throw ApiExcepts.ExceptionResolver.ResolveAllExceptions(new ApiExcepts.PropertyIsNotEnabledException(propertyNotEnabledException));
      }
      SetCdLineThickness((BaseCdOccurrence)occurrence, value);
    }

    internal static void SetLineThickness(this ICdControlPoint occurrence, LengthProperty value)
    {
      SetCdLineThickness((BaseCdOccurrence)occurrence, value);
    }

    private static LengthProperty GetCdLineThickness(BaseCdOccurrence occurrence)
    {
      try
      {
        var occ = occurrence.HpdAccessBegin(ApiEnums.ApiDataReaderRequest.Common) as ProjectCore.Occurrences.CableDrawing.OccCGraphBase;
        if (occ == null)
        {
          throw new ApiExcepts.NotSupportedException("Property 'LineW_VH' is not supported for this occurrence.");
        }
        // The core thickness value holder is wrapped in a LengthProperty for the API caller.
        var retValue = new LengthProperty(occ.LineW_VH);
        occurrence.HpdAccessEnd(occ);
        return retValue;
      }
      catch (System.Exception ex)
      {
        throw ApiExcepts.ExceptionResolver.ResolveAllExceptions(ex);
      }
    }

    private static void SetCdLineThickness(BaseCdOccurrence occurrence, LengthProperty value)
    {
      try
      {
        var occ = occurrence.HpdAccessBegin(ApiEnums.ApiDataReaderRequest.Common) as ProjectCore.Occurrences.CableDrawing.OccCGraphBase;
        if (occ == null)
        {
          throw new ApiExcepts.NotSupportedException("Property 'LineW_VH' is not supported for this occurrence.");
        }
        var oldValue = occ.LineW_VH;
        // The API length is converted to the core ValueHolder form; a null value throws here and
        // the resolver maps the error.
        ValueHolder newValue = value.GetValueHolder();
        occ.LineW_VH = newValue;
        // The change is recorded under the property name "LineW_VH", with the old holder captured
        // before the assignment.
        occurrence.InvokePropertyStorageCommand(occ, nameof(occ.LineW_VH), oldValue, newValue);
        occurrence.HpdAccessEnd(occ);
      }
      catch (System.Exception ex)
      {
        throw ApiExcepts.ExceptionResolver.ResolveAllExceptions(ex);
      }
    }

    internal static ColorProperty GetColor(this ICdControlPoint occurrence)
    {
      return GetCdColor((BaseCdOccurrence)occurrence);
    }

    internal static void SetColor(this ICdControlPointShowDrawing occurrence, ColorProperty value)
    {
      if (!occurrence.ShowDrawing)
      {
        throw ApiExcepts.ExceptionResolver.ResolveAllExceptions(new ApiExcepts.PropertyIsNotEnabledException(propertyNotEnabledException));
      }
      SetCdColor((BaseCdOccurrence)occurrence, value);
    }

    internal static void SetColor(this ICdControlPoint occurrence, ColorProperty value)
    {
      SetCdColor((BaseCdOccurrence)occurrence, value);
    }

    private static ColorProperty GetCdColor(BaseCdOccurrence occurrence)
    {
      try
      {
        var occ = occurrence.HpdAccessBegin(ApiEnums.ApiDataReaderRequest.Common) as ProjectCore.Occurrences.CableDrawing.OccCGraphBase;
        if (occ == null)
        {
          throw new ApiExcepts.NotSupportedException("Property 'Color' is not supported for this occurrence.");
        }
        // The core colour is wrapped in a ColorProperty for the API caller.
        var retValue = new ColorProperty(occ.Color);
        occurrence.HpdAccessEnd(occ);
        return retValue;
      }
      catch (System.Exception ex)
      {
        throw ApiExcepts.ExceptionResolver.ResolveAllExceptions(ex);
      }
    }

    private static void SetCdColor(BaseCdOccurrence occurrence, ColorProperty value)
    {
      try
      {
        var occ = occurrence.HpdAccessBegin(ApiEnums.ApiDataReaderRequest.Common) as ProjectCore.Occurrences.CableDrawing.OccCGraphBase;
        if (occ == null)
        {
          throw new ApiExcepts.NotSupportedException("Property 'Color' is not supported for this occurrence.");
        }
        var oldValue = occ.Color;
        // The API value is cast to System.Drawing.Color and wrapped in the core FlexColor type; a
        // value of another type makes the cast throw, and the resolver maps that error.
        var newValue = new FlexColor((System.Drawing.Color)value.Value);
        occ.Color = newValue;
        occurrence.InvokePropertyStorageCommand(occ, nameof(occ.Color), oldValue, newValue);
        occurrence.HpdAccessEnd(occ);
      }
      catch (System.Exception ex)
      {
        throw ApiExcepts.ExceptionResolver.ResolveAllExceptions(ex);
      }
    }
  }
}
