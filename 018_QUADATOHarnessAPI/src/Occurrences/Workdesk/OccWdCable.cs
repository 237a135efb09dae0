/*
 * Exposes a cable occurrence to API callers and adds manufacturer, supplier and export-flag
 * properties to what BaseWdCable provides. Each of these accessors hands the wrapper itself to
 * OccurrencePropertyExtension, which does the actual reading and writing, so this class does no
 * designer lookup of its own.
 */
using System;

using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Common.Enums;
using static QUADATO.Harness.API.Common.Extensions;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Common;
using DataStructures = QUADATO.Harness.API.DataStructures;
using IOccCable = QUADATO.Harness.API.Occurrences.Interfaces.IOccCable;


namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    [Serializable]
    public class OccWdCable : BaseWdCable, IOccCable, ICableUnitAddable, ICable
    {
        /// <summary>
        /// Internal, so only this assembly creates cable wrappers; the id is passed straight to
        /// BaseWdCable.
        /// </summary>
        internal OccWdCable(string id)
            : base(id)
        {
        }

        /// <summary>
        /// Manufacturer and Supplier are both typed as LibraryPartNumber and differ only in the
        /// extension methods they call.
        /// </summary>
        public DataStructures.LibraryPartNumber Manufacturer
        {
            get
            {
                return OccurrencePropertyExtension.GetManufacturer(this);
            }
            set
            {
                OccurrencePropertyExtension.SetManufacturer(this, value);
            }
        }

        /// <summary>
        /// Follows the same delegation pattern as Manufacturer, through GetSupplier and
        /// SetSupplier.
        /// </summary>
        public DataStructures.LibraryPartNumber Supplier
        {
            get
            {
                return OccurrencePropertyExtension.GetSupplier(this);
            }
            set
            {
                OccurrencePropertyExtension.SetSupplier(this, value);
            }
        }

        /// <summary>
        /// Read and written as a BooleanProperty through
        /// OccurrencePropertyExtension.GetQuadatoExportable and SetQuadatoExportable.
        /// </summary>
        public QUADATO.Harness.API.ApiProperties.BooleanProperty QuadatoExport
        {
            get
            {
                return OccurrencePropertyExtension.GetQuadatoExportable(this);
            }
            set
            {
                OccurrencePropertyExtension.SetQuadatoExportable(this, value);
            }
        }
    }
}
