using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Text;
using QUADATO.Harness.Common.Uvp;
using System.Linq;

namespace QUADATO.Harness.Core.Uvp
{
	/// <summary>
	/// Base class for Uv processors.
	/// </summary>
	public abstract class UvProcessor : IUvProcessor
	{
		#region Fields

		/// <summary>
		/// The serialized form is the processor name, this delimiter, then the parameter text, e.g.
		/// "Name|[A=1][B=\"x\"]".
		/// </summary>
		private static string NameParametersDelimiter;
		/// <summary>
		/// Keyed by the CLR type name, not by the attribute name, so two types with the same class
		/// name in different namespaces cannot both be registered.
		/// </summary>
		private static Dictionary<string, UvProcessorInfo> AvailableProcessors;
		private bool _initializing;

		#endregion

		#region Populate the available processors list with the know processors

		/// <summary>
		/// UvProcessor constructor. It populates the global list for available Uv processors.
		/// </summary>
		static UvProcessor()
		{
			AvailableProcessors = new Dictionary<string, UvProcessorInfo>();
			NameParametersDelimiter = "|";

			// A type that fails to register is dropped silently; it simply never appears in
			// UvProcessors or resolves in Deserialize.
			foreach (Type uvpType in SharedObjects.UvProcessorTypes)
			{
				try
				{
					AddUvProcessor(uvpType);
				}
				catch (Exception)
				{
					// do not allow any exception while adding processors, otherwise constructor will throw exception and no
					// UvProcessor will be available any more in application
				}
			}
		}

		protected UvProcessor() { }

		#endregion

		// ========================================================================

		#region Properties

		/// <summary>
		/// The list of available Us processors.
		/// </summary>
		public static IList<UvProcessorInfo> UvProcessors
		{ get { return (new List<UvProcessorInfo>(AvailableProcessors.Values)).AsReadOnly(); } }

		/// <summary>
		/// The type of the data this processor works against.
		/// </summary>
		public virtual System.Type SourceType
		{ get { return UvProcessorUtilities.GetUvProcessorInputType(this.GetType()); } }

		/// <summary>
		/// The type of hte data this processor returns after the processing.
		/// </summary>
		public virtual System.Type ReturnType
		{ get { return UvProcessorUtilities.GetUvProcessorOutputType(this.GetType()); } }

		/// <summary>
		/// The number of properties that need to be persisted in order to make the processors
		/// functional. It returns -1 if the construction is baded.
		/// </summary>
		public int SerializationPropertiesCount
		{
			get
			{
				PropertyInfo[] Properties
					= UvProcessorUtilities.GetSerializationProperties(this.GetType());

				// -1 means the serialization properties could not be obtained; Serialize,
				// Deserialize and Initialize all treat that as failure.
				return (Properties == null) ? -1 : Properties.Length;
			}
		}

		/// <summary>
		/// Checks whether theprocessor can currently process data or not.
		/// </summary>
		public abstract bool IsValid { get; }

		/// <summary>
		/// Provides the registered processor information for this processor, or null if it is not registered.
		/// </summary>
		public virtual UvProcessorInfo ProcessorInfo
		{
			get
			{
				string ClassName = this.GetType().Name;
				// Looked up by type name, matching the key used in AddUvProcessor.
				return AvailableProcessors.ContainsKey(ClassName)
					? AvailableProcessors[ClassName] : null;
			}
		}

		/// <summary>
		/// Flag property to indicate if the object is being initialized.
		/// </summary>
		protected bool Initializing
		{ get { return _initializing; } }

		#endregion

		// ========================================================================

		#region Public events

		/// <summary>
		/// Event that is raised when the Uv processor is changed in some way.
		/// </summary>
		public event UvProcessorChangedHandler UvProcessorChanged;

		#endregion

		// ========================================================================

		#region Core methods

		/// <summary>
		/// Add the specified Uv processor type to the list of available processors.
		/// </summary>
		/// <param name="UvProcessorType">The type of Uv processor that needs to be
		/// added to the list of available processors.</param>
		/// <comment>
		/// An UvProcessor is identified by name. This means that there can only be one
		/// Uv processor registered with a specific name. A UvProcessor can itself define
		/// its own name using TypeAttributes or if left undefined, its name will be the
		/// same as its type name.
		/// </comment>
		internal static bool AddUvProcessor(Type UvProcessorType)
		{
			UvProcessorInfo UvpInfo;

			try
			{
				// Throws when the type lacks the processor attribute; that case is reported as
				// false rather than propagated.
				UvpInfo = new UvProcessorInfo(UvProcessorType);
			}
			catch (Exception)
			{
				return false;
			}

			// The first type registered under a name wins; a later duplicate still returns true
			// even though it is not added.
			if (AvailableProcessors.ContainsKey(UvProcessorType.Name) == false)
			{
				AvailableProcessors.Add(UvProcessorType.Name, UvpInfo);
			}

			return true;
		}

		/// <summary>
		/// Returns the list of available Uv processors that process the specified data type.
		/// </summary>
		/// <param name="SourceType">Return only processors that process the specified data type.</param>
		/// <remarks>
		/// The method returns processors that are declared to take the exact datatype as input.
		/// It does not return Uv processors which could take the specified data type as input
		/// using implicit cast convertion.
		/// </remarks>
		/// <returns>List of usable UvProcessors for the specified data type.</returns>
		public static IEnumerable<UvProcessorInfo> GetUvProcessors(Type SourceType)
		{
			// Exact type equality only; a processor taking double is not returned for an int
			// source type.
			return AvailableProcessors
				.Where(UvpInfoItem => UvpInfoItem.Value.SourceType == SourceType)
				.Select(UvpInfoItem => UvpInfoItem.Value);
		}

		/// <summary>
		/// Checks whether the Uv processor can process objects of the specified type or not.
		/// </summary>
		/// <param name="TypeToProcess">The target type.</param>
		/// <returns>True is the Uv processor can process object of the specified type.</returns>
		protected bool IsApplicable(Type TypeToProcess)
		{
			Type UvpProcessingType = SourceType;
			if (TypeToProcess == UvpProcessingType)
			{
				return true;
			}

			// Unlike GetUvProcessors, this also accepts numeric types convertible to the
			// processor's source type.
			return UvpUtilities.IsNumberConvertible(TypeToProcess, UvpProcessingType);
		}

		/// <summary>
		/// Creates a new Uv processor from the specified Uv processor information
		/// class (usually obtained from deserilization.
		/// </summary>
		/// <param name="UvProcessorInfo">The Us processor information class from
		/// wich to create a new Uv processor.</param>
		/// <returns>The specified Uv processor or null if it cannot be instantiated.</returns>
		public static UvProcessor CreateNew(UvProcessorInfo UvProcessorInfo)
		{
			foreach (UvProcessorInfo UvpInfo in AvailableProcessors.Values)
			{
				// Matches on the attribute Name, not the type, so any info carrying a registered
				// name resolves to the registered type.
				if (UvProcessorInfoEqualityComparer.Instance.Equals(UvpInfo, UvProcessorInfo))
				{
					ConstructorInfo UvpConstructor
						= UvpInfo.Type.GetConstructor(SharedObjects.EmptyArrayType);
					// Processors without a public parameterless constructor cannot be created and
					// yield null.
					return (UvpConstructor == null) ? null
						: UvpConstructor.Invoke(SharedObjects.EmptyArrayObject) as UvProcessor;
				}
			}

			return null;
		}

		/// <summary>
		/// Deserializes the streamed string in order to initilize the UvProcessor objects
		/// with the specified value.
		/// </summary>
		/// <param name="SerializationString">The string to deserialize.</param>
		/// <remarks>
		/// Serialization syntax:
		/// 
		///   | UvpName | Parameters |
		/// 
		/// UvpName is the processor name and it cannot be empty while Parameters depends
		/// on how the processor is implemented and hence it may be empty.
		///   Parameters: TypeNameHash[ParameterName=ParameterValue]
		///   TypeNameHash: Hash of processor's type name
		///   ParameterName: The name of the parameter that needs to be persisted.
		///   ParamterValue: The value of the parameter that needs to be persisted.
		///   
		/// Each ParameterName must be defined in the codein contructor or it will return null.
		/// </remarks>
		public static UvProcessor Deserialize(string SerializationString)
		{
			if (string.IsNullOrEmpty(SerializationString))
			{
				return null;
			}

			string UvpName = UvProcessorUtilities.ParseUvProcessorName(SerializationString);
			if (string.IsNullOrEmpty(UvpName))
			{
				return null;
			}

			string UvpParametersString
				= UvProcessorUtilities.ParseParameterString(SerializationString);

			foreach (UvProcessorInfo UvpInfo in AvailableProcessors.Values)
			{
				// Name match is case-insensitive, so "abc|..." and "ABC|..." resolve to the same
				// processor.
				if (string.Compare(UvpInfo.Name, UvpName, true) == 0)
				{
					ConstructorInfo UvpConstructor
						= UvpInfo.Type.GetConstructor(SharedObjects.EmptyArrayType);

					if (UvpConstructor == null)
					{
						return null;
					}

					UvProcessor ObjectUvp = UvpConstructor.Invoke(
						SharedObjects.EmptyArrayObject) as UvProcessor;

					// A processor with persisted properties needs a non-empty parameter string;
					// one with none (or -1) goes straight to Initialize.
					if (ObjectUvp != null && (ObjectUvp.SerializationPropertiesCount <= 0
							|| string.IsNullOrEmpty(UvpParametersString) == false))
					{
						return ObjectUvp.Initialize(UvpParametersString) ? ObjectUvp : null;
					}

					return null;
				}
			}

			return null;
		}

		/// <summary>
		/// Serialize the UvProcessor to a string.
		/// </summary>
		/// <returns>The UvProcessor object serialized into a string which can be used
		/// for initializing derived object from Deserialize().</returns>
		/// <remarks>
		///  | UvpName | Parameters |
		/// 
		/// UvpName is the processor name and it cannot be empty while Parameters depends
		/// on how the processor is implemented and hence it may be empty.
		///   Parameters: TypeNameHash[ParameterName=ParameterValue]
		///   TypeNameHash: Hash of processor's type name
		///   ParameterName: The name of the parameter that needs to be persisted.
		///   ParamterValue: The value of the parameter that needs to be persisted.
		/// </remarks>
		public virtual string Serialize()
		{
			PropertyInfo[] Properties
				= UvProcessorUtilities.GetSerializationProperties(this.GetType());

			if (Properties != null)
			{
				StringBuilder buffer = new StringBuilder();
				string UvpName = UvProcessorUtilities.GetUvProcessorName(this.GetType());
				if (string.IsNullOrEmpty(UvpName))
				{
					return null;
				}

				foreach (PropertyInfo Property in Properties)
				{
					string PropertyText = GetProperty(Property);
					if (PropertyText == null)
					{
						return null;
					}

					buffer.Append(PropertyText);
				}

				// Name and delimiter are prepended after the loop so that an early null return
				// skips building the prefix.
				buffer.Insert(0, NameParametersDelimiter).Insert(0, UvpName);
				if (Properties.Length == 0)
				{
					// A processor with no persisted properties is written as "Name|[]" so the
					// parameter part is never empty.
					buffer.Append("[]");
				}

				return buffer.ToString();
			}

			return null;
		}

		/// <summary>
		/// Resorts the paramters in list of parameters read from the serialization string.
		/// </summary>
		/// <param name="Parameters">The parameters to reorder.</param>
		/// <returns>The same list, in the correct order.</returns>
		/// <remarks>
		/// This method is provided in order to accomodate the older sersion 
		/// of Us processors, that didn't store parameters in a predictable manner. When you
		/// save the processor, parameters are usually written in the order they are
		/// defined in the implementation class, while an Uvprocessor might contain information
		/// about parameters as parameters were defined in older assembly verions that had
		/// these in different order. So, it was neccessary to accomodate older serialization
		/// definitons.
		/// </remarks>
		public virtual List<UvProcessorParameter> ReorderSerializationParameters(List<UvProcessorParameter> Parameters)
		{
			// Default keeps the parsed order; overrides must return a list with the same count,
			// since Initialize applies every entry.
			return Parameters;
		}

		/// <summary>
		/// Provides the string representation of this Uv processor.
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0}({1} -> {2})", this.GetType().Name, this.SourceType, this.ReturnType);
		}

		/// <summary>
		/// Clones the current Uv processor by calling the parameterless constructor
		/// and by copying all properties that are marked wit the <see cref="UvProcessorSerializationAttribute"/>
		/// attribute.
		/// </summary>
		/// <returns>The newly created clone of the object that just as this object.</returns>
		/// <remarks>
		/// This method does not set any non-public (private or internal) properties.
		/// </remarks>
		public virtual UvProcessor Clone()
		{
			object[] EmptyParameter = SharedObjects.EmptyArrayObject;
			PropertyInfo[] UvpPersistentProperties
				= UvProcessorUtilities.GetSerializationProperties(this.GetType());

			// Requires a public parameterless constructor; otherwise this throws rather than
			// returning null.
			UvProcessor newInstance = this.GetType().GetConstructor(SharedObjects.EmptyArrayType)
				.Invoke(SharedObjects.EmptyArrayObject) as UvProcessor;
			object[] PropertyValue = new object[] { null };

			foreach (PropertyInfo UvpProperty in UvpPersistentProperties)
			{
				MethodInfo GetMethod = UvpProperty.GetGetMethod();
				MethodInfo SetMethod = UvpProperty.GetSetMethod();

				if (GetMethod == null || SetMethod == null)
				{
					// should not be marked with the attribute - just an extra protection
					return null;
				}

				object ThisValue = GetMethod.Invoke(this, EmptyParameter);
				// Arrays are shallow-copied so the clone does not share the array instance; other
				// reference values are shared.
				if (GetMethod.ReturnType.IsArray && ThisValue != null)
				{
					PropertyValue[0] = (ThisValue as Array).Clone();
				}
				else
				{
					PropertyValue[0] = ThisValue;
				}

				SetMethod.Invoke(newInstance, PropertyValue);
			}
			
			return newInstance;
		}

		/// <summary>
		/// Sets the specified property
		/// </summary>
		/// <param name="PropertyName">Property to set.</param>
		/// <param name="PropertyValue">Value for the specified property.</param>
		/// <returns>True if the property is set correctly.</returns>
		public virtual bool SetProperty(string PropertyName, object PropertyValue)
		{
			// A null value is rejected outright, so a property cannot be cleared through this
			// method.
			if (string.IsNullOrEmpty(PropertyName) || PropertyValue == null)
			{
				return false;
			}

			PropertyInfo UvpProperty = ReflectionUtilities.GetProperty(this.GetType(), PropertyName,
				ReflectionUtilities.PropertyFlags.PublicInstanceWithSetMethod);

			if (UvpProperty == null)
			{
				return false;
			}

			object[] Values = new object[] { PropertyValue };

			try
			{
				// Exceptions from the setter, including type mismatches, are swallowed and
				// reported as false.
				UvpProperty.SetMethod.Invoke(this, Values);
				return true;
			}
			catch (Exception)
			{
			}

			return false;
		}

		#endregion
		
		// ========================================================================

		#region Helper methods

		/// <summary>
		/// Gets UvProcessorInformation for the caller.
		/// </summary>
		/// <returns>Uv processor information</returns>
		protected internal UvProcessorInfo GetProcessorInfo()
		{
			Type ObjectType = this.GetType();
			// Throws KeyNotFoundException for an unregistered type, unlike the ProcessorInfo
			// property, which returns null.
			return AvailableProcessors[ObjectType.Name];
		}

		/// <summary>
		/// Overloadable method fired when the Parameters are about to be parsed
		/// and applied to the underlying Uv processor. This is the place where
		/// processors that derived from this one can perform initialization of other
		/// peoperties and setting up of parameter values.
		/// </summary>
		/// <param name="Parameters">The string that contains serialized values to intitialize with.</param>
		/// <returns>True if initialization is successful.</returns>
		/// <remarks>The method sets the Initializing flag, so that no events are raised while parameters are applied.</remarks>
		protected virtual bool Initialize(string Parameters)
		{
			// Set before any property is applied so SetProperty raises no change events during
			// restoration.
			StartInitialization();

			if (SerializationPropertiesCount == 0)
			{
				// if there isn't anything to set
			 	return true;
			}

			List<UvProcessorParameter> Params = UvProcessorUtilities.ParseParameters(this, Parameters);
			PropertyInfo[] Properties = UvProcessorUtilities.GetSerializationProperties(this.GetType());

			if (Params == null || Properties == null)
			{
				return false;
			}

			// Every persisted property must appear exactly once by count; a partial parameter
			// string fails the whole restore.
			if (Properties.Length != Params.Count)
			{
				return false;
			}

			Params = ReorderSerializationParameters(Params);

			foreach (UvProcessorParameter Param in Params)
			{
				// Returning false here skips EndInitialization, leaving the processor in the
				// initializing state.
				if (SetProperty(Param) == false)
				{
					return false;
				}
			}

			EndInitialization();
			return true;
		}

		/// <summary>
		/// Sets the specified property
		/// </summary>
		/// <param name="Parameter">The Uv processor paramter that contains setter value.</param>
		/// <returns>True if the property is set correctly.</returns>
		protected virtual bool SetProperty(UvProcessorParameter Parameter)
		{
			if (Parameter == null)
			{
				return false;
			}

			PropertyInfo Property = UvProcessorUtilities.GetSerializationProperty(this.GetType(), Parameter.Name);
			if (Property == null)
			{
				return false;
			}

			bool Result = UvProcessorUtilities.SetProperty(this, Property, Parameter);

			// Events fire only for changes outside initialization.
			if (Result == true && this.Initializing == false)
			{
				OnUvProcessorChanged(new UvProcessorChangedEventArgs(this.IsValid));
			}

			return Result;
		}

		/// <summary>
		/// Gets a serialzed string for the specified property.
		/// </summary>
		/// <param name="Property">The property whose value to get as a serialization string.</param>
		/// <returns>The serialization string that represents the current value of the specified property.</returns>
		protected virtual string GetProperty(PropertyInfo Property)
		{
			if (Property == null)
			{
				return null;
			}

			string PropertyValue = UvProcessorUtilities.GetProperty(this, Property);
			if (PropertyValue != null)
			{
				if (PropertyValue.Length > 0)
				{
					// String properties are quoted; other non-empty values are written bare, e.g.
					// [Gain=2.5] versus [Unit="mm"].
					if (Property.GetMethod.ReturnType == SharedObjects.StringType)
					{
						return string.Format("[{0}=\"{1}\"]", Property.Name, PropertyValue);
					}
					else
					{
						return string.Format("[{0}={1}]", Property.Name, PropertyValue);
					}
				}
				else
				{
					// Empty values are always quoted, so an empty non-string value is written as
					// [Name=""].
					return string.Format("[{0}=\"{1}\"]", Property.Name, PropertyValue);
				}
			}

			return null;
		}

		/// <summary>
		/// Marks the UvProcessor as being initilzialed in which case the events ae not raised.
		/// </summary>
		protected void StartInitialization()
		{
			_initializing = true;
		}

		/// <summary>
		/// Marks the UvProcessor as being done with initialization 
		/// in which case the events are raised with each property change.
		/// </summary>
		protected void EndInitialization()
		{
			_initializing = false;
		}

		/// <summary>
		/// Raises the UvProcessorChanged event.
		/// </summary>
		protected virtual void OnUvProcessorChanged(UvProcessorChangedEventArgs Args)
		{
			UvProcessorChangedHandler Handler = this.UvProcessorChanged;
			if (Handler != null)
			{
				// Builds fresh arguments from the current IsValid; the Args passed in are not
				// forwarded.
				Handler(this, new UvProcessorChangedEventArgs(this.IsValid));
			}
		}

		#endregion

		// ========================================================================

		#region Abstract methods

		/// <summary>
		/// Process the 'Value'.
		/// </summary>
		/// <remarks>The same method needs to be implemented in every Uv processor that
		/// derives directly or indirectly from this class.
		/// </remarks>
		/// <param name="Value">The Value to be processed its type has to match SourceType
		/// or type of <see cref='Exhchange.ExchangeData'/> object.</param>
		/// <returns>Return type has to be Object in order to allow value type (<see cref='double'/>), 
		/// intermediate type (<see cref='PreciseMeasurement'/> or type of <see cref='Exhchange.ExchangeData'/>.</returns>
		public abstract object Process(object Value);

		/// <summary>
		/// Returns a control that will allow the user to interact with this UV Processor 
		/// </summary>
		/// <returns> An implementation object UvProcessorControl.</returns>
		public abstract UvProcessorControl GetControl();

		#endregion
	}
}
