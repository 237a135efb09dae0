/*
 * Load options for library entities, which expose one read-only flag.
 */
using QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.Core.Library.Interfaces
{
    public interface ILibEntityLoadParameters
    {
        bool LoadQuadato3DMacro { get; }

    }
}
