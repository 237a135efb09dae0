using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Diagnostics.CodeAnalysis;
using Quadato.DorvaLix.HEServices;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Graphics;
using Quadato.DorvaLix.DataModel.E3D;

namespace Quadato.DorvaLix.HEServices
{
	/// <summary>
	/// Edit functions
	/// </summary>
	public partial class Edit : IDisposable
	{
    /// <summary>
    /// Edit constructor
    /// </summary>
		public Edit()
		{

		}

    /// <summary>
    /// InitializeInstance
    /// </summary>
		private void InitializeInstance()
		{
		}

   /// <summary>
   /// DisposeInstance
   /// </summary>
		private void DisposeInstance()
		{
		}

  /// <summary>
  /// Opens the edit dialog for an installation space
  /// </summary>
  [Obsolete("This property has been deprecated. Please use methods from Quadato.DorvaLix.HEServices.Edit3D class.")]
  [EditorBrowsable(EditorBrowsableState.Never)]
  public Quadato.DorvaLix.DataModel.E3D.InstallationSpace OpenInstallationSpace(String strFullLinkFileName, String strFullName)
		{
			// Each call creates a new Edit3D that is never disposed.
			return new Edit3D().OpenInstallationSpace(strFullLinkFileName, strFullName);
		}


  /// <summary>
  /// Opens the edit dialog for an installation space
  /// </summary>
  [Obsolete("This property has been deprecated. Please use methods from Quadato.DorvaLix.HEServices.Edit3D class.")]
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void OpenInstallationSpaceWithPlacement3D(Placement3D oPlacement)
		{
		  new Edit3D().OpenInstallationSpaceWithPlacement3D(oPlacement);
		}


  /// <summary>
  /// Opens the edit dialog for an installation space
  /// </summary>
  [Obsolete("This property has been deprecated. Please use methods from Quadato.DorvaLix.HEServices.Edit3D class.")]
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void OpenInstallationSpaceWithDeviceName(String strFullLinkFileName, String strDeviceName)
		{
			new Edit3D().OpenInstallationSpaceWithDeviceName(strFullLinkFileName, strDeviceName);
		}



		/// <summary>
		/// Opens the (Schematic-) Page view for the specified Page and the specified device name name
		/// </summary>
		/// <param name="strFullLinkFileName">Page partnership</param>
		/// <param name="strDeviceName">The Name of the device</param>
		public void OpenPageWithDeviceName(String strFullLinkFileName, String strDeviceName)
		{

			// A null page name sends the call down the device-only path of the shared internal
			// method.
			OpenPageWithNameAndDeviceNameInternal(strFullLinkFileName, null, strDeviceName);

		}


		/// <summary>
		/// Opens the (Schematic-) Page view for the specified Page and the specified device name name
		/// </summary>
		/// <param name="strFullLinkFileName">Page partnership</param>
		/// <param name="strPageName">The Name of the page</param>
		/// <param name="strDeviceName">The Name of the device</param>
		public void OpenPageWithNameAndDeviceName(String strFullLinkFileName, String strPageName, String strDeviceName)
		{

			OpenPageWithNameAndDeviceNameInternal(strFullLinkFileName, strPageName, strDeviceName);

		}


		#region IDisposable Members

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Both branches call the same empty cleanup, so disposing never releases anything
				// here.
				this.DisposeInstance();
			}
			else
			{
				this.DisposeInstance();
			}
		}

      /// <summary>
      /// Disposes the object
      /// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

	}
}
