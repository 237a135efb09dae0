/*
 * Extends PlanningSegment with access to macro placeholder value sets held in unmanaged blocks.
 * MacroPlaceHolderValueSets builds a MacroPlaceHolderValueSetsClass over this object, and that
 * collection hands out MacroPlaceHolderValueSet items. Each item keeps only its source collection
 * and a position, and fetches its record through the source when asked. Enumeration walks
 * positions 0 to Count - 1 and reads each item through the collection's indexer.
 */
using Quadato.DorvaLix.DataModel.Internal;
using Quadato.DorvaLix.DataModel.Planning;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.Planning
{
    public partial class PlanningObject : PlanningSegment
    {
        public partial class MacroPlaceHolderValueSet : IDisposable
        {
            private PlanningObject.MacroPlaceHolderValueSetsClass _source;
            private int _position;

            public PlanningObject.MacroPlaceHolderValueSetsClass Source => _source;

            unsafe private DMPlaMacroPlaceholderRecord* getRecord()
            {
                return _source.getRecord(_position);
            }

            /// <summary>
            /// Searches VariableNames one by one with ordinal string equality and returns the index
            /// of the first match, or -1. For names A, B, A, a search for A gives 0 and a search
            /// for C gives -1.
            /// </summary>
            private int findPos(string variableName)
            {
                int index = 0;
                int result = -1;
                string[] names = VariableNames;
                foreach (string name in names)
                {
                    if (name == variableName)
                    {
                        result = index;
                        break;
                    }
                    index++;
                }
                return result;
            }

            [HandleProcessCorruptedStateExceptions]
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        public partial class MacroPlaceHolderValueSetsClass : IEnumerable<MacroPlaceHolderValueSet>, IDisposable
        {
            /// <summary>
            /// The int is cast to ulong without a range check here, so callers must pass a valid
            /// placeholder index; -1 would become 2^64 - 1.
            /// </summary>
            unsafe internal DMPlaMacroPlaceholderInfo* getOriginalInfo(int placeholder)
            {
                return *NativeLayouts.AcornBlock.at(_originalInfo, (ulong)placeholder);
            }

            public class MacroPlaceHolderValueSetsEnumerator : IEnumerator<MacroPlaceHolderValueSet>
            {
                private PlanningObject.MacroPlaceHolderValueSetsClass _records;

                [return: MarshalAs(UnmanagedType.U1)]
                public virtual bool MoveNext()
                {
                    // Count is read on every call. With Count 3, the position moves -1, 0, 1, 2
                    // with true returns, then stays at 2 and returns false. With Count 0, the
                    // first call returns false.
                    int lastIndex = _records.Count - 1;
                    int position = _position;
                    if (position < lastIndex)
                    {
                        _position = position + 1;
                        return true;
                    }
                    return false;
                }

                public virtual void Reset()
                {
                    _position = -1;
                }

                private int _position = -1;

                public MacroPlaceHolderValueSetsEnumerator(PlanningObject.MacroPlaceHolderValueSetsClass records)
                {
                    _records = records;
                }

                /// <summary>
                /// Reads through the collection's indexer at the current position. After the end,
                /// the position stays on the last item rather than moving past it.
                /// </summary>
                public virtual MacroPlaceHolderValueSet Current => _records[_position];

                object global::System.Collections.IEnumerator.Current => Current;

                protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
                {
                }

                public void Dispose()
                {
                    Dispose(true);
                    GC.SuppressFinalize(this);
                }
            }

            private PlanningObject _planningObject;

            unsafe private NativeLayouts.BrambleBlock* _records;

            unsafe private NativeLayouts.AcornBlock* _originalInfo;

            [HandleProcessCorruptedStateExceptions]
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
                disposeMacroPlaceHolderValueSets();
            }

            /// <summary>
            /// Clears both block pointers and stores the owner before reinit runs, so reinit starts
            /// from null pointers with the owner already set.
            /// </summary>
            unsafe public MacroPlaceHolderValueSetsClass(PlanningObject oPlanningObject)
            {
                _records = null;
                _originalInfo = null;
                _planningObject = oPlanningObject;
                reinit();
            }

            /// <summary>
            /// Has no bounds check of its own. With Count 2 and arrayIndex 3 it writes array[3] and
            /// array[4], and an array that is too short throws IndexOutOfRangeException partway
            /// through.
            /// </summary>
            public virtual void CopyTo(MacroPlaceHolderValueSet[] array, int arrayIndex)
            {
                // Copies each source item into the array, placing the first item at arrayIndex.
                for (int i = 0; i < Count; i++)
                {
                    array[arrayIndex + i] = this[i];
                }
            }

            /// <summary>
            /// Each call creates a new enumerator starting at -1, so separate loops do not share a
            /// position.
            /// </summary>
            public virtual IEnumerator<MacroPlaceHolderValueSet> GetEnumerator()
            {
                return new MacroPlaceHolderValueSetsEnumerator(this);
            }

            public virtual IEnumerator GetEnumerator2()
            {
                return new MacroPlaceHolderValueSetsEnumerator(this);
            }

            global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator2();
            }

            public PlanningObject Source => _planningObject;

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        public unsafe PlanningObject()
            : base((DMPlaObjectHandle*)null)
        {
        }

        public PlanningObjectPropertyList Properties => new PlanningObjectPropertyList(this);

        /// <summary>
        /// Builds a new collection on every read, which runs reinit each time. The property keeps
        /// no reference to it, so disposing the result is left to the caller.
        /// </summary>
        public MacroPlaceHolderValueSetsClass MacroPlaceHolderValueSets => new MacroPlaceHolderValueSetsClass(this);

        internal static ushort getStaticTypeId()
        {
            return PlanningSegmentHandle.getTypeId();
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                base.Dispose(true);
                return;
            }
            base.Dispose(false);
        }
    }
}
