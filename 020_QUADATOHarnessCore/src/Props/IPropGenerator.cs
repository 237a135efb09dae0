using QUADATO.Harness.Common.Plugins;

namespace QUADATO.Harness.Core.Props
{
	/// <summary>
	/// A plugin that creates, validates, parses and resets ValueHolder values. Numbers are kept in
	/// base units, and only GetUserNumVal and GetNextUserNumVal work in the user's unit.
	/// </summary>
	public interface IPropGenerator : IPluginDescriptor
	{
		bool Generate(ValueHolder vh, params object[] parameters);

		bool Validate(ValueHolder vh);

		void SetUpStrValFromNumVal(ValueHolder vh);

		/// <summary>Resets value holder to state after Generate (no changes, except of numval to default)</summary>
		void Reset(ValueHolder vh);

		/// <summary>
		/// Parses string to a numeric value and converts its to base unit
		/// </summary>
		void Parse(ValueHolder vh, string s);

		/// <summary>
		/// Converts numeric value from base unit to user's default unit, used for displaying only!
		/// </summary>
		double GetUserNumVal(double vh);

		/// <summary>
		/// Get next UI value for wire size/core size etc. (with respect to user's default unit)
		/// </summary>
		double GetNextUserNumVal(double vh);

		bool ValuesEqual(int val1, int val2);
	}
}
