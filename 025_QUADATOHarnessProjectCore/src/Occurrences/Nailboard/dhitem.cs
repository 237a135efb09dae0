using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Organization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	/// <summary>
	/// Element of hold and drag class. Representing a individual node on the NailBoard
	/// </summary>
	[Serializable]
	[SerializedClass("dhitem")]
	public class DHItem
	{
		/// <summary>
		/// Possible relation entities
		/// </summary>
		public enum DHEntityType
		{
			/// <summary>
			/// No relation
			/// </summary>
			Null,

			/// <summary>
			/// Relation to project
			/// </summary>
			Project,

			/// <summary>
			/// Relation to current variant
			/// </summary>
			Variant,

			/// <summary>
			/// Relation to a workspace
			/// </summary>
			Workspace,

			/// <summary>
			/// Relation to current nailboard
			/// </summary>
			Nailboard,

			/// <summary>
			/// Relation to the current cable drawing
			/// </summary>
			CableDrawing,
		}

		/// <summary>
		/// Possible items
		/// </summary>
		public enum DHItemType
		{
			/// <summary>
			/// Custom item
			/// </summary>
			Custom,
			/// <summary>
			/// Assigned item
			/// </summary>
			Assigned,
			/// <summary>
			/// Hold item
			/// </summary>
			Hold,
			/// <summary>
			/// Redundant item
			/// </summary>
			Redundant
		}

		/// <summary>
		/// Name key for standard properties
		/// </summary>
		public const string PROP_NAME_KEY = "NAME";
		/// <summary>
		/// Created by key for standard properties
		/// </summary>
		public const string PROP_CREATED_BY_KEY = "CRBY";
		/// <summary>
		/// Created date key for standard properties
		/// </summary>
		public const string PROP_CREATED_DATE_KEY = "CRDT";
		/// <summary>
		/// Last modified by key for standard properties
		/// </summary>
		public const string PROP_LAST_MODIFIEDBY_KEY = "LSTMBY";
		/// <summary>
		/// Last modified date key for standard properties
		/// </summary>
		public const string PROP_LAST_MODIFIED_KEY = "LSTM";
		/// <summary>
		/// Description key for standard properties
		/// </summary>
		public const string PROP_DESCRIPTION_KEY = "DESC";
		/// <summary>
		/// Revision nr key for standard properties
		/// </summary>
		public const string PROP_REVISION_NR = "REV";
		/// <summary>
		/// Scale number key for standard properties
		/// </summary>
		public const string PROP_SCALE = "SCALE";

		/// <summary>
		/// Unit length constant
		/// </summary>
		public const string PROP_UNIT_LENGTH = "UNIT_LENGTH";
		/// <summary>
		/// Unit angle constant
		/// </summary>
		public const string PROP_UNIT_ANGLE = "UNIT_ANGLE";
		/// <summary>
		/// Unit area constant
		/// </summary>
		public const string PROP_UNIT_AREA = "UNIT_AREA";
		/// <summary>
		/// Unit mass constant
		/// </summary>
		public const string PROP_UNIT_MASS = "UNIT_MASS";
		/// <summary>
		/// Unit length density constant
		/// </summary>
		public const string PROP_UNIT_LENGTH_DENSITY = "UNIT_LENGTH_DENSITY";

		/// <summary>
		/// Unit voltage constant
		/// </summary>
		public const string PROP_UNIT_VOLTAGE = "UNIT_VOLTAGE";
		/// <summary>
		/// Unit current constant
		/// </summary>
		public const string PROP_UNIT_CURRENT = "UNIT_CURRENT";
		/// <summary>
		/// Unit resistivity constant
		/// </summary>
		public const string PROP_UNIT_RESISTIVITY = "UNIT_RESISTIVITY";
		/// <summary>
		/// Unit resistance constant
		/// </summary>
		public const string PROP_UNIT_RESISTANCE = "UNIT_RESISTANCE";
		/// <summary>
		/// Unit capacity constant
		/// </summary>
		public const string PROP_UNIT_CAPACITY = "UNIT_CAPACITY";

		/// <summary>
		/// Unit temperature constant
		/// </summary>
		public const string PROP_UNIT_TEMPERATURE = "UNIT_TEMPERATURE";

		/// <summary>
		/// Unit currency constant
		/// </summary>
		public const string PROP_UNIT_CURRENCY = "UNIT_CURRENCY";

		/// <summary>
		/// Unit time constant
		/// </summary>
		public const string PROP_UNIT_TIME = "UNIT_TIME";

		/// <summary>
		/// Unit power constant
		/// </summary>
		public const string PROP_UNIT_POWER = "UNIT_POWER";

		/// <summary>
		/// Datasource name constant
		/// </summary>
		public const string PROP_SOURCE_NAME = "SOURCE_NAME";
		/// <summary>
		/// Source document name constant
		/// </summary>
		public const string PROP_SOURCE_DOCUMENT = "SOURCE_DOCUMENT";
		/// <summary>
		/// Erp number constant
		/// </summary>
		public const string PROP_SOURCE_ERP = "SOURCE_ERP";
		/// <summary>
		/// Partnr constant
		/// </summary>
		public const string PROP_SOURCE_PARTNR = "SOURCE_PARTNR";
		/// <summary>
		/// Datasource description constant
		/// </summary>
		public const string PROP_SOURCE_DESCRIPTION = "SOURCE_DESCRIPTION";
		/// <summary>
		/// Datasource el config name constant
		/// </summary>
		public const string PROP_SOURCE_ELCONFIG_NAME = "SOURCE_ELCONFIG_NAME";
		/// <summary>
		/// Datasource el config partnr constant
		/// </summary>
		public const string PROP_SOURCE_ELCONFIG_PARTNR = "ELCONFIG_PARTNR";
		/// <summary>
		/// Datasource el config description constant
		/// </summary>
		public const string PROP_SOURCE_ELCONFIG_DESCRIPTION = "ELCONFIG_DESCRIPTION";

		/// <summary>
		/// Identifier constant for all data sources
		/// </summary>
		public const string DATA_SOUURCE_ALL_ID = "DS_ALL";
		/// <summary>
		/// Separator constant for all data sources
		/// </summary>
		public const string DATA_SOUURCE_ALL_SEPARATOR = ",";

		/// <summary>
		/// Name of this DHItem
		/// </summary>
		[SerializedAttribute("name")]
		public string Name;
		/// <summary>
		/// Text to display on nailboard
		/// </summary>
		[SerializedAttribute("txt")]
		public string Text;
		/// <summary>
		/// Current value of this item
		/// </summary>
		[SerializedAttribute("val")]
		public string Value;
		/// <summary>
		/// Relation type of this item
		/// </summary>
		[SerializedAttribute("relent")]
		public DHEntityType RelEntity;
		/// <summary>
		/// Relation id of this item
		/// </summary>
		[SerializedAttribute("relid")]
		public string RelId;
		/// <summary>
		/// Datasource id of this item
		/// </summary>
		[SerializedAttribute("ids")]
		public string DataSourceID;
		/// <summary>
		/// Property id of the specific property
		/// </summary>
		[SerializedAttribute("relprop")]
		public PropID RelProp;
		/// <summary>
		/// Key of this item
		/// </summary>
		[SerializedAttribute("key")]
		public string Key;
		/// <summary>
		/// Type of this item
		/// </summary>
		[SerializedAttribute("type")]
		public DHItemType Type;

		/// <summary>
		/// Gets data source offline storage for a specific id
		/// </summary>
		/// <param name="id">id of the offline storage to search for. Use <see cref="DATA_SOUURCE_ALL_ID"/> to select all storages of the drawing</param>
		/// <param name="drawing">selected drawing</param>
		/// <returns>offline storage with the requested id or null if id not found</returns>
		public static DataSourceOffLineStorage GetDataSourceOffLineStorage(string id, Flex2DDrawing drawing)
		{
			// The all-sources id does not look up a single storage. It builds a new aggregate
			// storage whose fields join the values of every storage on the drawing. The aggregate
			// has no ReportedObjectID set.
			if (id == DATA_SOUURCE_ALL_ID)
			{
				var partNumberList = new List<string>();
				var erpNumberList = new List<string>();
				var parsingItemNumberList = new List<string>();
				var descripitionList = new List<string>();
				var sourceNameList = new List<string>();
				var elConfigNameList = new List<string>();
				var elConfigPartNumberList = new List<string>();
				var elConfigPartDescriptionList = new List<string>();

				// When the drawing has no storage list, the all-sources case still returns a
				// storage, with every field an empty string rather than null. This differs from
				// the single-id path below, which returns null in that case.
				if (drawing != null && drawing.DataSourceOffLineStorageList != null)
				{
					foreach (var offlineStorage in drawing.DataSourceOffLineStorageList)
					{
						// The eight lists are filled in step, one entry per storage, but each
						// field is de-duplicated on its own. Positions in the joined strings
						// therefore do not line up across fields.
						partNumberList.Add(offlineStorage.ReportedObjectName);
						erpNumberList.Add(offlineStorage.ReportedObjectERPNumber);
						parsingItemNumberList.Add(offlineStorage.ReportedObjectPartNumber);
						descripitionList.Add(offlineStorage.ReportedDescription);
						sourceNameList.Add(offlineStorage.ParentName);
						elConfigNameList.Add(offlineStorage.ElConfigName);
						elConfigPartNumberList.Add(offlineStorage.ElConfigPartNumber);
						elConfigPartDescriptionList.Add(offlineStorage.ElConfigPartDesciption);
					}
				}
				return new DataSourceOffLineStorage
				{
					ReportedObjectName = ComposeDataSourceItemString(partNumberList),
					ReportedObjectERPNumber = ComposeDataSourceItemString(erpNumberList),
					ReportedObjectPartNumber = ComposeDataSourceItemString(parsingItemNumberList),
					ReportedDescription = ComposeDataSourceItemString(descripitionList),
					ParentName = ComposeDataSourceItemString(sourceNameList),
					ElConfigName=ComposeDataSourceItemString(elConfigNameList),
					ElConfigPartNumber=ComposeDataSourceItemString(elConfigPartNumberList),
					ElConfigPartDesciption=ComposeDataSourceItemString(elConfigPartDescriptionList)
				};
			}

			// This null check covers only the single-id path. A null drawing also returns null
			// here.
			if (drawing == null || drawing.DataSourceOffLineStorageList == null)
				return null;

			// The id is compared with exact, case-sensitive string equality. If several storages
			// share the id, the first one in the list is used.
			return drawing.DataSourceOffLineStorageList.FirstOrDefault(ds => ds.ReportedObjectID == id);
		}

		/// <summary>
		/// Concatenates a list of strings to a single string. Empty lines and duplicates will be removed
		/// </summary>
		/// <param name="list">list of strings</param>
		/// <returns>concatenated string</returns>
		public static string ComposeDataSourceItemString(List<string> list)
		{
			// A null or empty list yields an empty string, never null.
			if (list == null || list.Count == 0)
				return string.Empty;

			// Null and empty entries are dropped and repeats are collapsed, keeping the order of
			// first appearance. For example, ["A", "", "B", "A"] becomes "A,B".
			var listNoDuplicates = list.Where(s => !s.IsNullOrEmpty()).Distinct().ToList();
			return string.Join(DATA_SOUURCE_ALL_SEPARATOR, listNoDuplicates);
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		public DHItem()
		{
		}

		/// <summary>
		/// Constructor with <paramref name="key"/>, <paramref name="name"/>, <paramref name="text"/> and <paramref name="value"/> as parameters
		/// </summary>
		/// <param name="key">key of this item</param>
		/// <param name="name">name of this item</param>
		/// <param name="text">text of this item</param>
		/// <param name="value">value of this item</param>
		public DHItem(string key, string name, string text, string value)
		{
			Key = key;
			Name = name;
			Text = text;
			Value = value;
			Type = DHItemType.Custom;
			RelEntity = DHEntityType.Null;
			RelId = "";
			// A custom, unlinked item starts with a fresh PropID, so TranslateRel and
			// SetValueByType can read RelProp.Type without a null check.
			RelProp = new PropID();
		}

		/// <summary>
		/// Constructor with <paramref name="key"/>, <paramref name="name"/>, <paramref name="text"/>, <paramref name="value"/>, <paramref name="relEntity"/>, <paramref name="relProp"/> and <paramref name="relId"/> as parameters
		/// </summary>
		/// <param name="key">key of this item</param>
		/// <param name="name">name of this item</param>
		/// <param name="text">text of this item</param>
		/// <param name="value">value of this item</param>
		/// <param name="relEntity">entity type of the property</param>
		/// <param name="relId">id of the entity which holds the property</param>
		/// <param name="relProp">id of the property</param>
		public DHItem(string key, string name, string text, string value, DHEntityType relEntity, string relId, PropID relProp) : this(key, name, text, value)
		{
			RelEntity = relEntity;
			RelId = relId;
			RelProp = relProp;
		}

		/// <summary>
		/// Constructor with <paramref name="key"/>, <paramref name="name"/>, <paramref name="text"/>, <paramref name="value"/>, <paramref name="relEntity"/>, <paramref name="relProp"/> and <paramref name="relId"/> as parameters
		/// </summary>
		/// <param name="key">key of this item</param>
		/// <param name="name">name of this item</param>
		/// <param name="text">text of this item</param>
		/// <param name="value">value of this item</param>
		/// <param name="relEntity">entity type of the property</param>
		/// <param name="relId">id of the entity which holds the property</param>
		/// <param name="relProp">id of the property</param>
		/// <param name="dataSourceID">id of the datasource. If selecting a datasource param <see cref="RelProp"/> has to contain the name of one data source <see cref="OffLineStorage.ParentName"/></param>
		public DHItem(string key, string name, string text, string value, DHEntityType relEntity, string relId, PropID relProp, string dataSourceID) : this(key, name, text, value, relEntity, relId, relProp)
		{
			// A non-null DataSourceID is what routes a technical property to the data-source
			// branch instead of the units branch in TranslateRel and SetValueByType.
			DataSourceID = dataSourceID;
		}

		/// <summary>
		/// Creates a copy of this item
		/// </summary>
		/// <returns>copy of this item</returns>
		public DHItem Clone()
		{
			// RelProp is assigned, not rebuilt, so the clone holds the same PropID value or
			// reference as this item.
			return new DHItem
			{
				Name = Name,
				Text = Text,
				Value = Value,
				RelEntity = RelEntity,
				RelId = RelId,
				RelProp = RelProp,
				DataSourceID = DataSourceID,
				Key = Key,
				Type = Type
			};
		}

		/// <summary>
		/// Translate the relation in a readable text
		/// </summary>
		/// <returns>readable text of the relation</returns>
		public string TranslateRel()
		{
			// The result reads as "<entity> + <property> {<group>}", with each part localised
			// through LRS.
			string translated = "";

			//Determine relation entity;
			switch (RelEntity)
			{
				case DHEntityType.Project:
					translated = LRS.Instance["Project", "Project"];
					break;
				case DHEntityType.Variant:
					translated = LRS.Instance["Variant", "Variant"];
					break;
				case DHEntityType.Workspace:
					translated = LRS.Instance["Workspace", "Workspace"];
					break;
				case DHEntityType.Nailboard:
					translated = LRS.Instance["Nailboard", "Nailboard"];
					break;
				case DHEntityType.CableDrawing:
					translated = LRS.Instance["CableDrawing", "CableDrawing"];
					break;
				default:
					// With no linked entity the relation has no readable form, so an empty string
					// is returned rather than a partial text.
					return "";
			}
			translated += " + ";


			//Append the relation property
			if (RelProp.Type.HasFlag(PROP_TYPE.DATA))
			{
				switch (RelProp.Name)
				{
					case PROP_NAME_KEY:
						translated += LRS.Instance["Name", "Name"];
						break;
					case PROP_CREATED_BY_KEY:
						translated += LRS.Instance["CreatedBy", "CreatedBy"];
						break;
					case PROP_CREATED_DATE_KEY:
						translated += LRS.Instance["CreatedDate", "CreatedDate"];
						break;
					case PROP_LAST_MODIFIED_KEY:
						translated += LRS.Instance["LastModified", "LastModified"];
						break;
					case PROP_DESCRIPTION_KEY:
						translated += LRS.Instance["Description", "Description"];
						break;
					case PROP_REVISION_NR:
						translated += LRS.Instance["Revision", "Revision"];
						break;
					case PROP_SCALE:
						translated += LRS.Instance["Scale", "Scale"];
						break;
					default:
						// An unknown standard key, including LSTMBY, which has no translation
						// case, makes the whole relation text empty.
						return "";
				}
				translated += " {" + LRS.Instance["Standard", "Standard"] + "}";
			}
			else if (RelProp.Type.HasFlag(PROP_TYPE.CUSTOM))
			{
				translated += RelProp.ToString() + " {" + LRS.Instance["Custom", "Custom"] + "}";
			}
			else if (RelProp.Type.HasFlag(PROP_TYPE.DATA))
			{
				// for datasource
				if (DataSourceID != null)
				{
					//Append some more info
					switch (RelProp.Name)
					{
						// An unknown data-source key appends nothing, yet the group suffix below
						// is still added. This differs from the standard branch, which returns an
						// empty string in that case.
						case PROP_SOURCE_NAME:
							translated += LRS.Instance["Name", "Name"];
							break;
						case PROP_SOURCE_DOCUMENT:
							translated += LRS.Instance["Source", "Source"];
							break;
						case PROP_SOURCE_ERP:
							translated += LRS.Instance["ERPNr", "ERPNr"];
							break;
						case PROP_SOURCE_PARTNR:
							translated += LRS.Instance["PartNr", "PartNr"];
							break;
						case PROP_SOURCE_DESCRIPTION:
							translated += LRS.Instance["Description", "Description"];
							break;
						case PROP_SOURCE_ELCONFIG_NAME:
							translated += LRS.Instance["ElConfigurationName", "ElConfigurationName"];
							break;
						case PROP_SOURCE_ELCONFIG_PARTNR:
							translated += LRS.Instance["ElConfigurationPNr", "ElConfigurationPNr"];
							break;
						case PROP_SOURCE_ELCONFIG_DESCRIPTION:
							translated += LRS.Instance["ElConfigurationPDescription", "ElConfigurationPDescription"];
							break;
					}
					translated += " {" + LRS.Instance["DataSources", "DataSources"] + "}";
				}
				else
				{
					//Append some more info
					switch (RelProp.Name)
					{
						// An unknown unit key likewise appends nothing before the suffix.
						case PROP_UNIT_LENGTH:
							translated += LRS.Instance["Length", "Length"];
							break;
						case PROP_UNIT_AREA:
							translated += LRS.Instance["Area", "Area"];
							break;
						case PROP_UNIT_ANGLE:
							translated += LRS.Instance["Angle", "Angle"];
							break;
						case PROP_UNIT_MASS:
							translated += LRS.Instance["Mass", "Mass"];
							break;
						case PROP_UNIT_LENGTH_DENSITY:
							translated += LRS.Instance["Weight_Length", "Weight_Length"];
							break;
						case PROP_UNIT_VOLTAGE:
							translated += LRS.Instance["Voltage", "Voltage"];
							break;
						case PROP_UNIT_CURRENT:
							translated += LRS.Instance["Current", "Current"];
							break;
						case PROP_UNIT_RESISTIVITY:
							translated += LRS.Instance["Resistivity", "Resistivity"];
							break;
						case PROP_UNIT_TEMPERATURE:
							translated += LRS.Instance["Temperature", "Temperature"];
							break;
						case PROP_UNIT_CURRENCY:
							translated += LRS.Instance["Currency", "Currency"];
							break;
						case PROP_UNIT_TIME:
							translated += LRS.Instance["Time", "Time"];
							break;
						case PROP_UNIT_RESISTANCE:
							translated += LRS.Instance["Resistance", "Resistance"];
							break;
						case PROP_UNIT_CAPACITY:
							translated += LRS.Instance["Capacity", "Capacity"];
							break;
						case PROP_UNIT_POWER:
							translated += LRS.Instance["Power", "Power"];
							break;
					}
					translated += " {" + LRS.Instance["Units", "Units"] + "}";
				}
			}
			// A RelProp with none of the three type flags returns only "<entity> + ".
			return translated;
		}

		/// <summary>
		/// Sets the <see cref="Value"/> of this item based on its <see cref="Type"/>
		/// </summary>
		/// <param name="projProps">project properties to derive the value from</param>
		/// <param name="varProps">variant properties to derive the value from</param>
		/// <param name="worksProps">work properties to derive the value from</param>
		/// <param name="drawingProps">drawing properties</param>
		/// <param name="fullDate">use a full string date as representation for a date value</param>
		/// <param name="drawing">Flex2DDrawing Drawing</param>
		public void SetValueByType(CommonDocProps projProps, CommonDocProps varProps, List<CommonDocProps> worksProps, CommonDocProps drawingProps, bool fullDate, Flex2DDrawing drawing)
		{
			//Determine new value
			switch (Type)
			{
				// A Hold item shows its Text as its Value and ignores any relation.
				case DHItemType.Hold:
					Value = Text;
					break;
				case DHItemType.Redundant:
					Value = "";
					break;
				// Only Assigned items resolve their value through RelEntity and RelProp. Custom
				// items keep their current Value unchanged.
				case DHItemType.Assigned:
					//Get correct properties, according to the RelEntity type
					CommonDocProps source;

					switch (RelEntity)
					{
						case DHEntityType.Project:
							source = projProps;
							break;
						case DHEntityType.Variant:
							source = varProps;
							break;
						case DHEntityType.Workspace:
							// A workspace link is resolved by matching RelId against ParentID.
							// Here worksProps must not be null, or the loop in GetWorkProps
							// throws.
							source = GetWorkProps(worksProps, RelId);
							break;
						case DHEntityType.Nailboard:
						case DHEntityType.CableDrawing:
							// Nailboard and cable-drawing links both read from the same drawing
							// properties.
							source = drawingProps;
							break;
						default:
							// An Assigned item with no entity keeps its old Value, unlike a
							// missing source, which clears it.
							return;
					}

					//Check if correct properties are found and the ID is assigned
					if (source != null)
					{
						//Fill value according to the relProp
						if (RelProp.Type.HasFlag(PROP_TYPE.DATA))
						{
							switch (RelProp.Name)
							{
								case PROP_NAME_KEY:
									Value = source.Name;
									break;
								case PROP_CREATED_BY_KEY:
									Value = source.CreatedBy ?? string.Empty;
									break;
								case PROP_CREATED_DATE_KEY:
									if (fullDate)
										Value = source.CreatedDate.ToString();
									else
										Value = source.CreatedDate.ToShortDateString();
									break;
								case PROP_LAST_MODIFIEDBY_KEY:
									Value = source.LastModifiedBy ?? string.Empty;
									break;
								case PROP_LAST_MODIFIED_KEY:
									if (fullDate)
										Value = source.LastModified.ToString();
									else
										Value = source.LastModified.ToShortDateString();
									break;
								case PROP_DESCRIPTION_KEY:
									Value = source.Description ?? string.Empty;
									break;
								case PROP_REVISION_NR:
									Value = source.RevisionText;
									break;
								case PROP_SCALE:
									// Scale is read from the drawing, not from the selected
									// source. A source must still be found to reach this line.
									Value = drawing != null ? drawing.ScaleText : string.Empty;
									break;
							}
						}
						else if (RelProp.Type.HasFlag(PROP_TYPE.CUSTOM))
						{
							// Custom properties are looked up by a PropDef built from RelProp. A
							// missing property gives an empty string.
							Property prop = source.CustomProps[new PropDef(RelProp)];
							Value = prop != null ? prop.ValueString() : string.Empty;
						}
						else if (RelProp.Type.HasFlag(PROP_TYPE.DATA))
						{
							//for data sources
							if (DataSourceID != null)
							{
								// Each case fetches the storage again. With the all-sources id
								// this rebuilds the aggregate every time the value is set.
								DataSourceOffLineStorage store = null;
								switch (RelProp.Name)
								{
									case PROP_SOURCE_NAME:
										store = GetDataSourceOffLineStorage(DataSourceID, drawing);
										Value = store == null ? string.Empty : store.ReportedObjectName;
										break;
									case PROP_SOURCE_DOCUMENT:
										store = GetDataSourceOffLineStorage(DataSourceID, drawing);
										Value = store == null ? string.Empty : store.ParentName;
										break;
									case PROP_SOURCE_ERP:
										store = GetDataSourceOffLineStorage(DataSourceID, drawing);
										Value = store == null ? string.Empty : store.ReportedObjectERPNumber;
										break;
									case PROP_SOURCE_PARTNR:
										store = GetDataSourceOffLineStorage(DataSourceID, drawing);
										Value = store == null ? string.Empty : store.ReportedObjectPartNumber;
										break;
									case PROP_SOURCE_DESCRIPTION:
										store = GetDataSourceOffLineStorage(DataSourceID, drawing);
										Value = store == null ? string.Empty : store.ReportedDescription;
										break;
									case PROP_SOURCE_ELCONFIG_NAME:
										store = GetDataSourceOffLineStorage(DataSourceID, drawing);
										Value = store == null ? string.Empty : store.ElConfigName;
										break;
									case PROP_SOURCE_ELCONFIG_PARTNR:
										store = GetDataSourceOffLineStorage(DataSourceID, drawing);
										Value = store == null ? string.Empty : store.ElConfigPartNumber;
										break;
									case PROP_SOURCE_ELCONFIG_DESCRIPTION:
										store = GetDataSourceOffLineStorage(DataSourceID, drawing);
										Value = store == null ? string.Empty : store.ElConfigPartDesciption;
										break;
								}
							}
							else
							{
								// Unknown unit keys leave unitClass as NONE, and then Value is
								// left unchanged rather than cleared.
								UNIT_CLASS unitClass = UNIT_CLASS.NONE;
								switch (RelProp.Name)
								{
									case PROP_UNIT_LENGTH:
										unitClass = UNIT_CLASS.LENGTH;
										break;
									case PROP_UNIT_AREA:
										unitClass = UNIT_CLASS.AREA;
										break;
									case PROP_UNIT_ANGLE:
										unitClass = UNIT_CLASS.ANGLE;
										break;
									case PROP_UNIT_MASS:
										unitClass = UNIT_CLASS.MASS;
										break;
									case PROP_UNIT_LENGTH_DENSITY:
										unitClass = UNIT_CLASS.MASS_PER_LENGTH;
										break;
									case PROP_UNIT_VOLTAGE:
										unitClass = UNIT_CLASS.VOLTAGE;
										break;
									case PROP_UNIT_CURRENT:
										unitClass = UNIT_CLASS.CURRENT;
										break;
									case PROP_UNIT_RESISTIVITY:
										unitClass = UNIT_CLASS.RESISTIVITY;
										break;
									case PROP_UNIT_RESISTANCE:
										unitClass = UNIT_CLASS.RESISTANCE;
										break;
									case PROP_UNIT_CAPACITY:
										unitClass = UNIT_CLASS.CAPACITY;
										break;
									case PROP_UNIT_TEMPERATURE:
										unitClass = UNIT_CLASS.TEMPERATURE;
										break;
									case PROP_UNIT_CURRENCY:
										unitClass = UNIT_CLASS.MONEY;
										break;
									case PROP_UNIT_TIME:
										unitClass = UNIT_CLASS.TIME;
										break;
									case PROP_UNIT_POWER:
										unitClass = UNIT_CLASS.POWER;
										break;
								}
								if (unitClass != UNIT_CLASS.NONE)
								{
									// This shows the name of the project's system unit for the
									// class. It is empty when the drawing or its project is
									// missing.
									Value = drawing != null && drawing.Project != null ? drawing.Project.Settings.Units.GetSystemUnit(unitClass).Name : string.Empty;
								}
							}
						}
					}
					else
					{
						// A link whose source cannot be found, such as an unmatched workspace id,
						// clears the value.
						Value = string.Empty;
					}
					break;
			}
		}

		/// <summary>
		/// Resets <see cref="Value"/>, <see cref="RelEntity"/>, <see cref="RelProp"/>, <see cref="RelId"/>, <see cref="DataSourceID"/> and <see cref="Type"/>
		/// </summary>
		public void Reset()
		{
			// Resetting turns the item back into an unlinked custom item whose Value is its Text.
			// DataSourceID becomes empty rather than null, and since an empty string is still
			// non-null it would still select the data-source path if the type were later set to
			// Assigned.
			Value = Text;
			RelEntity = DHEntityType.Null;
			RelId = string.Empty;
			DataSourceID = string.Empty;
			RelProp = new PropID();
			Type = DHItemType.Custom;
		}

		/// <summary>
		/// Determine the closest matching item from a set of <paramref name="otherItems"/>
		/// </summary>
		/// <param name="otherItems">Set of properties to determine the closest matching item from</param>
		/// <returns>closest matching <see cref="DHItem" /></returns>
		public DHItem FindClosestItem(List<DHItem> otherItems)
		{
			// An empty or null candidate list gives null, so callers must handle the case where no
			// match exists.
			if (otherItems == null || !otherItems.Any())
				return null;

			// With a single candidate it is returned without scoring, even if it shares no field
			// with this item.
			if (otherItems.Count == 1)
				return otherItems.First();

			// OrderByDescending is a stable sort, so when several items share the highest count of
			// matching fields the earliest one in the list wins. The score ranges from 0 to 4. For
			// example, an item matching on Key and Type scores 2 and beats one matching only on
			// Text.
			return otherItems.OrderByDescending(i => CountMatchingFields(this, i)).FirstOrDefault();
		}

		//Returns matching doc properties from a list of doc properties, according to the relation id
		private CommonDocProps GetWorkProps(List<CommonDocProps> worksProps, string RelId)
		{
			foreach (CommonDocProps works in worksProps)
			{
				// The first workspace whose ParentID equals RelId wins. If none matches, null is
				// returned.
				if (works.ParentID == RelId)
					return works;
			}
			return null;
		}

		internal static int CountMatchingFields(DHItem master, DHItem possibleMatch)
		{
			// Each of Value, Key, Type and Text that is equal adds one point. Two null strings
			// count as equal, and RelEntity, RelId, RelProp and DataSourceID are not scored at
			// all.
			return new[] { master.Value == possibleMatch.Value, master.Key == possibleMatch.Key, master.Type == possibleMatch.Type, master.Text == possibleMatch.Text }.Count(t => t);
		}
	}
}
