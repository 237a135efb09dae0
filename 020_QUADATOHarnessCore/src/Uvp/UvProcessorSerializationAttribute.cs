using System;

namespace QUADATO.Harness.Core.Uvp
{
	/// <summary>
	/// Classifies which properties of the Uv processor derived class are persistable - i.e.
	/// should be serialized and deserialized as needed.
	/// </summary>
	/// <remarks>
	/// The serialization order is important and you need to decorate properties in Ordinal Positional style as shown below:
	/// [Serialization]
	/// public string Property1 { get; set; }
	/// [Serialization]
	/// public string Property2 { get; set; }
	/// </remarks>
	[AttributeUsage(AttributeTargets.Property)]
	public class UvProcessorSerializationAttribute : System.Attribute
	{
		/// <summary>
		/// Persisted properties need both a public getter and setter, or Clone returns null.
		/// </summary>
		public UvProcessorSerializationAttribute()
		{
		}
	}
}
