/*
 * Represents a planning segment as a StorableObject that can carry article references and PLC
 * addresses. The handle hooks go through PlanningSegmentHandle, and Properties caches a
 * PlanningSegmentPropertyList. The shorter AddArticleReference and AddPLCAddress overloads fill in
 * default arguments and forward to fuller overloads. A PLCAddress is identified by its parent
 * handle and its position index.
 */
using Quadato.DorvaLix.DataModel.Internal;
using Quadato.DorvaLix.DataModel.Planning;
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.Planning
{
	public partial class PlanningSegment : StorableObject, IArticleUser, IWriteProtection
	{
		protected internal enum DMClassId
		{
			InternalTypeId = 218
		}

		public partial class PLCAddress : IDisposable
		{
			public class Enums
			{
				public enum PlcAddressDirection
				{
					Undefined,
					Input,
					Output
				}

				public Enums()
				{
				}
			}

			private unsafe DMPlaBaseHandle* m_pParentHandle;

			private ArrayPositionHandle m_pPosition;

			public int Index => m_pPosition.Index;

			[HandleProcessCorruptedStateExceptions]
			protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
			{
				disposePLCAddress();
			}

			/// <summary>
			/// Two addresses are equal when both parent handles are invalid, whatever their
			/// indexes. They are also equal when both handles are valid, CompareTo reports the same
			/// parent, and the indexes match. One valid and one invalid handle always compare
			/// unequal.
			/// </summary>
			[return: MarshalAs(UnmanagedType.U1)]
			public override unsafe bool Equals(object obj)
			{
				PLCAddress pLCAddress = obj as PLCAddress;
				if (pLCAddress == null)
				{
					return false;
				}
				if (DMHandleBase.isHandleValid(pLCAddress.m_pParentHandle) == 0 && DMHandleBase.isHandleValid(m_pParentHandle) == 0)
				{
					return true;
				}
				if (DMHandleBase.isHandleValid(pLCAddress.m_pParentHandle) != 0 && DMHandleBase.isHandleValid(m_pParentHandle) != 0 && pLCAddress.m_pParentHandle->CompareTo(m_pParentHandle) && pLCAddress.m_pPosition.Index == m_pPosition.Index)
				{
					return true;
				}
				return false;
			}

			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}
		}

		private List<ArrayPositionHandle> m_listPLCAddressesHandlers;

		private protected unsafe PlanningSegment(DMPlaObjectHandle* handle)
			: base((BaseHandle*)handle)
		{
		}

		/// <summary>
		/// Uses the parameterless StorableObject constructor, unlike the handle constructor that
		/// PCTLoop, PCTLoopFunction and PlanningObject call with a null handle.
		/// </summary>
		public PlanningSegment()
		{
		}

		/// <summary>
		/// Returns the cached list or builds one through createPropertyList. PCTLoop,
		/// PCTLoopFunction and PlanningObject hide this property with getters that build a new list
		/// on every read.
		/// </summary>
		public PlanningSegmentPropertyList Properties
		{
			get
			{
				UniversalPropertyList universalPropertyList = properties;
				UniversalPropertyList result;
				if (universalPropertyList != null)
				{
					result = universalPropertyList;
				}
				else
				{
					result = createPropertyList();
				}
				return (PlanningSegmentPropertyList)result;
			}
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

		public virtual ArticleReference AddArticleReference(string strArticleNR, string strVariantNR, uint nCount)
		{
			return AddArticleReference(strArticleNR, strVariantNR, nCount, false);
		}

		/// <summary>
		/// Defaults to variant "1" and a count of 1, then reaches the four-argument overload with
		/// false by way of the three-argument one.
		/// </summary>
		public virtual ArticleReference AddArticleReference(string strArticleNR)
		{
			return AddArticleReference(strArticleNR, "1", 1u);
		}

		/// <summary>
		/// Forwards to the one-argument overload, passing null.
		/// </summary>
		public PLCAddress AddPLCAddress()
		{
			return AddPLCAddress(null);
		}

		unsafe internal override void setHandle(BaseHandle* handle)
		{
			useHandle(PlanningSegmentHandle.getDMObject(handle, 144u));
		}

		internal static ushort getStaticTypeId()
		{
			return PlanningSegmentHandle.getTypeId();
		}

		unsafe private protected override void createStorableObject(BaseHandle* result, ushort nId)
		{
			PlanningSegmentHandle.instantiateDefaultUnmanaged(result, nId);
		}

		private protected override UniversalPropertyList createPropertyList()
		{
			properties = new PlanningSegmentPropertyList(this);
			return properties;
		}
	}
}
