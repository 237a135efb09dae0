/*
 * Sentinel values for a unit class or floating-point value that cannot be found. NaN never equals
 * itself, so FLOATING_POINT_VALUE_NOT_FOUND must be tested with double.IsNaN rather than ==.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Primitives;

namespace QUADATO.Harness.ProjectCore.Reports
{
    public class ReportConstants
    {

            public const UNIT_CLASS NOT_FOUND = UNIT_CLASS.NONE;

            public const double FLOATING_POINT_VALUE_NOT_FOUND = double.NaN;

    }
}
