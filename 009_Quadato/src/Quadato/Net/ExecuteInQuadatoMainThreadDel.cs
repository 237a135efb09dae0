/*
 * Declares a parameterless, void callback signature with no inputs or result.
 */
namespace Quadato.Net
{
    public delegate void ExecuteInQuadatoMainThreadDel();
}
