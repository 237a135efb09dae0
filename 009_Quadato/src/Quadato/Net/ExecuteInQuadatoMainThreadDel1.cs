/*
 * Declares a void callback signature taking one object argument.
 */
namespace Quadato.Net
{
    public delegate void ExecuteInQuadatoMainThreadDel1(object x);
}
