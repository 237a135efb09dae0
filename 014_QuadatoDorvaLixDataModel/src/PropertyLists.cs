// The dispose steps of the property lists: the lists keep nothing of their
// own beyond what the base list releases, so the steps have nothing to release.
namespace Quadato.DorvaLix.DataModel
{
    public partial class FunctionPropertyList
    {
        private void ReservedStepOne()
        {
        }

        private void ReservedStepTwo()
        {
        }
    }

    public partial class ProjectPropertyList
    {
        private void EmptyStepOne()
        {
        }

        private void EmptyStepTwo()
        {
        }
    }
}

namespace Quadato.DorvaLix.DataModel.E3D
{
    public partial class Placement3DPropertyList
    {
        private void ReservedHookOne()
        {
        }

        private void ReservedHookTwo()
        {
        }
    }
}
