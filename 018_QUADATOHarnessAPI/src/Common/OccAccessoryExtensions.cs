/*
 * Gives accessory occurrences their master 3D occurrence and decides whether the wire harness and
 * cable unit properties apply, based on the kind of occurrence the accessory sits under. The
 * master lookup opens full core data access, maps the core master to an API occurrence through the
 * occurrence's own factory, falls back to the first parent, and ends access before returning. The
 * harness and cable unit accessors check MasterOccurrence first and otherwise delegate to the
 * shared addable extensions.
 */
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using System.Linq;
using ApiOcc = QUADATO.Harness.API.Occurrences;
using ApiEnums = QUADATO.Harness.API.Common.Enums;
using ApiExcepts = QUADATO.Harness.API.Exceptions;

namespace QUADATO.Harness.API.Common
{
  internal static class OccAccessoryExtensions
  {
    internal static I3DOccurrence GetMasterOccurrence(this IAccessoryBase occurrence)
    {
      try
      {
        // A receiver that is not a BaseOccurrence fails this cast, and the resolver below maps the
        // error.
        var occurrenceImpl = (ApiOcc.BaseOccurrence)occurrence;
        var coreOcc = occurrenceImpl.HpdAccessBegin(ApiEnums.ApiDataReaderRequest.Full);
        var masterOcc = coreOcc as IOccAccessory;
        I3DOccurrence masterThreeDOcc = null;
        // When the core data is not an accessory, the result stays null and the parent fallback is
        // not tried.
        if (masterOcc != null)
        {
          masterThreeDOcc = occurrenceImpl._occFactory.GetApiOccurrence(masterOcc.MasterOccurrence) as I3DOccurrence;
          // The first parent is used only when the factory gives no 3D occurrence for the core
          // master.
          masterThreeDOcc = masterThreeDOcc ?? occurrence.Parents.FirstOrDefault() as I3DOccurrence;
        }
        occurrenceImpl.HpdAccessEnd(coreOcc);
        return masterThreeDOcc;
      }
      catch (System.Exception ex)
      {
        throw ApiExcepts.ExceptionResolver.ResolveAllExceptions(ex);
      }
    }

    internal static IOccWireHarness GetWireHarness(this IAccessoryBase occurrence)
    {
      // Under a cable unit the harness property does not apply, so null is returned instead of
      // delegating.
      if(occurrence.MasterOccurrence is IOccCableUnit)
      {
        return null;
      }
      return WireHarnessAddableExtensions.GetWireHarness(occurrence);
    }

    internal static void SetWireHarness(this IAccessoryBase occurrence, IOccWireHarness value)
    {
      // Under a cable unit the property is absent, and under a wire harness it is read-only, so
      // only other masters reach the setter.
      if (occurrence.MasterOccurrence is IOccCableUnit)
      {
        throw new ApiExcepts.PropertyDoesNotExistException("Accessory under cable unit occurrence hasn't the Wire harness property.");
      }
      if (occurrence.MasterOccurrence is IOccWireHarness)
      {
        throw new ApiExcepts.PropertyIsNotEnabledException("Accessory under wire harness occurrence has read-only Wire harness property.");
      }
      WireHarnessAddableExtensions.SetWireHarness(occurrence, value);
    }

    internal static IOccCableUnit GetCableUnit(this IAccessoryBase occurrence)
    {
      // This mirrors GetWireHarness: under a wire harness there is no cable unit, so null is
      // returned.
      if (occurrence.MasterOccurrence is IOccWireHarness)
      {
        return null;
      }
      return CableUnitAddableExtensions.GetCableUnit(occurrence);
    }
  }
}
