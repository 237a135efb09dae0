namespace QUADATO.Harness.API.Occurrences.Workspace
{
	using global::System;
	using global::QUADATO.Harness.API.ApiProperties;
	using global::QUADATO.Harness.API.Common;
	using global::QUADATO.Harness.API.DataStructures;
	using global::QUADATO.Harness.API.Occurrences.Interfaces;
	using global::QUADATO.Harness.ProjectCore.Occurrences.Designer;

	/// <summary>
	/// Base implementation for occurrences of library special component occurrences available via Designer.
	/// </summary>
	public abstract class BaseWsLibrarySpecialComponent : BaseWsSpecialComponent, ILibrarySpecialComponent
	{
		#region public LibraryPartNumber Manufacturer { set; get; }

		/// <summary>
		/// Property for manufacturer.
		/// </summary>
		public LibraryPartNumber Manufacturer {
			// Reading and writing both go through the Get/Set helper methods, so a value is never
			// held in this wrapper.
			set { this.SetManufacturer(value); }
			get { return this.GetManufacturer(); }
		}

		#endregion public LibraryPartNumber Manufacturer { set; get; }

		#region public LibraryPartNumber Supplier { set; get; }

		/// <summary>
		/// Property for supplier.
		/// </summary>
		public LibraryPartNumber Supplier {
			// Like Manufacturer, this holds no state; every read and write is forwarded to the
			// helper methods.
			set { this.SetSupplier(value); }
			get { return this.GetSupplier(); }
		}

		#endregion public LibraryPartNumber Supplier { set; get; }

		#region public BooleanProperty QuadatoExport { set; get; }

		/// <summary>
		/// Property for quadatoExportable.
		/// </summary>
		public BooleanProperty QuadatoExport {
			// The public name QuadatoExport maps onto the quadatoExportable helpers.
			set { this.SetQuadatoExportable(value); }
			get { return this.GetQuadatoExportable(); }
		}

		#endregion public BooleanProperty QuadatoExport { set; get; }

		#region ctors

		/// <summary>
		/// The ID is only passed on; resolving it to a live occurrence happens on each property
		/// access.
		/// </summary>
		internal BaseWsLibrarySpecialComponent(string id) : base(id)
		{

		}

		#endregion ctors
	}
}
