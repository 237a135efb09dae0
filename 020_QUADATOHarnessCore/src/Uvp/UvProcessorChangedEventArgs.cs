using System;

namespace QUADATO.Harness.Core.Uvp
{
	/// <summary>
	/// Event args passes when the Uv processor change event is fired.
	/// </summary>
	public class UvProcessorChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Validity of the processor captured when the change was raised.
		/// </summary>
		protected bool _isValid;

		public UvProcessorChangedEventArgs(bool IsValid)
		{
			_isValid = IsValid;
		}

		public bool IsValid
		{
			get { return _isValid; }
		}
	}
}
