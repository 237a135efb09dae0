namespace IxreVio.Common
{
    /// <summary>
    /// A saved state of type T, handed between an IMemento&lt;T&gt; and its caretaker.
    /// </summary>
    public class Memento<T>
    {
        public Memento(T state)
        {
            State = state;
        }

        public T State { get; private set; }
    }
}
