/*
 * Translates user decision requests and their options between managed enums and the native
 * decision types. Decide fills in defaults and forwards to the wider overload. The static helpers
 * copy enum values across as raw integers, writing into the caller's native storage through a
 * pointer. The class holds no native object, so disposal releases nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using System.Security.Permissions;
using Quadato.DorvaLix.Base.Internal;

namespace Quadato.DorvaLix.Base
{
	/*! 
	Summary:	This is the managed wrapper for the Decider class.  It maintains no
	unmanaged references.  It has  no pointer to the unmanaged C++ object.

	Returns:	N/A
	Details:	N/A
	*/
	public partial class Decider : IDisposable
	{
		public Decider()
		{
		}
		
		public EnumDecisionReturn Decide(
			EnumDecisionType type, 
			string strText, 
			string strTitle, 
			EnumDecisionReturn eDefaultDecision, 
			EnumDecisionReturn eBatchDecision)
		{
			
			// The defaults are an empty string, false and the exclamation icon.
			return this.Decide(type, strText, strTitle, eDefaultDecision, eBatchDecision, "", false, EnumDecisionIcon.eEXCLAMATION);
		}

		// helper functions
		internal static unsafe void MapDefaultDecision(EDecision type, EnumDecisionReturn* newtype)
		{
			// Writes 0 first, then the mapped value: -2 through 8, 1000 and 1001 pass through
			// unchanged and any other value becomes 0. For example, 5 hits case 7 and stays 5,
			// while 42 and 2000 both end as 0.
			int mapped = 0;
			*(int*)newtype = mapped;
			if ((int)type <= 1000)
			{
				if ((int)type == 1000)
				{
					mapped = 1000;
					*(int*)newtype = mapped;
				}
				else
				{
					// Offsetting by 2 turns the accepted range -2..8 into case labels 0..10; a
					// value outside it matches no case and keeps the 0.
					switch ((int)type + 2)
					{
					case 0:
						mapped = -2;
						*(int*)newtype = -2;
						break;
					case 1:
						mapped = -1;
						*(int*)newtype = -1;
						break;
					case 2:
						mapped = 0;
						*(int*)newtype = 0;
						break;
					case 3:
						mapped = 1;
						*(int*)newtype = 1;
						break;
					case 4:
						mapped = 2;
						*(int*)newtype = 2;
						break;
					case 5:
						mapped = 3;
						*(int*)newtype = 3;
						break;
					case 6:
						mapped = 4;
						*(int*)newtype = 4;
						break;
					case 7:
						mapped = 5;
						*(int*)newtype = 5;
						break;
					case 8:
						mapped = 6;
						*(int*)newtype = 6;
						break;
					case 9:
						mapped = 7;
						*(int*)newtype = 7;
						break;
					case 10:
						mapped = 8;
						*(int*)newtype = 8;
						break;
					}
				}
			}
			else if ((int)type != 1001)
			{
				// Rereads the 0 written at the start, so values above 1001 map to 0.
				mapped = (*(int*)newtype);
			}
			else
			{
				mapped = 1001;
			}
			*(int*)newtype = mapped;
		}

		/// <summary>
		/// Maps in the reverse direction with the same rules, except that the two special results
		/// are picked by enum member: eYES_ALL yields 1000 and eNO_ALL yields 1001, each only
		/// within the branch its value falls in.
		/// </summary>
		internal static unsafe void MapDefaultDecision(EnumDecisionReturn type, EDecision* newType)
		{
			int mapped = 0;
			*(int*)newType = mapped;
			if ((int)type <= 1000)
			{
				if (type == EnumDecisionReturn.eYES_ALL)
				{
					mapped = 1000;
					*(int*)newType = mapped;
				}
				else
				{
					switch ((int)type + 2)
					{
					case 0:
						mapped = -2;
						*(int*)newType = -2;
						break;
					case 1:
						mapped = -1;
						*(int*)newType = -1;
						break;
					case 2:
						mapped = 0;
						*(int*)newType = 0;
						break;
					case 3:
						mapped = 1;
						*(int*)newType = 1;
						break;
					case 4:
						mapped = 2;
						*(int*)newType = 2;
						break;
					case 5:
						mapped = 3;
						*(int*)newType = 3;
						break;
					case 6:
						mapped = 4;
						*(int*)newType = 4;
						break;
					case 7:
						mapped = 5;
						*(int*)newType = 5;
						break;
					case 8:
						mapped = 6;
						*(int*)newType = 6;
						break;
					case 9:
						mapped = 7;
						*(int*)newType = 7;
						break;
					case 10:
						mapped = 8;
						*(int*)newType = 8;
						break;
					}
				}
			}
			else if (type != EnumDecisionReturn.eNO_ALL)
			{
				mapped = (*(int*)newType);
			}
			else
			{
				mapped = 1001;
			}
			*(int*)newType = mapped;
		}
		internal static unsafe void MapIcon(EnumDecisionIcon type, EDecisionIcon* newIcon)
		{
			// Any enum value without a case keeps 48, the same value as eEXCLAMATION; the other
			// three cases give 16, 32 and 64.
			int icon = 48;
			*(int*)newIcon = icon;
			switch (type)
			{
			case EnumDecisionIcon.eFATALERROR:
				icon = 16;
				*(int*)newIcon = 16;
				break;
			case EnumDecisionIcon.eQUESTION:
				icon = 32;
				*(int*)newIcon = 32;
				break;
			case EnumDecisionIcon.eEXCLAMATION:
				icon = 48;
				*(int*)newIcon = 48;
				break;
			case EnumDecisionIcon.eINFORMATION:
				icon = 64;
				*(int*)newIcon = 64;
				break;
			}
			*(int*)newIcon = icon;
		}

		// Implementation of IDisposable
		private void Destroy()
		{
		}
		
		// Mimic C++ Destructor
		private void Release()
		{
		}

		/// <summary>
		/// Only the explicit path calls Destroy, which is empty, so finalization has nothing to do
		/// here.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose ([MarshalAs(UnmanagedType.U1)]bool disposing)
		{
			if (disposing)
			{
				Destroy();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			 GC.SuppressFinalize(this);
		}
	}
}
