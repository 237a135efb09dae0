using System.Collections.Generic;

namespace QUADATO.Harness.Core.Uvp
{
	/// <summary>
	/// Comperes UvProcessorInfo objects base on their Name property (UvProcessor name).
	/// Singleton class.
	/// </summary>
	public class UvProcessorInfoEqualityComparer : IEqualityComparer<UvProcessorInfo>
	{
		#region Fields

		private static UvProcessorInfoEqualityComparer _instance;
		private object _locker;

		#endregion

		#region Constructors
		/// <summary>
		/// Static constructor. Initializes _instance.
		/// </summary>
		static UvProcessorInfoEqualityComparer()
		{
			if (_instance == null)
			{
				_instance = new UvProcessorInfoEqualityComparer();
			}
		}

		public UvProcessorInfoEqualityComparer()
		{
			_locker = new object();
		}
		#endregion

		#region Properties

		/// <summary>
		/// Provides access to the singleton instance of UvProcessorInfoEqualityComparer
		/// instance.
		/// </summary>
		public static UvProcessorInfoEqualityComparer Instance
		{
			get { return _instance; }
		}
		#endregion

		#region Interface IEqualityComparer<UvProcessorInfo> implementation

		public bool Equals(UvProcessorInfo x, UvProcessorInfo y)
		{
			lock (_locker)
			{
				// Equality is by attribute Name only, matching case-sensitively; x and y must not
				// be null.
				return (x.Name == y.Name);
			}
		}

		public int GetHashCode(UvProcessorInfo obj)
		{
			string name = obj.Name;
			// Hash uses the same Name as Equals, keeping equal items in the same bucket.
			return (name == null) ? 0 : name.GetHashCode();
		}
		#endregion
	}
}
