/*
 * Generic cloning contract that returns a typed copy instead of object.
 */
namespace IxreVio.Common
{
    public interface ICloneable<T>
    {
        T CloneObject();
    }
}
