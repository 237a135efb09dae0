using System;
using QUADATO.Harness.Common.Uvp;
using System.Reflection;

namespace QUADATO.Harness.Core.Uvp
{
	/// <summary>
	/// A Uv processor parameter that holds information about the property to persist and
	/// its value.
	/// </summary>
	public class UvProcessorParameter
	{
		#region Data members

		protected string _Name;
		protected string _Value;
		protected object _ParsedValue;

		#endregion

		// =========================================================================

		#region Constructors

		internal UvProcessorParameter(string Name, string Value, IUvProcessor uvProcessor)
		{
			// Name and value are both required; an empty value cannot be represented as a
			// parameter.
			if (String.IsNullOrEmpty(Name))
			{
				throw new ArgumentException("Uv processor name unset (null or empty string).", "Name");
			}
			if (String.IsNullOrEmpty(Value))
			{
				throw new ArgumentException("Uv processor value unset (null or empty string).", "Value");
			}

			_Name = Name;
			// Only the stored value is trimmed; the name is kept as given.
			_Value = Value.Trim();

			PropertyInfo serializationProperty = UvProcessorUtilities.GetSerializationProperty(uvProcessor.GetType(), Name);

			// Get the parsed parameter value
			_ParsedValue = UvProcessorUtilities.ParseParameterValue(_Value, serializationProperty);
			if (_ParsedValue == null)
			{
				// A value that does not parse makes construction fail, so ParsedValue is never
				// null on a built parameter.
				throw new ArgumentException(string.Format("Uv processor value of '{0}' cannot be parsed.", _Value));
			}
		}

		#endregion

		// =========================================================================

		#region Public members

		/// <summary>
		/// Indicates whether the value parsed from the serialization string is an array (true) or a scalar type (false).
		/// </summary>
		public bool ValueIsArray
		{
			// Safe to dereference because the constructor guarantees a non-null parsed value.
			get { return _ParsedValue.GetType().IsArray; }
		}

		/// <summary>
		/// Gets the name of the paramter.
		/// </summary>
		public string Name
		{
			get { return _Name; }
		}

		/// <summary>
		/// Gets the valued of the paramter.
		/// </summary>
		public object Value
		{
			// Returns the trimmed raw text, not the parsed value.
			get { return _Value; }
		}

		/// <summary>
		/// Gets the value parsed from the serialization string.
		/// </summary>
		public object ParsedValue
		{
			get { return _ParsedValue; }
		}
		#endregion
	}
}
