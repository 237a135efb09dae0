/*
 * Declares a callback signature taking one object and returning one.
 */
namespace Quadato.Net
{
    public delegate object ExecuteInQuadatoMainThreadDel3(object x);
}
