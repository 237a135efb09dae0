using System;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    using Common.Enums;
    using ApiProperties;
    using Common;
    using DataStructures;
    using Exceptions;
    using Interfaces;
    using ProjectCore.Occurrences.Designer;

    /// <summary>
    /// Describes a Ribbon Connector.<br/>
    /// <b>Required Boost license.</b>
    /// </summary>
    public class OccWdRibbonConnector : BaseWdConnectableObject, IOccRibbonConnector
    {
        /// <summary>
        /// For internal use only.
        /// </summary>
        internal OccWdRibbonConnector(string id) : base(id) { }

        /// <summary>Gets or sets information about the manufacturer of the actual part.</summary>
        public LibraryPartNumber Manufacturer
        {
            // Reading and writing go through shared extension helpers, not the HpdAccessBegin and
            // HpdAccessEnd pattern used below.
            get { return this.GetManufacturer(); }
            set { this.SetManufacturer(value); }
        }

        /// <summary>Gets or sets information about the supplier of the actual part.</summary>
        public LibraryPartNumber Supplier
        {
            get { return this.GetSupplier(); }
            set { this.SetSupplier(value); }
        }

        /// <summary>Gets or sets whether the plot element is exported from PLAN.PRO WIRE to QUADATO Electric P8.</summary>
        public BooleanProperty QuadatoExport
        {
            // The export flag uses a shared helper, unlike the ribbon cable wire, which writes
            // P8Exportable through reflection itself.
            get { return this.GetQuadatoExportable(); }
            set { this.SetQuadatoExportable(value); }
        }

        /// <summary>Gets the cavity size.</summary>
        public LengthProperty CavitySize
        {
            get
            {
                try
                {
                    // A Common data request is enough here because only one scalar field is read.
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var result = new LengthProperty(hpdObject.CavitySize);
                    HpdAccessEnd(hpdObject);
                    return result;
                }
                catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        /// <summary>Gets the preferred coating material.</summary>
        public TextProperty PreferredCoating
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The value is read from the PreferedPlating field, so the coating reported is
                    // the plating value.
                    var result = new TextProperty(hpdObject.PreferedPlating);
                    HpdAccessEnd(hpdObject);
                    return result;
                }
                catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }
    }
}
