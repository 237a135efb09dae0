/*
 * Contract for restoring state from a Memento and producing a cloned Memento of the current state.
 */
namespace IxreVio.Common
{
    public interface IMemento<T>
    {
        void SetState(Memento<T> originator);

        Memento<T> GetStateClone();        
    }
}
