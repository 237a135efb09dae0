// Members of the planning object's macro placeholder value sets. The planning
// object keeps its value sets (records of values by variable, in the order the macro's placeholders give them); the
// native vectors hand out one record block per value set, each holding the record.
using System;
using System.Collections.Generic;

namespace Quadato.DorvaLix.DataModel.Planning
{
    /// <summary>A value set of the macro placeholders of a planning object: its name and the variables it gives values.</summary>
    internal sealed class PlaceholderRecordState
    {
        public string Name = string.Empty;
        public readonly List<string> VariableNames = new List<string>();
        public readonly Dictionary<string, string> Values = new Dictionary<string, string>();
    }

    public partial class PlanningObject
    {
        public partial class MacroPlaceHolderValueSet
        {
            internal MacroPlaceHolderValueSet(PlanningObject.MacroPlaceHolderValueSetsClass source, int position)
            {
                this._source = source;
                this._position = position;
            }

            /// <summary>The names of the variables the value set gives values.</summary>
            public unsafe string[] VariableNames => NativeHandle.Get<PlaceholderRecordState>(this.getRecord()).VariableNames.ToArray();
        }

        public partial class MacroPlaceHolderValueSetsClass
        {
            /// <summary>The number of value sets.</summary>
            public virtual unsafe int Count => this._records == null ? 0 : NativeHandle.Get<List<IntPtr>>(this._records).Count;

            /// <summary>The value set at the index.</summary>
            public virtual MacroPlaceHolderValueSet this[int index] => new MacroPlaceHolderValueSet(this, index);

            /// <summary>The native record of the value set at the index.</summary>
            internal unsafe DMPlaMacroPlaceholderRecord* getRecord(int index)
            {
                return (DMPlaMacroPlaceholderRecord*)NativeHandle.Get<List<IntPtr>>(this._records)[index].ToPointer();
            }

            /// <summary>Loads the value sets of the planning object anew: one record block per value set.</summary>
            private unsafe void reinit()
            {
                this.disposeMacroPlaceHolderValueSets();
                List<PlaceholderRecordState> states = Module1.GetAttribute<List<PlaceholderRecordState>>(this._planningObject.getHandle(), "MacroPlaceHolderValueSets", null) ?? new List<PlaceholderRecordState>();
                List<IntPtr> records = new List<IntPtr>();
                foreach (PlaceholderRecordState state in states)
                {
                    DMPlaMacroPlaceholderRecord* pRecord = (DMPlaMacroPlaceholderRecord*)Module1.@new((ulong)sizeof(DMPlaMacroPlaceholderRecord));
                    NativeHandle.Attach(pRecord, state);
                    records.Add(new IntPtr(pRecord));
                }
                this._records = (NativeLayouts.BrambleBlock*)Module1.@new((ulong)sizeof(NativeLayouts.BrambleBlock));
                NativeHandle.Attach(this._records, records);
                this._originalInfo = (NativeLayouts.AcornBlock*)Module1.@new((ulong)sizeof(NativeLayouts.AcornBlock));
                NativeHandle.Attach(this._originalInfo, new NativeLayouts.PointerVector());
            }

            private unsafe void disposeMacroPlaceHolderValueSets()
            {
                if (this._records != null)
                {
                    foreach (IntPtr pRecord in NativeHandle.Get<List<IntPtr>>(this._records))
                    {
                        NativeHandle.Detach(pRecord.ToPointer());
                        Module1.delete(pRecord.ToPointer());
                    }
                    NativeHandle.Detach(this._records);
                    Module1.delete(this._records);
                    this._records = null;
                }
                if (this._originalInfo != null)
                {
                    NativeHandle.Detach(this._originalInfo);
                    Module1.delete(this._originalInfo);
                    this._originalInfo = null;
                }
            }
        }
    }
}
