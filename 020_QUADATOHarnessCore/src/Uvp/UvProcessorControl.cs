using System;
using System.Windows.Forms;

namespace QUADATO.Harness.Core.Uvp
{
	/// <summary>
	/// Host control for Uv processor UI. 
	/// </summary>
	public class UvProcessorControl : UserControl
	{
		protected IUvProcessor _UvProcessor;

		/// <summary>
		/// Hidden so the control can only be built around a processor.
		/// </summary>
		private UvProcessorControl() { }

		/// <summary>
		/// Instantiate the host control with the specified Uv processor implementation.
		/// </summary>
		/// <param name="UvProcessor">The Uv processor to host.</param>
		public UvProcessorControl(IUvProcessor UvProcessor)
		{
			if (UvProcessor == null)
			{
				// A host control always has a processor; UvProcessor never returns null.
				throw new ArgumentNullException("UvProcessor", 
					"The underlying UvProcessor must be supplied.");
			}
			_UvProcessor = UvProcessor;
		}


		#region Public members

		/// <summary>
		/// Change notification of the host control. Handlers are not stored by this control.
		/// </summary>
		public event EventHandler UvProcessorChanged
		{
			// Subscriptions are discarded, so handlers attached here are never called.
			add { }
			remove { }
		}

		/// <summary>
		/// The Uv processor associated with this host control.
		/// </summary>
		public virtual IUvProcessor UvProcessor
		{
			get { return _UvProcessor; }
		}

		#endregion
	}
}
