/*
 * Presents a graphical wire terminal occurrence in the workspace by mapping each public property
 * onto data held by an underlying connection object. Each getter here, and the applicator setter,
 * opens that object with HpdAccessBegin using the Common request, reads or changes one value,
 * wraps it in an API property type and closes it with HpdAccessEnd. Exceptions raised in between
 * go through ExceptionResolver.ResolveAllExceptions and are rethrown as the resolved exception.
 * Manufacturer, supplier, export flag and cable unit delegate to helper methods instead of opening
 * the connection here.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Linq;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// A class that represents a wire terminal with a graphical representation.
    /// </summary>
    public class OccWsWireTerminalGraph : BaseWsConnectableObject, IOccWireTerminalGraphical
    {
        #region Constructors

        /// <summary>
        /// Internal, so instances come only from code in this assembly; the id is handed unchanged
        /// to the base connectable object.
        /// </summary>
        internal OccWsWireTerminalGraph(string id) : base(id)
        {

        }

        #endregion

        #region Properties
        /// <summary>
        /// Manufacturer
        /// </summary>
        public LibraryPartNumber Manufacturer
        {
            // Reads and writes go through the GetManufacturer and SetManufacturer helpers, as
            // Supplier and QuadatoExport do with their own pairs.
            get => this.GetManufacturer();
            set => this.SetManufacturer(value);
        }

        /// <summary>
        /// Supplier
        /// </summary>
        public LibraryPartNumber Supplier
        {
            get => this.GetSupplier();
            set => this.SetSupplier(value);
        }

        /// <summary>
        /// QUADATO export boolean property
        /// </summary>
        public BooleanProperty QuadatoExport
        {
            get => this.GetQuadatoExportable();
            set => this.SetQuadatoExportable(value);
        }

        /// <summary>
        /// Gets the CableUnit this object is connected with.
        /// </summary>
        public IOccCableUnit CableUnit => this.GetCableUnit();

        /// <summary>
        /// Effective cross section area max of object
        /// </summary>
        public AreaProperty CrossSection
        {
            get
            {
                AreaProperty crsectionMax;
                try
                {
                    var conn = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // CoreSizeInterval is handed straight to the AreaProperty constructor, with no
                    // further selection of a value in this getter.
                    crsectionMax = new AreaProperty(conn.CoreSizeInterval);
                    HpdAccessEnd(conn);
                }
                catch (Exception ex)
                {
                    // Failures from opening, reading or closing all end here and leave as whatever
                    // exception the resolver maps them to, so the local is never returned in that
                    // case.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return crsectionMax;
            }
        }

        /// <summary>
        /// Effective outside diameter of object
        /// </summary>
        public LengthProperty OutsideDiameter
        {
            get
            {
                LengthProperty outsideDiameter;
                try
                {
                    var conn = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Same open, read and close sequence as CrossSection, wrapping OutsideDiameter
                    // in a LengthProperty.
                    outsideDiameter = new LengthProperty(conn.OutsideDiameter);
                    HpdAccessEnd(conn);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return outsideDiameter;
            }
        }

        /// <summary>
        /// Effective insulation crimp property of object
        /// </summary>
        public BooleanProperty InsulationCrimp
        {
            get
            {
                BooleanProperty insulationCrimp;
                try
                {
                    var conn = HpdAccessBegin(ApiDataReaderRequest.Common);
                    insulationCrimp = new BooleanProperty(conn.InsulationCrimp);
                    HpdAccessEnd(conn);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return insulationCrimp;
            }
        }

        /// <summary>
        /// Effective pin material of object
        /// </summary>
        public TextProperty BaseMaterial
        {
            get
            {
                TextProperty baseMaterial;
                try
                {
                    var conn = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each getter opens its own access, so reading several properties opens and
                    // closes the connection once per property.
                    baseMaterial = new TextProperty(conn.BaseMaterial);
                    HpdAccessEnd(conn);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return baseMaterial;
            }
        }

        /// <summary>
        /// Effective pin coating material of object
        /// </summary>
        public TextProperty Coating
        {
            get
            {
                TextProperty pinCoatingMaterial;
                try
                {
                    var conn = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The coating value comes from the connection's Plating member.
                    pinCoatingMaterial = new TextProperty(conn.Plating);
                    HpdAccessEnd(conn);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return pinCoatingMaterial;
            }
        }

        /// <summary>
        /// Effective crimp applicator property of object
        /// </summary>
        public LibCrimpApplicator CrimpApplicator
        {
            get
            {
                LibCrimpApplicator crimpApplicator;
                try
                {
                    var conn = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var fac = new LibraryPartsFactory();
                    // When no applicator is set, the null-conditional passes null to the factory;
                    // the as cast also yields null if the factory returns a part that is not a
                    // LibCrimpApplicator, so this getter can return null.
                    crimpApplicator = fac.GetApiLibraryPart(conn.CurrectApplicator?.ExportGenericPart()) as LibCrimpApplicator;
                    HpdAccessEnd(conn);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return crimpApplicator;
            }
            set
            {
                try
                {
                    // Rejects a null value before value.GuidVer is dereferenced in the lookup
                    // below.
                    Validations.ValidateNonNullArgument(() => new LibCrimpApplicator [] { value });
                    var conn = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Only applicators in this connection's own list can be chosen, and only the
                    // GUID is compared, so the matching list entry is stored rather than the
                    // object passed in.
                    var applicator = conn.GetApplicatorList().FirstOrDefault(a => a.GUID == value.GuidVer.GUID);
                    // With no match, the API ArgumentException is thrown inside the try, so it too
                    // passes through the resolver before reaching the caller.
                    conn.CurrectApplicator = applicator ?? throw new QUADATO.Harness.API.Exceptions.ArgumentException("Invalid crimp applicator. Select one from LibraryPart.", null);
                    HpdAccessEnd(conn);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Effective pull force applicator property of object
        /// </summary>
        public ForceProperty PullOffForce
        {
            get
            {
                ForceProperty pulloffForce;
                try
                {
                    var conn = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Reads the connection's PullOfForce value into a ForceProperty.
                    pulloffForce = new ForceProperty(conn.PullOfForce);
                    HpdAccessEnd(conn);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return pulloffForce;
            }
        }

        /// <summary>
        /// Effective with protection property of object
        /// </summary>
        public BooleanProperty WithProtection
        {
            get
            {
                BooleanProperty withProtection;
                try
                {
                    var conn = HpdAccessBegin(ApiDataReaderRequest.Common);
                    withProtection = new BooleanProperty(conn.WithProtection);
                    HpdAccessEnd(conn);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return withProtection;
            }
        }
        #endregion
    }
}
