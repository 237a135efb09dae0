/*
 * Models a placeholder graphic whose data is a grid of values keyed by variable name and record
 * (value set) name. The constructor builds three views that share the owning PlaceHolder and
 * forward every call to it: ValueSets over record names, Variables over variable entries, and
 * Values as a two-key indexer over GetValue and SetValue. None of them caches data, so enumerators
 * and _Displayed properties query the placeholder again on each access. Layer, Pen and Size are
 * deprecated members with fixed results, and IsDocumentReferenceActive forwards to
 * ArePagePropertiesDisplayed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel.Graphics
{
	public partial class PlaceHolder : GraphicalPlacement, IPlaceHolder
	{
		/// <summary>
		/// Presents the placeholder's record names as a string collection; Count, indexing and
		/// enumeration read the placeholder each time, so changes made through it show up at once.
		/// </summary>
		public class ValueSetsClass : ICollection<string>
		{
			public class ValueSetEnumerator : IEnumerator<string>
			{
				private PlaceHolder _placeHolder;

				/// <summary>
				/// Starts at -1 so the first MoveNext lands on index 0; Current is only meaningful
				/// after MoveNext has returned true.
				/// </summary>
				private int _position;

				/// <summary>
				/// Fetches the name list anew on every read instead of holding a snapshot.
				/// </summary>
				public virtual string Current => _placeHolder.GetRecordNames()[_position];

				object IEnumerator.Current => Current;

				public virtual bool MoveNext()
				{
					// Advances first, then compares with the live record count: with 3 records,
					// calls return true at positions 0, 1 and 2 and false once the position
					// reaches 3.
					_position++;
					return _position < _placeHolder.NumberOfRecords;
				}

				public virtual void Reset()
				{
					_position = -1;
				}

				private void ReleaseManaged()
				{
				}

				protected virtual void Dispose(bool disposing)
				{
					if (disposing)
					{
						ReleaseManaged();
					}
				}

				public void Dispose()
				{
					Dispose(disposing: true);
					GC.SuppressFinalize(this);
				}

				public ValueSetEnumerator(PlaceHolder oPlaceholder)
				{
					_position = -1;
					_placeHolder = oPlaceholder;
				}
			}

			private PlaceHolder _placeHolder;

			public string[] _Displayed
			{
				get
				{
					// The array is sized from NumberOfRecords and filled from GetRecordNames, so
					// the two must agree on the count.
					string[] array = new string[_placeHolder.NumberOfRecords];
					CopyTo(array, 0);
					return array;
				}
			}

			public virtual int Count => _placeHolder.NumberOfRecords;

			public bool IsReadOnly => false;

			/// <summary>
			/// Indexes into a freshly fetched name list; no range check is made here.
			/// </summary>
			public string this[int index] => _placeHolder.GetRecordNames()[index];

			public ValueSetsClass(PlaceHolder oPlaceHolder)
			{
				_placeHolder = oPlaceHolder;
			}

			public virtual void CopyTo(string[] array_Renamed, int arrayIndex)
			{
				_placeHolder.GetRecordNames().CopyTo(array_Renamed, arrayIndex);
			}

			public virtual void Add(string item)
			{
				// Duplicate names are not checked here; AddRecord decides what happens.
				_placeHolder.AddRecord(item);
			}

			public virtual void Clear()
			{
				foreach (string recordName in _placeHolder.GetRecordNames())
				{
					_placeHolder.DeleteRecord(recordName);
				}
			}

			public virtual bool Remove(string item)
			{
				// Returns true whether or not a record with that name existed.
				_placeHolder.DeleteRecord(item);
				return true;
			}

			public virtual bool Contains(string item)
			{
				// A non-negative index from FindRecord means the name exists; a negative one means
				// it does not.
				return _placeHolder.FindRecord(item) >= 0;
			}

			public virtual IEnumerator<string> GetEnumerator()
			{
				return new ValueSetEnumerator(_placeHolder);
			}

			public virtual IEnumerator GetEnumerator2()
			{
				// Same enumerator as GetEnumerator, returned non-generically to back the explicit
				// IEnumerable implementation.
				return new ValueSetEnumerator(_placeHolder);
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return GetEnumerator2();
			}
		}

		/// <summary>
		/// Two-key view over the placeholder's values; the indexer takes the variable first, while
		/// GetValue and SetValue take the value set first.
		/// </summary>
		public class ValuesClass
		{
			private readonly PlaceHolder _PlaceHolder;

			public MultiLangString this[string strVariable, string strValueSet]
			{
				get
				{
					return _PlaceHolder.GetValue(strValueSet, strVariable);
				}
				set
				{
					_PlaceHolder.SetValue(strValueSet, strVariable, value);
				}
			}

			public string[,] _Displayed
			{
				get
				{
					// Rows are variables and columns are value sets: with 2 variables and 3 value
					// sets the grid is 2 by 3, and array[1, 2] holds the second variable's value
					// in the third value set.
					string[,] array = new string[_PlaceHolder.VariableNames.Count, _PlaceHolder.GetRecordNames().Count];
					int variableIndex = 0;
					foreach (string variableName in _PlaceHolder.VariableNames)
					{
						int valueSetIndex = 0;
						foreach (string strValueSet in _PlaceHolder.GetRecordNames())
						{
							// The placeholder's own indexer takes the value set first, the reverse
							// of this class's indexer.
							array[variableIndex, valueSetIndex] = _PlaceHolder[strValueSet, variableName];
							valueSetIndex++;
						}
						variableIndex++;
					}
					return array;
				}
			}

			public ValuesClass(PlaceHolder oPlaceHolder)
			{
				_PlaceHolder = oPlaceHolder;
			}
		}

		public partial class Variable
		{
			/// <summary>
			/// Pairs a variable name with its owning placeholder; both are set only in the
			/// constructor.
			/// </summary>
			private PlaceHolder _source;

			private string _name;

			public PlaceHolder Source => _source;

			public string Name => _name;

			public Variable(PlaceHolder source, string name)
			{
				_source = null;
				_name = null;
				_source = source;
				_name = name;
			}
		}

		public partial class VariablesClass : ICollection<Variable>
		{
			/// <summary>
			/// Walks variables by index through the placeholder's Variables view, checking
			/// NumberOfVariables again on each step.
			/// </summary>
			public class VariablesEnumerator : IEnumerator<Variable>
			{
				private PlaceHolder _placeHolder;

				private int _position;

				/// <summary>
				/// Goes through the Variables indexer rather than a stored list, so each read
				/// reflects the placeholder's current state.
				/// </summary>
				public virtual Variable Current => _placeHolder.Variables[_position];

				object IEnumerator.Current => Current;

				public virtual bool MoveNext()
				{
					_position++;
					return _position < _placeHolder.NumberOfVariables;
				}

				public virtual void Reset()
				{
					_position = -1;
				}

				private void ReleaseManaged()
				{
				}

				protected virtual void Dispose(bool disposing)
				{
					if (disposing)
					{
						ReleaseManaged();
					}
				}

				public void Dispose()
				{
					Dispose(disposing: true);
					GC.SuppressFinalize(this);
				}

				public VariablesEnumerator(PlaceHolder oPlaceholder)
				{
					_position = -1;
					_placeHolder = oPlaceholder;
				}
			}

			private PlaceHolder _placeHolder;

			public string[] _Displayed
			{
				get
				{
					// Built from Count and the positional indexer, so the names come in the same
					// order that CopyTo and enumeration use.
					string[] array = new string[Count];
					for (int index = 0; index < array.Length; index++)
					{
						array[index] = this[index].Name;
					}
					return array;
				}
			}

			public virtual int Count => _placeHolder.NumberOfVariables;

			public bool IsReadOnly => false;

			public VariablesClass(PlaceHolder oPlaceHolder)
			{
				_placeHolder = oPlaceHolder;
			}

			/// <summary>
			/// Fills from arrayIndex onward, copying every variable in index order starting at
			/// element 0.
			/// </summary>
			public virtual void CopyTo(Variable[] array_Renamed, int arrayIndex)
			{
				for (int index = 0; index < Count; index++)
				{
					// arrayIndex plus Count must fit inside array_Renamed; nothing checks capacity
					// before writing.
					array_Renamed[arrayIndex + index] = this[index];
				}
			}

			public void Add(string strVariable, bool bIsChangeable)
			{
				// AddVariable returns the new entry's index, which is then used to set
				// IsChangeable on that same entry.
				int index = _placeHolder.AddVariable(strVariable);
				_placeHolder.Variables[index].IsChangeable = bIsChangeable;
			}

			public void Add(string strVariable)
			{
				// IsChangeable keeps whatever value AddVariable gives the new entry.
				_placeHolder.AddVariable(strVariable);
			}

			public virtual void Add(Variable item)
			{
				// Only Name and IsChangeable are copied from item; the item object itself is not
				// stored.
				int index = _placeHolder.AddVariable(item.Name);
				_placeHolder.Variables[index].IsChangeable = item.IsChangeable;
			}

			public virtual void Clear()
			{
				foreach (string variableName in _placeHolder.GetVariableNames())
				{
					_placeHolder.DeleteVariable(variableName);
				}
			}

			public bool Remove(string strVariable)
			{
				// Returns true whether or not the variable existed.
				_placeHolder.DeleteVariable(strVariable);
				return true;
			}

			public virtual bool Remove(Variable item)
			{
				_placeHolder.DeleteVariable(item.Name);
				return true;
			}

			public virtual bool Contains(Variable item)
			{
				// Membership is decided by name alone, so a different Variable object with the
				// same name counts as contained.
				return _placeHolder.FindVariable(item.Name) >= 0;
			}

			public virtual IEnumerator<Variable> GetEnumerator()
			{
				return new VariablesEnumerator(_placeHolder);
			}

			public virtual IEnumerator GetEnumerator2()
			{
				return new VariablesEnumerator(_placeHolder);
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return GetEnumerator2();
			}
		}

		protected internal enum DMClassId
		{
			InternalTypeId = 106
		}

		/// <summary>
		/// These three public views are assigned in the constructor and forward every call to this
		/// instance.
		/// </summary>
		public ValuesClass Values;

		public VariablesClass Variables;

		public ValueSetsClass ValueSets;

		[Obsolete("This property has been deprecated. Cannot get/set Layer for PlaceHolder.")]
		public override GraphicalLayer Layer
		{
			get
			{
				// Returns a new layer object with a fixed id on every read; the setter discards
				// its value.
				return new GraphicalLayer(Project, 322);
			}
			set
			{
			}
		}

		[Obsolete("This property has been deprecated. Cannot get/set Pen for PlaceHolder.")]
		public override Pen Pen
		{
			get
			{
				// Always null; assignments are ignored.
				return null;
			}
			set
			{
			}
		}

		[Obsolete("This method has been deprecated. Please use GetBoundingBox method instead, in order to determine the size.", false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public double Size
		{
			get
			{
				// Constant result; the setter discards its input.
				return 2.0;
			}
			set
			{
			}
		}

		[Obsolete("This property has been deprecated. Please use ArePagePropertiesDisplayed property instead.", false)]
		public virtual bool IsDocumentReferenceActive
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// Forwards both reads and writes to ArePagePropertiesDisplayed.
				return ArePagePropertiesDisplayed;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				ArePagePropertiesDisplayed = value;
			}
		}

		public PlaceHolderPropertyList Properties => (PlaceHolderPropertyList)(properties ?? createPropertyList());

		public unsafe PlaceHolder()
			: base(null)
		{
			// The views need a reference to this instance, so they are built after the base
			// constructor has run with a null handle.
			Values = new ValuesClass(this);
			Variables = new VariablesClass(this);
			ValueSets = new ValueSetsClass(this);
		}

		private void ReleaseManaged()
		{
		}

		private void ReleaseUnmanaged()
		{
		}

		internal override unsafe void setHandle(BaseHandle* handle)
		{
			useHandle(Module1.ren(handle, 144u));
		}

		internal static ushort getStaticTypeId()
		{
			return Module1.uoq();
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// When finalizing, only ReleaseUnmanaged runs; explicit disposal runs ReleaseManaged.
			// The base call is in finally either way.
			if (!disposing)
			{
				try
				{
					ReleaseUnmanaged();
				}
				finally
				{
					base.Dispose(false);
				}
			}
			else
			{
				try
				{
					ReleaseManaged();
				}
				finally
				{
					base.Dispose(true);
				}
			}
		}

		private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
		{
			Module1.xdj(result, nId);
		}

		private protected override UniversalPropertyList createPropertyList()
		{
			return properties = new PlaceHolderPropertyList(this);
		}
	}
}
