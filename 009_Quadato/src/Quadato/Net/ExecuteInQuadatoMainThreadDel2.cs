/*
 * Declares a void callback signature taking two object arguments.
 */
namespace Quadato.Net
{
    public delegate void ExecuteInQuadatoMainThreadDel2(object x, object y);
}
