using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// This class represents a cable occurrence in the workspace.
    /// It inherits from <see cref="BaseWsCable"/>.
    /// </summary>
    public class OccWsCable : BaseWsCable, IOccCable
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="OccWsCable"/> class.
        /// </summary>
        /// <param name="id">The id of the occurrence.</param>
        internal OccWsCable(string id)
            : base(id)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the manufacturer this part assigned to.
        /// </summary>
        /// <value>
        /// The manufacturer.
        /// </value>
        public LibraryPartNumber Manufacturer
        {
            get
            {
                // Manufacturer, Supplier and QuadatoExport only forward to the base class helpers;
                // how null values and undo are handled is decided there.
                return this.GetManufacturer();
            }
            set
            {
                this.SetManufacturer(value);
            }
        }

        /// <summary>
        /// Gets or sets the supplier this part assigned to.
        /// </summary>
        /// <value>
        /// The supplier.
        /// </value>
        public LibraryPartNumber Supplier
        {
            get
            {
                return this.GetSupplier();
            }
            set
            {
                this.SetSupplier(value);
            }
        }

        /// <summary>
        /// Defines whether the device is to be exported to Quadato or not.
        /// </summary>
        /// <value>
        /// Quadato Exportable.
        /// </value>
        public BooleanProperty QuadatoExport
        {
            get
            {
                // QuadatoExport is a BooleanProperty wrapper rather than a bool, so it can be
                // passed to the same property helpers as the other values.
                return this.GetQuadatoExportable();
            }
            set
            {
                this.SetQuadatoExportable(value);
            }
        }
        #endregion
    }
}
