using System;

namespace QUADATO.Harness.Core.Utils
{
    /// <summary>
    /// Fixed-capacity ring buffer. When it is full, a push overwrites the oldest item.
    /// </summary>
    public class CircularBuffer<T>
    {
        private T[] _buffer;
        private int _start;
        private int _end;

        private readonly int _size;

        /// <summary>
        /// Kruhový buffer 
        /// </summary>
        /// <param name="size">Velikost bufferu</param>
        public CircularBuffer(int size)
        {
            // One slot is always left free so that start == end means empty. Size 3 gives an array
            // of 4 that holds at most 3 items.
            _size = size + 1;
            _buffer = new T[_size];

            _start = 0;
            _end = 0;
        }

        /// <summary>
        /// Vloží položku do bufferu
        /// </summary>
        public void Push(T item)
        {
            _buffer[_end] = item;
            _end = (_end + 1) % _size;

            // The buffer was full, so start moves on and the oldest item is dropped.
            if (_start == _end)
                _start = (_start + 1) % _size;
        }

        /// <summary>
        /// Vrací nejstarší položku z bufferu
        /// </summary>
        /// <returns>Nejstarší prvek</returns>
        public T Pop()
        {
            if (!IsEmpty())
            {
                int tmp = _start;
                _start = (_start + 1) % _size;
                return _buffer[tmp];
            }
            // Popping an empty buffer throws rather than returning a default.
            throw new IndexOutOfRangeException();
        }

        /// <summary>
        /// Je buffer prázdný?
        /// </summary>
        /// <returns>Ano, nebo Ne</returns>
        public bool IsEmpty() { return _start == _end; }

        /// <summary>
        /// Vyprázdní buffer
        /// </summary>
        public void Clear()
        {
            _start = 0;
            _end = 0;
            // Slots are reset to default so the buffer keeps no references to removed items.
            for (int i = 0, l = _buffer.Length; i < l; i++)
                _buffer[i] = default(T);
        }
    }
}
