/*
 * Workspace ribbon connector that combines read/write part metadata with read-only geometry
 * values. Manufacturer, supplier and the export flag are delegated to the
 * OccurrencePropertyExtension getters and setters. Cavity size and preferred coating are read
 * directly from the accessed occurrence between HpdAccessBegin and HpdAccessEnd. Any failure in
 * those two reads is converted by ExceptionResolver and then rethrown.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    public class OccWsRibbonConnector : BaseWsConnectableObject, IOccRibbonConnector
    {
        internal OccWsRibbonConnector(string id) : base(id) { }

        public LibraryPartNumber Manufacturer
        {
            get => OccurrencePropertyExtension.GetManufacturer(this);
            set => OccurrencePropertyExtension.SetManufacturer(this, value);
        }

        public LibraryPartNumber Supplier
        {
            get => OccurrencePropertyExtension.GetSupplier(this);
            set => OccurrencePropertyExtension.SetSupplier(this, value);
        }

        /// <summary>
        /// Backed by the occurrence's exportable flag through GetQuadatoExportable and
        /// SetQuadatoExportable.
        /// </summary>
        public BooleanProperty QuadatoExport
        {
            get => OccurrencePropertyExtension.GetQuadatoExportable(this);
            set => OccurrencePropertyExtension.SetQuadatoExportable(this, value);
        }

        public LengthProperty CavitySize
        {
            get
            {
                try
                {
                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The property is built before HpdAccessEnd, while the accessed occurrence is
                    // still open.
                    var length = new LengthProperty(occ.CavitySize);
                    HpdAccessEnd(occ);
                    return length;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public TextProperty PreferredCoating
        {
            get
            {
                try
                {
                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The value comes from the occurrence's PreferedPlating field and is wrapped
                    // as text; there is no setter, so the property is read-only through this API.
                    var length = new TextProperty(occ.PreferedPlating);
                    HpdAccessEnd(occ);
                    return length;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
    }
}
