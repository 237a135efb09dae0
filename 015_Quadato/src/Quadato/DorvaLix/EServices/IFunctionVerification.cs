// A check of functions, whose categories it names.
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.EServices
{
    public interface IFunctionVerification : IVerification
    {
        void AddCategoryFilter(ref Function.Enums.Category eCategory);
    }
}
