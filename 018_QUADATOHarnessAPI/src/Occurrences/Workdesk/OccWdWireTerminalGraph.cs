using System;
using System.Linq;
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

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Graphic Wire Terminals.
    /// </summary>
    public class OccWdWireTerminalGraph : BaseWdConnectableObject, IOccWireTerminalGraphical
    {
        /// <summary>
        /// Only the wrapper's ID is stored; the underlying connector is looked up again on each
        /// property access.
        /// </summary>
        internal OccWdWireTerminalGraph(string id)
            : base(id)
        { }

        /// <summary>
        /// Gets or sets the manufacturer of this occurrence of wire terminal in the current workdesk.
        /// This value returns the value of the "Manufacturer" attribute of part (ns:part) in the EA XML file.
        /// Default value is empty string.
        /// </summary>
        public LibraryPartNumber Manufacturer
        {
            get
            {
                // Part-number, export and cable-unit access goes through shared extension helpers
                // rather than the HpdAccessBegin/End pattern used by the properties below.
                return OccurrencePropertyExtension.GetManufacturer(this);
            }
            set
            {
                OccurrencePropertyExtension.SetManufacturer(this, value);
            }
        }
        /// <summary>
        /// Gets or sets the supplier of this occurrence of wiretermonal in the current workdesk.
        /// This value returns the value of the "Supplier" attribute of part (ns:part) in the EA XML file.
        /// Default value is empty string.
        /// </summary>
        public LibraryPartNumber Supplier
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
        /// Gets or sets if this occurrence of wireterminal is exported to QUADATO in the current workdesk.
        /// Default value is true.
        /// </summary>
        public BooleanProperty QuadatoExport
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
        /// <summary>
        /// Gets the Cableunit for this occurrence. May be null.
        /// </summary>
        public IOccCableUnit CableUnit
        {
            get
            {
                // May return null when no cable unit is assigned.
                return CableUnitAddableExtensions.GetCableUnit(this);
            }
        }

        /// <summary>
        /// Gets the core size of the wire terminal represented by this occurrence in the current workdesk.
        /// This value returns the value of the "CenterSize_VH" attribute of component (ns:connector) in the EA XML file.
        /// </summary>
        public AreaProperty CrossSection
        {
            get
            {
                try
                {
                    // The graphical terminal is backed by an OccConnector, so the connector-level
                    // access pair is used.
                    OccConnector hpdConnector = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Wraps CoreSizeInterval as an area, which the summary maps to the
                    // CenterSize_VH attribute.
                    AreaProperty ret = new AreaProperty(hpdConnector.CoreSizeInterval);

                    HpdAccessEnd(hpdConnector);

                    return ret;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);

                }
            }
        }
        /// <summary>
        /// Gets the outside diameter of the wire terminal represented by this occurrence in the current workdesk.
        /// This value returns the value of the "Diameter" attribute of component (ns:connector) in the EA XML file.
        /// </summary>
        public LengthProperty OutsideDiameter
        {
            get
            {
                try
                {
                    OccConnector hpdConnector = HpdAccessBegin(ApiDataReaderRequest.Common);

                    LengthProperty ret = new LengthProperty(hpdConnector.OutsideDiameter);

                    HpdAccessEnd(hpdConnector);

                    return ret;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);

                }
            }
        }
        /// <summary>
        /// Gets whether the wire terminal represented by this occurrence is insulation crimp in the current workdesk.
        /// This value returns the value of the "InsulationCrimp" attribute of component (ns:connector) in the EA XML file.
        /// </summary>
        public BooleanProperty InsulationCrimp
        {
            get
            {
                try
                {
                    OccConnector hpdConnector = HpdAccessBegin(ApiDataReaderRequest.Common);

                    BooleanProperty ret = new BooleanProperty(hpdConnector.InsulationCrimp);

                    HpdAccessEnd(hpdConnector);

                    return ret;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);

                }
            }
        }
        /// <summary>
        /// Gets the base material of the wire terminal represented by this occurrence in the current workdesk.
        /// This value returns the value of the "BaseMaterial" attribute of component (ns:connector) in the EA XML file.
        /// </summary>
        public TextProperty BaseMaterial
        {
            get
            {
                try
                {
                    OccConnector hpdConnector = HpdAccessBegin(ApiDataReaderRequest.Common);

                    TextProperty ret = new TextProperty(hpdConnector.BaseMaterial);

                    HpdAccessEnd(hpdConnector);

                    return ret;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);

                }
            }
        }
        /// <summary>
        /// Gets the coating of the wire terminal represented by this occurrence in the current workdesk.
        /// This value returns the value of the "Plating" attribute of component (ns:connector) in the EA XML file.
        /// </summary>
        public TextProperty Coating
        {
            get
            {
                try
                {
                    OccConnector hpdConnector = HpdAccessBegin(ApiDataReaderRequest.Common);

                    TextProperty ret = new TextProperty(hpdConnector.Plating);

                    HpdAccessEnd(hpdConnector);

                    return ret;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);

                }
            }
        }

        /// <summary>
        /// Gets or sets the crimp applicator element that accompanies this wire terminal occurrence.
        /// </summary>
        public LibCrimpApplicator CrimpApplicator
        {
            get
            {
                try
                {
                    // HpdAccessBegin is called before any work, so an uninitialized API or a
                    // deleted occurrence throws before the factory is built.
                    OccConnector hpdConnector = HpdAccessBegin(ApiDataReaderRequest.Common);

                    LibraryPartsFactory factory = new LibraryPartsFactory();
                    // With no applicator assigned, the null-conditional passes null to the
                    // factory. Whatever the factory returns is cast with "as", so a part that is
                    // not a LibCrimpApplicator comes back as null instead of throwing.
                    LibCrimpApplicator ret =
                        factory.GetApiLibraryPart(
                            hpdConnector.CurrectApplicator?.ExportGenericPart()) as LibCrimpApplicator;

                    HpdAccessEnd(hpdConnector);

                    return ret;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);

                }
            }
            set
            {
                try
                {
                    // Rejects a null applicator before its GuidVer is read in the lookup below.
                    Validations.ValidateNonNullArgument(() => new[] { value });

                    OccConnector hpdConnector = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Only applicators from this connector's own applicator list can be assigned.
                    // They are matched by GUID alone, so the version part of GuidVer is ignored.
                    // If several match, the first in list order wins.
                    Applicator applicator =
                        hpdConnector.GetApplicatorList()
                            .FirstOrDefault(
                                a => a.GUID == value.GuidVer.GUID);

                    // When no GUID matches, an ArgumentException is thrown before the assignment,
                    // so the current applicator stays unchanged.
                    hpdConnector.CurrectApplicator = applicator ?? throw new QUADATO.Harness.API.Exceptions.ArgumentException("Invalid crimp applicator. Select one from LibraryPart.");

                    // HpdAccessEnd is skipped whenever the lookup throws, but nothing has been
                    // changed in that case.
                    HpdAccessEnd(hpdConnector);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);

                }
            }
        }
        /// <summary>
        /// Gets the pull off force of the wire terminal represented by this occurrence in the current workdesk.
        /// This value returns the value of the "PullOfForce" attribute of component (ns:connector) in the EA XML file.
        /// </summary>
        public ForceProperty PullOffForce
        {
            get
            {
                try
                {
                    OccConnector hpdConnector = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Reads PullOfForce, which the summary maps to the PullOfForce attribute.
                    ForceProperty ret = new ForceProperty(hpdConnector.PullOfForce);

                    HpdAccessEnd(hpdConnector);

                    return ret;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);

                }
            }
        }
        /// <summary>
        /// Gets whether the wire terminal represented by this occurrence is insulation with protection in the current workdesk.
        /// This value returns the value of the "WithProtection" attribute of component (ns:connector) in the EA XML file.
        /// </summary>
        public BooleanProperty WithProtection
        {
            get
            {
                try
                {
                    OccConnector hpdConnector = HpdAccessBegin(ApiDataReaderRequest.Common);

                    BooleanProperty ret = new BooleanProperty(hpdConnector.WithProtection);

                    HpdAccessEnd(hpdConnector);

                    return ret;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);

                }
            }
        }
    }
}
