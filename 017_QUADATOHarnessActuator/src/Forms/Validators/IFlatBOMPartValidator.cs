/*
 * Declares one check on an IEpisFlatBOMPartExportSource that returns a pass flag and an out
 * message.
 */
using QUADATO.Harness.Common.Interfaces;

namespace QUADATO.Harness.Actuator.Forms.Validators
{
    public interface IFlatBOMPartValidator
    {
        bool Validate(IEpisFlatBOMPartExportSource part, out string message);
    }
}
