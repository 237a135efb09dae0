using System;
using System.Collections.Generic;
using System.Linq;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.MasterData;
// File: Quadato.DorvaLix.MasterData/Quadato/DorvaLix/MasterData/MDUserDefinedPropertyDefinition.cs
namespace Quadato.DorvaLix.MasterData { 
	public partial class MDUserDefinedPropertyDefinition : System.IDisposable
	{

		#region public

		#region public type(s)
		/// <summary>
		/// Container for the enums of a definition. Every member carries an explicit value that
		/// equals the "Number in MD database" in its docs. Keep these values when renaming or
		/// reordering members, because members are matched by value, not by position. CategoryType
		/// uses each number from 1 to 32 exactly once, and 0 is not a member. InputAidType uses
		/// 9000, 5000 and 5101, which are not in declaration order. ClientType uses 117 and 68.
		/// </summary>
		public class Enums
		{
			///<summary>
			///This enumerator allows to you to assign user defined properties and their settings to a specific client type from <see cref="ClientType"/>.
			///<para>In the currently implemented version of the QUADATO data portal, user defined properties and their settings are assigned to all QUADATO data portal clients. </para>
			///<para>Some clients reference is therefore covering all clients.</para>
			///<para>In contrast it does not transfer the user defined properties and their settings to all QUADATO applications as client.</para>
			///</summary>
			public enum ClientType
			{
				///<summary>
				/// In the device part as the former terminal strip a user defined property can be stored.
				/// <para>This property is transferred to QUADATO.</para> <see href="MDUserDefinedPropertyDefinition.Enums.ClientType.Article"/>
				///</summary>
				Article = 117,
				///<summary>
				/// In the LBP master data, user defined properties can be stored which are transferred within the device part to the QUADATO client in the AppPortal.
				/// <para><see cref="ClientType.Article"/> </para>
				///</summary>
				ArticleReference = 68
			}

			///<summary>
			///This enumerator allows you to assign user defined properties to a specific category type from <see cref="CategoryType"/>.
			///<para>The described category type determines in what way the value of the user defined property is used.</para>
			///</summary>
			public enum CategoryType
			{
				///<summary>
				///This property can be used as a marker field (e.g. label on the clip which can be displayed as group listing in QUADATO to store and list some data).
				///<list>
				///<item><term>Display name in QUADATO</term> <description> Text </description></item>
				///<item><term>Archive name in MD database</term> <description>829 </description></item>
				///<item><term>Number in MD database</term> <description> 17 </description></item>
				///</list>
				///<para></para>
				///</summary>
				ArchiveData = 17,
				///<summary>
				///This user defined property is used in QUADATO for cable selection.
				///<list>
				///<item><term>Display name in QUADATO</term> <description> Cable data </description></item>
				///<item><term>Archive name in MD database</term> <description> 820 </description></item>
				///<item><term>Number in MD database</term> <description> 18 </description></item>
				///</list>
				///<para></para>
				///</summary>
				CableData = 18,
				///<summary>
				///This user defined property is categorized in the MD database to represent the master data category of an article.
				///<list>
				///<item><term>Display name in QUADATO</term> <description> Master data category </description></item>
				///<item><term>Archive name in MD database</term> <description> 132 </description></item>
				///<item><term>Number in MD database</term> <description> 9 </description></item>
				///</list>
				///<para></para>
				///</summary>
				Category = 9,
				///<summary>
				/// This user defined property is used in QUADATO to manually change the connection.
				/// <para>Valid entries are: cable, jumper, bus cable.</para>
				/// <para></para>
				/// <list>
				/// <item><term>Display name in QUADATO</term> <description> Connection </description></item>
				/// <item><term>Archive name in MD database</term> <description> 60 </description></item>
				/// <item><term>Number in MD database</term> <description> 20 </description></item>
				/// </list>
				/// <para></para>
				///</summary>
				Connection = 20,
				///<summary>
				///This user defined property can be used in QUADATO to add some information to store.
				///<para></para>
				///<list>
				///<item><term>Display name in QUADATO</term> <description> Customer </description></item>
				///<item><term>Archive name in MD database</term> <description> 55 </description></item>
				///<item><term>Number in MD database</term> <description> 15 </description></item>
				///</list>
				///<para></para>
				///</summary>
				Customer = 15,
				///<summary>
				///This user defined property is not needed in QUADATO and is not correlated with any QUADATO properties like the others. Use free numbers here.
				///<list>
				///<item><term>Display name in QUADATO</term> <description> Data </description></item>
				///<item><term>Archive name in MD database</term> <note>Not given - archive independence / allowed as default (MPX.beta)</note></item>
				///<item><term>Number in MD database</term> <note>default</note></item>
				///</list>
				///<para></para>
				///</summary>
				Data = 1,
				///<summary>
				///This user defined property correlates in QUADATO to the property "Order number parts".
				///<list>
				///<item><term>Display name in QUADATO</term> <description> Device </description></item>
				///<item><term>Archive name in MD database</term> <description> 10001 </description></item>
				///<item><term>Number in MD database</term> <description> 12 </description></item>
				///</list>
				///<para></para>
				///</summary>
				Device = 12,
				///<summary>
				///This user defined property is used in the QUADATO metadata editor.
				///<para></para>
				///<list>
				///<item><term>Display name in QUADATO</term> <description> Editing fields</description></item>
				///<item><term>Archive name in MD database</term> <description> 15104 </description></item>
				///<item><term>Number in MD database</term> <description> 5 </description></item>
				///</list>
				///<para></para>
				///</summary>
				Editing = 5,
				///<summary>
				///The user defined property can be categorized as the end customer in QUADATO.
				///<para></para>
				///<list>
				///<item><term>Display name in QUADATO</term> <description> End customer </description></item>
				///<item><term>Archive name in MD database</term> <description> 56 </description></item>
				///<item><term>Number in MD database</term> <description> 16 </description></item>
				///</list>
				///<para></para>
				///</summary>
				EndCustomer = 16,
				///<summary>
				///This user defined property is used in QUADATO to define the front views of a device. It is used for the device selection.
				///<para></para>
				///<list>
				///<item><term>Display name in QUADATO</term> <description> Formats</description></item>
				///<item><term>Archive name in MD database</term> <description> 10002 </description></item>
				///<item><term>Number in MD database</term> <description> 2 </description></item>
				///</list>
				///<para></para>
				///</summary>
				Formats = 2,
				///<summary>
				///This user defined property is used in QUADATO to store the reference of the function.
				///<para></para>
				///<list>
				///<item><term>Display name in QUADATO</term> <description> Function identification </description></item>
				///<item><term>Archive name in MD database</term> <description> 4 </description></item>
				///<item><term>Number in MD database</term> <description> 22 </description></item>
				///</list>
				///<para></para>
				///</summary>
				FunctionData = 22,
				///<summary>
				///This user defined property is categoried as "General".
				///<para></para>
				///<list>
				///<item><term>Display name in QUADATO</term> <description> General </description></item>
				///<item><term>Archive name in MD database</term> <description> 128 </description></item>
				///<item><term>Number in MD database</term> <description> 8 </description></item>
				///</list>
				///<para></para>
				///</summary>
				General = 8,
				///<summary>
				///This user defined property is used in the QUADATO macro project.
				///<para></para>
				///<list>
				///<item><term>Display name in QUADATO</term> <description> Macro </description></item>
				///<item><term>Archive name in MD database</term> <description> 10003 </description></item>
				///<item><term>Number in MD database</term> <description> 6 </description></item>
				///</list>
				///<para></para>
				///</summary>
				Macro = 6,

				///<summary>
				///This user defined property is used in QUADATO to select all devices of the manufacturer. Devices of the manufacturer can be using the standard structure ID Ebkl401007_0001 or free numbers like, right alignment, so that it is only important that the device has the same user defined properties as specified at the message indicator.
				///<list>
				///<item><term>Display name in QUADATO</term> <description> Messages </description></item>
				///<item><term>Archive name in MD database</term> <description> 10005 </description></item>
				///<item><term>Number in MD database</term> <description> 19 </description></item>
				///</list>
				///<para></para>
				///</summary>
				Messages = 19,
				///<summary>
				///This user defined property is used in QUADATO to store the part.
				///<para></para>
				///  <list>
				///      <item>
				///          <term>Display name in QUADATO</term>
				///          <description> Part </description>
				///      </item>
				///      <item>
				///          <term>Archive name in MD database</term>
				///          <description> 136 </description>
				///      </item>
				///      <item>
				///          <term>Number in MD database</term>
				///          <description> 14 </description>
				///      </item>
				///  </list>
				///  <para></para>
				///</summary>
				Part = 14,
				///<summary>
				///This UDP is used in QUADATO for data that are relevant for controls.
				///<para></para>
				///<list>
				///<item><term>Display name in QUADATO</term> <description> PlcData </description></item>
				///<item><term>Archive name in MD database</term> <description> 10007 </description></item>
				///<item><term>Number in MD database</term> <description> 13 </description></item>
				///</list>
				///<para></para>
				///</summary>
				PLCData = 13,
				
				///<summary>
				///This user defined property is used in QUADATO to store the power dissipation in W for the function template or schematic page.
				///<note>The calculation is not concluded and therefore inactive in QUADATO ELECTRIC P8.</note>
				///<para></para>
				///<list>
				///<item><term>Display name in QUADATO</term> <description> Power dissipation </description></item>
				///<item><term>Archive name in MD database</term> <description> 10008 </description></item>
				///<item><term>Number in MD database</term> <description> 32 </description></item>
				///</list>
				///<para></para>
				///</summary>
				PowerDissipation = 32,

				///<summary>
				///This user defined property is used in QUADATO to store the electrical part of an equipment.
				///<para></para>
				///<list>
				///<item><term>Display name in QUADATO</term> <description> PPE </description></item>
				///<item><term>Archive name in MD database</term> <description> 10004 </description></item>
				///<item><term>Number in MD database</term> <description> 21 </description></item>
				///</list>
				///<para></para>
				///</summary>
				PPE = 21,
				///<summary>
				///This user defined property is used in the schematic overview. A new identifier is given automatically for function templates. The identifier is formed from variables within this user defined property. The identifier decides if a function template by another has to deliver its input/output in QUADATO. One function template can be overridden by another one, if its identifier fully matches with the desired plug position.<para>This UDP is not expected to be used anywhere at the moment.</para>
				///<list>
				///<item><term>Display name in QUADATO</term> <description> PrePlanning1 </description></item>
				///<item><term>Archive name in MD database</term> <description> 10009 </description></item>
				///<item><term>Number in MD database</term> <description> 24 </description></item>
				///</list>
				///<para></para>
				///</summary>
				PrePlanning1 = 24,
				///<summary>
				///<para>This UDP is not expected to be used anywhere at the moment.</para>
				///<para>See <seealso href="MDUserDefinedPropertyDefinition.Enums.CategoryType.PrePlanning1">PrePlanning1</seealso>for further explanations.</para>
				///<list>
				///<item><term>Display name in QUADATO</term> <description> PrePlanning2 </description></item>
				///<item><term>Archive name in MD database</term> <description> 10073 </description></item>
				///<item><term>Number in MD database</term> <description> 25 </description></item>
				///</list>
				///<para></para>
				///</summary>
				PrePlanning2 = 25,
				///<summary>
				///This UDP is not expected to be used anywhere at the moment.
				///<para>See <seealso href="MDUserDefinedPropertyDefinition.Enums.CategoryType.PrePlanning1">PrePlanning1</seealso>for further explanations.</para>
				///</summary>
				PrePlanning3 = 26,
				///<summary>
				///This UDP is not expected to be used anywhere at the moment.
				///<para>See <seealso href="MDUserDefinedPropertyDefinition.Enums.CategoryType.PrePlanning1">PrePlanning1</seealso>for further explanations.</para>
				///</summary>
				PrePlanning4 = 27,
				///<summary>
				///This UDP is not expected to be used anywhere at the moment.
				///<para>See <seealso href="MDUserDefinedPropertyDefinition.Enums.CategoryType.PrePlanning1">PrePlanning1</seealso>for further explanations.</para>
				///</summary>
				PrePlanning5 = 28,
				///<summary>
				///This UDP is not expected to be used anywhere at the moment.
				///<para>See <seealso href="MDUserDefinedPropertyDefinition.Enums.CategoryType.PrePlanning1">PrePlanning1</seealso>for further explanations.</para>
				///</summary>
				PrePlanning6 = 29,
				///<summary>
				///This UDP is not expected to be used anywhere at the moment.
				///<para>See <seealso href="MDUserDefinedPropertyDefinition.Enums.CategoryType.PrePlanning1">PrePlanning1</seealso>for further explanations.</para>
				///</summary>
				PrePlanning7 = 30,
				///<summary>
				///This UDP is not expected to be used anywhere at the moment.
				///<para>See <seealso href="MDUserDefinedPropertyDefinition.Enums.CategoryType.PrePlanning1">PrePlanning1</seealso>for further explanations.</para>
				///</summary>
				PrePlanning8 = 31,
				///<summary>
				///This UDP is not in use and has an unknown use.
				///<para></para>
				///<list>
				///<item><term>Display name in QUADATO</term> <description> Revision </description></item>
				///<item><term>Archive name in MD database</term> <description> 20104 </description></item>
				///<item><term>Number in MD database</term> <description> 10 </description></item>
				///</list>
				///<para></para>
				///</summary>
				Revision = 10,
				///<summary>
				///This user defined property is used for setting QUADATO user settings.
				///<para></para>
				///<list>
				///<item><term>Display name in QUADATO</term> <description> Settings </description></item>
				///<item><term>Archive name in MD database</term> <description> 130 </description></item>
				///<item><term>Number in MD database</term> <description> 3 </description></item>
				///</list>
				///<para></para>
				///</summary>
				Settings = 3,
				///<summary>
				///This user defined property is used in QUADATO to store the schematic, the schematic overview and mountingandinstallation shortcut identification.
				///<para></para>
				///<list>
				///<item><term>Display name in QUADATO</term> <description> Special </description></item>
				///<item><term>Archive name in MD database</term> <description> 10000 </description></item>
				///<item><term>Number in MD database</term> <description> 4 </description></item>
				///</list>
				///<para></para>
				///</summary>
				Special = 4,
				///<summary>
				///This UDP is of some technical nature and is currently not in use.
				///<para></para>
				///<list>
				///<item><term>Display name in QUADATO</term> <description> Status </description></item>
				///<item><term>Archive name in MD database</term> <description> 20101 </description></item>
				///<item><term>Number in MD database</term> <description> 11 </description></item>
				///</list>
				///<para></para>
				///</summary>
				Status = 11,
				///<summary>
				///This user defined property is used in QUADATO manufacturer metadata editor.
				///<para></para>
				///<list>
				///<item><term>Display name in QUADATO</term> <description> Supplement </description></item>
				///<item><term>Archive name in MD database</term> <description> 129 </description></item>
				///<item><term>Number in MD database</term> <description> 7 </description></item>
				///</list>
				///<para></para>
				///</summary>
				Supplement = 7,
				///<summary>
				///This user defined property is used in QUADATO to store the symbol and schematic, mounting and installation identification.
				///<para></para>
				///<list>
				///<item><term>Display name in QUADATO</term> <description> Symbol </description></item>
				///<item><term>Archive name in MD database</term> <description> 10001 </description></item>
				///<item><term>Number in MD database</term> <description> 23 </description></item>
				///</list>
				///<para></para>
				///</summary>
				SymbolData = 23,
			}
			

			///<summary>
			///This enumerator allows you to assign user defined properties to different input aids in QUADATO. An input aids help to enter correct data in a specific way.
			///</summary>
			public enum InputAidType
			{
				///<summary>
				///This input aid adds a free input field in QUADATO.
				///</summary>
				FreeInput = 9000,
				///<summary>
				///This input aid adds a standard selection list in QUADATO.
				///<para></para>
				///<see href="MDUserDefinedPropertyDefinition.DefaultValuesSelectionList"/> is vital here because it helps to determine the exact fields to add.
				///<para></para>
				///</summary>
				SelectionList = 5000,
				///<summary>
				///This input aid adds a selection list in QUADATO that widens automatically when new input is added.
				///<para></para>
				///<see href="MDUserDefinedPropertyDefinition.DefaultValuesSelectionList"/> is vital here because it helps to determine the exact fields to add.
				///<para></para>
				///</summary>
				SelfExtendingSelectionList = 5101
			}
		}
		#endregion

		///<param name="strIdentifyingName">
		///The identifying name is an internal identifier value used by the data portal. This property is not transferred to QUADATO.
		///</param>
		///<param name="partsDatabase">
		///The corresponding parts database
		///</param>
		public MDUserDefinedPropertyDefinition(string strIdentifyingName, MDPartsDatabase partsDatabase)
		{
			// Neither argument is checked, so a null name or null database is stored as given.
			m_IdentifyingName = strIdentifyingName;
			// Kept for the lifetime of the definition. Disposing the definition does not dispose
			// the database.
			m_partsDatabase = partsDatabase;
		}

		///<summary>
		///The identifying name is an internal identifier value used by the data portal. This property is not transferred to QUADATO.
		///</summary>
		public string IdentifyingName
		{
			// Read-only: the identifying name is fixed at construction and cannot be renamed
			// later.
			get { return m_IdentifyingName; }
		}
		
		///<summary>
		///This property allows you to specify a text for the field of a user defined property.
		///</summary>
		public MultiLangString DisplayedName
		{
			// Null until a caller assigns a value.
			get { return m_DisplayedName; }
			// Stores the reference as given, with no copy and no null check.
			set { m_DisplayedName = value; }
		}

		///<summary>
		///This property allows you to decide how a user defined property will be categorized in the MPX. This influences the behavior in QUADATO.
		///The following categories exist n the MPX.
		///This MPX property stores the user defined property of the data portal.
		///</summary>
		///<seealso cref="MDUserDefinedPropertyDefinition.Category"/>                                    
		public MDUserDefinedPropertyDefinition.Enums.CategoryType Category
		{
			// Until it is set, the field holds default 0, which matches no CategoryType member
			// because the members run from 1 to 32.
			get { return m_Category; }
			// No range check: any int cast to CategoryType is stored as is, including values
			// outside 1 to 32.
			set { m_Category = value; }
		}
		


		///<summary>
		///This property allows you to assign a property to a specific input aid like a selectionlist. Selection lists are populated with data when they hold the #KEY property.
		///<see cref="MDPartsDatabase"/> 
		///<para></para>
		///</summary>
		public MDUserDefinedPropertyDefinition.Enums.InputAidType InputAid
		{
			// Until it is set, the field holds default 0, which is none of 9000, 5000 or 5101.
			get { return m_InputAid; }
			// No check ties this to DefaultValuesSelectionList. A selection-list aid can be set
			// while the list is still null.
			set { m_InputAid = value; }
		}
		

		///<summary>
		///This list shows pre defined selection values of the property. You can store some values in advance.
		///</summary>
		public IList<MultiLangString> DefaultValuesSelectionList
		{
			// Returns the stored list itself, so a caller's changes to it change this definition.
			// It is null until assigned.
			get { return m_DefaultValuesSelectionList; }
			// Stores the caller's list by reference. Later edits the caller makes to that list
			// show up here.
			set { m_DefaultValuesSelectionList = value; }
		}
		#endregion //Public

		#region Private
		/// <summary>
		/// Every private field starts at its default: null for references, 0 for the enums.
		/// </summary>
		private MultiLangString m_DisplayedName;
		private MDUserDefinedPropertyDefinition.Enums.CategoryType m_Category;
		private MDUserDefinedPropertyDefinition.Enums.InputAidType m_InputAid;
		private IList<MultiLangString> m_DefaultValuesSelectionList;

		/// <summary>
		/// Set only in the constructor. No setter writes it.
		/// </summary>
		private string m_IdentifyingName;

		private MDPartsDatabase m_partsDatabase;
		#endregion //Private

		///<summary>
		///Reserved for inner use only.
		///</summary>
		private void ReleaseManaged()
		{
			// Explicit disposal and finalizer disposal both end in ReleaseUnmanaged, so the same
			// resources are freed on either path.
			ReleaseUnmanaged();
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
		protected virtual void Dispose(bool disposing)
		{
			// The explicit path goes through ReleaseManaged, which already calls ReleaseUnmanaged.
			if (disposing)
			{
				// free managed objects
				this.ReleaseManaged();
				// Without this return, ReleaseUnmanaged would run twice on an explicit Dispose.
				return;
			}

			// Release unmanaged objects.
			this.ReleaseUnmanaged();
		}

		///<summary>
		///Frees managed and unmanaged objects and takes the object
		///off the finalization queue.
		///</summary>
		public void Dispose()
		{
			// Call protected 'Dispose' function with a flag indicating
			// explicit (i.e. non-garbage collected) disposal.
			Dispose(true);

			// Take object off the finalization queue to prevent finalization code 
			// from executing a second time.
			System.GC.SuppressFinalize(this);
		}
	} // class MDUserDefinedPropertyDefinition

} // namespace Quadato.DorvaLix.MasterData
