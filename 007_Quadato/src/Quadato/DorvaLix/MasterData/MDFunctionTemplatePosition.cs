/*
 * Base class for function template positions: it holds the native DMPartFunctionTemplatePosition
 * pointer and releases it on disposal before the base class cleans up.
 */
using System.Runtime.ExceptionServices;


namespace Quadato.DorvaLix.MasterData
{
	public partial class MDFunctionTemplatePosition : MDPartsDatabaseItemChildData
	{
		/// <summary>
		/// Members take implicit values 0 to 5 in declaration order, so inserting a member shifts
		/// every later value.
		/// </summary>
		public enum TerminalFunctionType
		{
			Common,
			Disconnect,
			Switch,
			Diode,
			Fuse,
			Resistor
		}

		private void Destruct()
		{
			ReleaseNative();
		}

		internal unsafe DMPartFunctionTemplatePosition* Data
		{
			get
			{
				return m_pData;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				try
				{
					Destruct();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					ReleaseNative();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}

		/// <summary>
		/// private protected lets derived classes in this assembly, such as the cable and component
		/// positions, read the pointer.
		/// </summary>
		private protected unsafe DMPartFunctionTemplatePosition* m_pData;
	};
}
