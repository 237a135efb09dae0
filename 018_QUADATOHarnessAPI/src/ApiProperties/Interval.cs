using System.Collections.Generic;

namespace QUADATO.Harness.API.ApiProperties
{
	/// <summary>
	/// Class that represents a interval of some values
	/// </summary>
	/// <typeparam name="T">Type of the values for which we use interval</typeparam>
	public class Interval<T>
	{
		#region Public properties

		/// <summary>
		/// Gets the whether the interval is ranged (has different values) or not (same value)
		/// </summary>
		public bool IsInterval => !EqualityComparer<T>.Default.Equals(LowerValue, HigherValue);

		/// <summary>
		/// Gets the lower value of the interval
		/// </summary>
		public T LowerValue { get; private set; }

		/// <summary>
		/// Gets the higher value of the interval
		/// </summary>
		public T HigherValue { get; private set; }

		#endregion Public properties

		#region Constructors

		/// <summary>
		/// Initializes new instance of Interval class
		/// </summary>
		/// <param name="lowerValue">Lower value of the interval (it can be Hight value if there is no interval)</param>
		/// <param name="higherValue">Higher value of the interval (it can be Low value if there is no interval)</param>
		public Interval(T lowerValue, T higherValue)
		{
			// Order is not checked; a lower value above the higher one is stored as given.
			LowerValue = lowerValue;
			HigherValue = higherValue;
		}

		#endregion Constructors

		#region Public methods

		/// <summary>
		/// Changed Interval values (LowerValue and HigherValue)
		/// </summary>
		/// <param name="lowerValue">Value to be used for LowerValue</param>
		/// <param name="higherValue">Value to be used for Higher value</param>
		public void ChangeInterval(T lowerValue, T higherValue)
		{
			// Both ends are replaced together, so IsInterval and ToString follow the new pair.
			LowerValue = lowerValue;
			HigherValue = higherValue;
		}

		/// <summary>
		/// Overriden ToString function for Interval class. It returns string with values of Interval.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Equality uses the default comparer, so for reference types without value equality,
			// equal-looking ends still print as a range.
			if (IsInterval)
			{
				// Example: 2 and 5 print as "2 ~ 5".
				return string.Format("{0} ~ {1}", LowerValue, HigherValue);
			}
			else
			{
				// Both ends are equal, so one value is shown; a null end prints as an empty
				// string.
				return string.Format("{0}", HigherValue);
			}
		}

		#endregion Public methods
	}
}
