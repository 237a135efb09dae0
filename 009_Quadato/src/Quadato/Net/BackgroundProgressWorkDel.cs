/*
 * Declares the signature for a parameterless callback that returns nothing.
 */
namespace Quadato.Net
{
    public delegate void BackgroundProgressWorkDel();
}
