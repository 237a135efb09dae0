using System;
using System.Collections.Specialized;
using System.Runtime.InteropServices;
using System.Security;
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.Base.Internal
{
	/// <summary>
	/// Conversion helpers between .NET strings and native EStrings.
	/// </summary>
	public class StringServices
	{
		#region Methods

		/// <summary>
		/// Copies the text into the native EString; the unmanaged buffer lives only for the
		/// duration of the AssignEString call.
		/// </summary>
		public static unsafe void StringToEString( string strToConvert, EString* esConvertedString )
		{
			// convert .NET String to unmanaged Unicode string
			IntPtr pAnsiChar = Marshal.StringToHGlobalUni(strToConvert);

			// copy Unicode string to EString
			Module1.AssignEString(esConvertedString, (char*)pAnsiChar.ToPointer());

			// free memory of unmanaged string
			Marshal.FreeHGlobal(pAnsiChar);
		}

		/// <summary>
		/// Converts an EString to a .NET String.
		/// </summary>
		public static unsafe void EStringToString( EString* esToConvert, ref string strConverted )
		{
			// convert EString to .NET String
			strConverted = new string(Module1.GetEStringText(esToConvert));
		}

		/// <summary>
		/// Converts a vector of EStrings to a StringCollection.
		/// </summary>
		public static unsafe void VectorToCollection(EStringVectorT* vecToConvert, ref StringCollection colConverted)
		{
			ulong i;
			uint n;
			colConverted.Clear();		
			// An empty vector leaves the collection cleared, and the do-while body never runs.
			if ( Module1.GetVectorSize((std.VectorBase*)vecToConvert) > 0 )
			{	
				i = 0;
				n = 0;
				// The size is re-read after each element, and i is kept in step with the uint
				// counter n.
				do
				{								
					colConverted.Add(new string(Module1.GetEStringText(Module1.GetVectorElement((std.VectorBase*)vecToConvert, i))));
					n++;
					i = n;
				}				
				while (i < Module1.GetVectorSize((std.VectorBase*)vecToConvert));		
			}				
		}

		#endregion
	}
}
