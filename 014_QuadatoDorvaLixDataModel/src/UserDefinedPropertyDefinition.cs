using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.DataModel
{
	public partial class UserDefinedPropertyDefinition : PropertyDefinition
	{
		/// <summary>
		/// The numeric values are passed on as stored identifiers, so members must keep their
		/// values even when the order of declaration changes.
		/// </summary>
		public class Enums
		{
			public enum CategoryType
			{
				/// <summary>
				/// Category values are not in declaration order and have gaps; add new members only
				/// with unused numbers.
				/// </summary>
				ArchiveData = 17,
				CableData = 18,
				Category = 9,
				Connection = 20,
				Customer = 15,
				Data = 1,
				Device = 12,
				Editing = 5,
				EndCustomer = 16,
				Formats = 2,
				FunctionData = 22,
				General = 8,
				Macro = 6,
				Messages = 19,
				Part = 14,
				PLCData = 13,
				PowerDissipation = 32,
				PPE = 21,
				PrePlanning1 = 24,
				PrePlanning2 = 25,
				PrePlanning3 = 26,
				PrePlanning4 = 27,
				PrePlanning5 = 28,
				PrePlanning6 = 29,
				PrePlanning7 = 30,
				PrePlanning8 = 31,
				Revision = 10,
				Settings = 3,
				Special = 4,
				Status = 11,
				Supplement = 7,
				SymbolData = 23
			}

			/// <summary>
			/// Client types tell which data object a property attaches to; Book, Macro and Variant
			/// have no member and use Project.
			/// </summary>
			public enum ClientType
			{
				Project = 14,
				Page = 4,
				Function = 17,
				ArticleReference = 68,
				InterruptionPoint = 70,
				PlanningSegment = 218,
				Connection = 18
			}

			/// <summary>
			/// Tells how a value is entered: free text, a fixed list, or a list that grows with new
			/// entries.
			/// </summary>
			public enum InputAidType
			{
				FreeInput = 9000,
				SelectionList = 5000,
				SelfExtendingSelectionList = 5101
			}
		}

		private ushort m_ndbId;

		private void OnDispose()
		{
		}

		private void OnFinalize()
		{
		}

		/// <summary>
		/// Constructor for UPDef
		/// </summary>
		public UserDefinedPropertyDefinition()
		{
		}

		/// <summary>
		/// To create user defined properties
		/// </summary>
		/// <param name="pProject">
		/// Specify the project in which the user-defined properties are to be managed.
		/// </param>
		/// <param name="strName">
		/// Specify the unique name of the user-defined property to be created.<br />
		/// To guarantee uniqueness of property names, the prefix QUADATO must be reserved for predefined objects
		/// and therefore cannot be used for new property names. Therefore, calling this method will fail with allowQuadatoPrefix set to false if the created property has the Quadato prefix.
		/// </param>
		/// <param name="nClient">
		/// Specifies the data object on which the property is based.<br />
		/// For reasons of backward compatibility, the data objects Book, Macro and Variant are to be specified as Project.
		/// </param>
		/// <returns>
		/// <code>a valid UPDef pointer if the creation was successful</code>
		/// </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static UserDefinedPropertyDefinition Create(Project pProject, string strName, Enums.ClientType nClient, [MarshalAs(UnmanagedType.U1)] bool bAllowQuadatoPrefix)
		{
			// A single client is wrapped in a one-element array and the type defaults to a
			// multilingual string; only this overload lets the caller allow the reserved prefix.
			return Create(pProject, strName, new [] {nClient }, PropertyDefinition.PropertyType.MultilangString, bAllowQuadatoPrefix);
		}

		/// <summary>
		/// To create user defined properties.
		/// </summary>
		/// <param name="pProject">
		/// Specify the project in which the user-defined properties are to be managed.
		/// </param>
		/// <param name="strName">
		/// Specify the unique name of the user-defined property to be created.<br />
		/// To guarantee uniqueness of property names, the prefix QUADATO must be reserved for predefined objects
		/// and therefore cannot be used for new property names. Therefore, calling this method will fail if the
		/// created property has the Quadato prefix.
		/// </param>
		/// <param name="nClients">
		/// Specifies the data objects on which the property is based.<br />
		/// For reasons of backward compatibility, the data objects Book, Macro and Variant are to be specified as Project.
		/// </param>
		/// <param name="pType">
		/// Specifies the value type of the property.<br />
		/// The value type of a user-defined property cannot be changed when a repeat-entry dimension with a value
		/// other than 0 has been defined for it.
		/// </param>
		/// <returns>
		/// <code>a valid UPDef pointer if the creation was successful</code>
		/// </returns>
		public static UserDefinedPropertyDefinition Create(Project pProject, string strName, Enums.ClientType[] nClients, PropertyDefinition.PropertyType pType)
		{
			// Always rejects the reserved prefix, since it passes false.
			return Create(pProject, strName, nClients, pType, false);
		}

		/// <summary>
		/// To create user defined properties.
		/// </summary>
		/// <param name="pProject">
		/// Specify the project in which the user-defined properties are to be managed.
		/// </param>
		/// <param name="strName">
		/// Specify the unique name of the user-defined property to be created.<br />
		/// To guarantee uniqueness of property names, the prefix QUADATO must be reserved for predefined objects
		/// and therefore cannot be used for new property names.
		/// </param>
		/// <param name="nClient">
		/// Specifies the data object on which the property is based.<br />
		/// For reasons of backward compatibility, the data objects Book, Macro and Variant are to be specified as Project.
		/// </param>
		/// <returns>
		/// <code>a valid UPDef pointer if the creation was successful</code>
		/// </returns>
		public static UserDefinedPropertyDefinition Create(Project pProject, string strName, Enums.ClientType nClient)
		{
			// Same defaults as the single-client overload, with the reserved prefix always
			// refused.
			return Create(pProject, strName, new [] {nClient }, PropertyDefinition.PropertyType.MultilangString, false);
		}

		public override bool IsDeprecated => false;

		/// <summary>
		/// Base disposal runs in finally, so it happens even when the local cleanup throws.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					OnDispose();
				}
				finally
				{
					base.Dispose(true);
				}
				return;
			}
			try
			{
				OnFinalize();
			}
			finally
			{
				base.Dispose(false);
			}
		}
	}
}
