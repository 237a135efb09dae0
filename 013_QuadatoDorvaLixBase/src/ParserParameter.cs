/*
 * Wraps a native EParserParameter that is created lazily, on first use, and exposes its parser
 * settings as properties. Every member calls GetInternal first, which allocates the native object
 * if the pointer is still null, and then tests the pointer again. When the pointer is still null,
 * getters return a neutral value (Unit.EMPTY, UnitGroup.Nothing, false or 0) and setters do
 * nothing instead of calling NativeMethods. Release goes through DisposeParserParameter on both
 * disposal paths.
 */
using System;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.Base
{
	public partial class ParserParameter : IDisposable
	{
		/// <summary>
		/// Null until the first GetInternal call fills it. Members read it only after that call.
		/// </summary>
		protected unsafe EParserParameter* m_pParserParameter;

		public unsafe ParserParameter()
		{
			// The constructor allocates nothing native, so creating an instance is cheap and
			// allocation waits until a property or CanParse is first used.
			this.m_pParserParameter = (EParserParameter*)(void*)(IntPtr)0;
		}

		/// <summary>
		/// The getter casts the native unit id to Unit. The setter casts value to SIUnitID, and the
		/// write is silently dropped if no native object exists.
		/// </summary>
		public unsafe Unit UnitID
		{
			get
			{
				this.GetInternal();
				EParserParameter* pParserParameter = this.m_pParserParameter;
				if (pParserParameter == null)
				{
					return Unit.EMPTY;
				}
				return (Unit)NativeMethods.GetUnitID(pParserParameter);
			}
			set
			{
				this.GetInternal();
				EParserParameter* pParserParameter = this.m_pParserParameter;
				if (pParserParameter != null)
				{
					NativeMethods.SetUnitID(pParserParameter, (SIUnitID)value);
				}
			}
		}

		/// <summary>
		/// The setter first compares the native group with the new value and only on a difference
		/// overwrites the unit id with the group multiplied by 256. For example, group 3 writes
		/// unit id 768. Setting the group it already has therefore keeps the current unit id.
		/// </summary>
		public unsafe UnitGroup Group
		{
			get
			{
				this.GetInternal();
				EParserParameter* pParserParameter = this.m_pParserParameter;
				if (pParserParameter == null)
				{
					return UnitGroup.Nothing;
				}
				return (UnitGroup)NativeMethods.GetGroup(pParserParameter);
			}
			set
			{
				this.GetInternal();
				EParserParameter* pParserParameter = this.m_pParserParameter;
				if (pParserParameter != null && NativeMethods.GetGroup(pParserParameter) != (int)value)
				{
					NativeMethods.SetUnitID(this.m_pParserParameter, (SIUnitID)((int)value * 256));
				}
			}
		}

		/// <summary>
		/// Reports false rather than failing when no native object is available.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool CanParse()
		{
			this.GetInternal();
			EParserParameter* pParserParameter = this.m_pParserParameter;
			return pParserParameter != null && NativeMethods.CanParse(pParserParameter);
		}

		/// <summary>
		/// This flag and the boolean flags below share one pattern: the getter yields false and the
		/// setter is ignored when the native pointer is null.
		/// </summary>
		public unsafe bool HideValue
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				this.GetInternal();
				EParserParameter* pParserParameter = this.m_pParserParameter;
				return pParserParameter != null && NativeMethods.GetHideValue(pParserParameter);
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.GetInternal();
				EParserParameter* pParserParameter = this.m_pParserParameter;
				if (pParserParameter != null)
				{
					NativeMethods.SetHideValue(pParserParameter, value);
				}
			}
		}

		public unsafe bool HideUnit
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				this.GetInternal();
				EParserParameter* pParserParameter = this.m_pParserParameter;
				return pParserParameter != null && NativeMethods.GetHideUnit(pParserParameter);
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.GetInternal();
				EParserParameter* pParserParameter = this.m_pParserParameter;
				if (pParserParameter != null)
				{
					NativeMethods.SetHideUnit(pParserParameter, value);
				}
			}
		}

		public unsafe bool SuppressFloatingZeroes
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				this.GetInternal();
				EParserParameter* pParserParameter = this.m_pParserParameter;
				return pParserParameter != null && NativeMethods.GetSuppressFloatingZeroes(pParserParameter);
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.GetInternal();
				EParserParameter* pParserParameter = this.m_pParserParameter;
				if (pParserParameter != null)
				{
					NativeMethods.SetSuppressFloatingZeroes(pParserParameter, value);
				}
			}
		}

		/// <summary>
		/// Write-only. There is no getter, so callers can't read the precision back through this
		/// class.
		/// </summary>
		public unsafe int Precision
		{
			set
			{
				this.GetInternal();
				EParserParameter* pParserParameter = this.m_pParserParameter;
				if (pParserParameter != null)
				{
					NativeMethods.SetPrecision(pParserParameter, value);
				}
			}
		}

		public unsafe bool SpaceBetweenUnitAndValue
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				this.GetInternal();
				EParserParameter* pParserParameter = this.m_pParserParameter;
				return pParserParameter != null && NativeMethods.GetSpaceBetweenUnitAndValue(pParserParameter);
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.GetInternal();
				EParserParameter* pParserParameter = this.m_pParserParameter;
				if (pParserParameter != null)
				{
					NativeMethods.SetSpaceBetweenUnitAndValue(pParserParameter, value);
				}
			}
		}

		/// <summary>
		/// Read-only. It only reports the native setting and offers no way to change it.
		/// </summary>
		public unsafe bool UnitFromParameter
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				this.GetInternal();
				EParserParameter* pParserParameter = this.m_pParserParameter;
				return pParserParameter != null && NativeMethods.GetUnitFromParameter(pParserParameter);
			}
		}

		public unsafe bool WithoutLimiters
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				this.GetInternal();
				EParserParameter* pParserParameter = this.m_pParserParameter;
				return pParserParameter != null && NativeMethods.GetWithoutLimiters(pParserParameter);
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.GetInternal();
				EParserParameter* pParserParameter = this.m_pParserParameter;
				if (pParserParameter != null)
				{
					NativeMethods.SetWithoutLimiters(pParserParameter, value);
				}
			}
		}

		/// <summary>
		/// The getter returns 0 when there is no native object, which callers can't tell apart from
		/// a real grid size of 0.
		/// </summary>
		public unsafe double GridSize
		{
			get
			{
				this.GetInternal();
				EParserParameter* pParserParameter = this.m_pParserParameter;
				if (pParserParameter == null)
				{
					return 0;
				}
				return NativeMethods.GetGridSize(pParserParameter);
			}
			set
			{
				this.GetInternal();
				EParserParameter* pParserParameter = this.m_pParserParameter;
				if (pParserParameter != null)
				{
					NativeMethods.SetGridSize(pParserParameter, value);
				}
			}
		}

		public unsafe bool OnlyFirstValue
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				this.GetInternal();
				EParserParameter* pParserParameter = this.m_pParserParameter;
				return pParserParameter != null && NativeMethods.GetOnlyFirstValue(pParserParameter);
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.GetInternal();
				EParserParameter* pParserParameter = this.m_pParserParameter;
				if (pParserParameter != null)
				{
					NativeMethods.SetOnlyFirstValue(pParserParameter, value);
				}
			}
		}

		public unsafe bool OnlyUnit
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				this.GetInternal();
				EParserParameter* pParserParameter = this.m_pParserParameter;
				return pParserParameter != null && NativeMethods.GetOnlyUnit(pParserParameter);
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.GetInternal();
				EParserParameter* pParserParameter = this.m_pParserParameter;
				if (pParserParameter != null)
				{
					NativeMethods.SetOnlyUnit(pParserParameter, value);
				}
			}
		}

		/// <summary>
		/// Allocates through AllocateParserParameter only while the field is null, so repeated
		/// calls reuse the same native object. The returned pointer is the field itself, and
		/// callers in this class still check it for null.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public unsafe EParserParameter* GetInternal()
		{
			if (this.m_pParserParameter == null)
			{
				this.AllocateParserParameter();
			}
			return this.m_pParserParameter;
		}

		/// <summary>
		/// Both branches call DisposeParserParameter, so native release is the same whether
		/// disposing is true or false.
		/// </summary>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.DisposeParserParameter();
				return;
			}
			this.DisposeParserParameter();
		}

		/// <summary>
		/// Releases through Dispose(true) and then calls GC.SuppressFinalize for this instance.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
