// The rest of the partial class CmdD3DPlaceSpecialComponentBase. AddMultiplePinSeals, called from Redo
// like its sibling AddVirtualPins: the seals kept in _multiPinSeals are linked to the rebuilt point again.
using QUADATO.Harness.ProjectCore.Organization.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public abstract partial class CmdD3DPlaceSpecialComponentBase
    {
        /// <summary>
        /// Links the multiple pin seals of the component to the created point again.
        /// </summary>
        private void AddMultiplePinSeals()
        {
            var rc = new RelationsContructor(Designer);
            rc.BeginUpdate();
            rc.AddLinkedParts(CreatedPoint, _multiPinSeals);
            rc.EndUpdate();
        }
    }
}
