/*
 * Generic callback that turns a value of type T into a byte array.
 */
namespace QUADATO.Harness.Core.Common
{
    public delegate byte[] GetBufferDelegate<T>(T data);
}
