using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using HpdOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence;
using ApiOccurrence = QUADATO.Harness.API.Occurrences.Interfaces.IOccurrence;
using QUADATO.Harness.ProjectCore;
using ArgumentException = QUADATO.Harness.API.Exceptions.ArgumentException;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.API.LibraryParts;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// An instance of wire terminal (crimpcontact, ringterminal etc.).
    /// </summary>
    public class OccWdWireTerminal : BaseWdOccurrence, IOccWireTerminal
    {
        /// <summary>
        /// Use this constructor to wrap an existing document/workdesk wire terminal using its ID. You can use this to read/modify architecture/electrical as well as 3D properties of an existing document instance.
        /// </summary>
        /// <param name="id">Unique ID of the Workdesk Wire Terminal.</param>
        internal OccWdWireTerminal(string id) : base(id) { }

        #region Public - Properties

        /// <summary>
        /// Gets/Sets the currently associated crimp applicator.
        /// </summary>
        /// Exceptions:
        //  QUADATO.Harness.API.Exceptions.ObjectInvalidException:
        //      Thrown if the wire terminal is invalid/deleted.
        public LibCrimpApplicator CrimpApplicator
        {
            get
            {
                // Declared outside the try so the value read under access can be returned after
                // HpdAccessEnd has refreshed the cached ID.
                LibCrimpApplicator ret;
                try
                {
                    // The Common request is passed even though the setters also use it;
                    // HpdAccessBegin as shown does not branch on the request kind.
                    OccWireTerminal hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    LibraryPartsFactory factory = new LibraryPartsFactory();
                    // A terminal with no current applicator yields a null part, so the getter
                    // returns null instead of throwing; the "as" cast also gives null if the
                    // factory returns another part type.
                    ret = factory.GetApiLibraryPart(hpdObject.CurrectApplicator?.ExportGenericPart()) as LibCrimpApplicator;

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    // Every failure, including invalid or deleted occurrences, leaves through the
                    // resolver so callers see API exception types; HpdAccessEnd is skipped on this
                    // path, so the cached ID is not refreshed.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return ret;
            }
            set
            {
                try
                {
                    // Rejects a null applicator before the document is touched, so value.GuidVer
                    // below is never dereferenced on null.
                    Validations.ValidateNonNullArgument(() => new[] { value });
                    OccWireTerminal hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Only applicators offered by this terminal's own applicator list are
                    // accepted; matching is by GUID alone, so a library part with the same GUID
                    // but another version still matches the listed entry.
                    Applicator applicator = hpdObject.GetApplicatorList().FirstOrDefault(a => a.GUID == value.GuidVer.GUID);
                    // An applicator that is not in the list throws before assignment, leaving the
                    // current applicator unchanged.
                    hpdObject.CurrectApplicator = applicator ?? throw new ArgumentException("Invalid crimp applicator. Select one from LibraryPart.");

                    // Refresh the cached ID in case assigning the applicator changed the
                    // occurrence ID.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    // The API ArgumentException thrown above also passes through the resolver,
                    // like any document-side failure.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <inheritdoc />  
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // Reading and writing are delegated to the shared extension, which handles validity
            // checks for this occurrence.
            get { return UserDefinedPropertiesExtension.GetUserDefinedProperties(this); }
            set { UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value); }
        }

        /// <inheritdoc />
        /// Exceptions:
        // QUADATO.Harness.API.Exceptions.ObjectInvalidException:
        //      Thrown if the wire is not added to any harness or the wire is invalid. 
        // QUADATO.Harness.API.Exceptions.OccurrenceLocationException:
        //      Thrown if any of the wire terminal location members is null.
        public IOccWireHarness WireHarness
        {
            // Validity and location checks (see the exceptions above) happen inside the extension,
            // not in this class.
            get { return Common.WireHarnessAddableExtensions.GetWireHarness(this); }
            set { Common.WireHarnessAddableExtensions.SetWireHarness(this, value); }
        }

        /// <inheritdoc/>
        public LibraryPartNumber Supplier
        {
            get { return OccurrencePropertyExtension.GetSupplier(this); }
            set
            {
                // A null part number is rejected here, before the extension is called.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                OccurrencePropertyExtension.SetSupplier(this, value);
            }
        }

        /// <inheritdoc/>
        public LibraryPartNumber Manufacturer
        {
            get { return OccurrencePropertyExtension.GetManufacturer(this); }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                OccurrencePropertyExtension.SetManufacturer(this, value);
            }
        }

        /// <inheritdoc />
        public IList<ElectricalOption> ElectricalOptions
        {
            get { return ElectricalOptionsMemberExtensions.GetElectricalOptions(this); }
            set
            {
                // A null list is rejected, but an empty list passes through to the extension.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                ElectricalOptionsMemberExtensions.SetElectricalOptions(this, value);
            }
        }

        /// <summary>
        /// Gets/Sets whether this occurrence should be reported in BOM.
        /// True if the occurrence item should be reported in the BOM.
        /// </summary>
        /// Exceptions:
        //  QUADATO.Harness.API.Exceptions.ObjectInvalidException:
        //      Thrown if the wire terminal is invalid/deleted.
        public BooleanProperty InBom
        {
            get
            {
                BooleanProperty ret;
                try
                {
                    OccWireTerminal hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ret = new BooleanProperty(hpdObject.InBom);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return ret;
            }
            set
            {
                try
                {
                    // Null is rejected, but value.Value is still cast to bool below, so a property
                    // holding a non-bool value fails with a cast error that the resolver
                    // translates.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccWireTerminal hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value is captured before reflection writes the new one, so the
                    // storage command can record both states.
                    bool oldValue = hpdObject.InBom;
                    bool newValue = (bool)value.Value;
                    // The property is looked up by name through reflection so its editor
                    // attributes can be read below.
                    System.Reflection.PropertyInfo propInfo = hpdObject.GetType().GetProperty(nameof(hpdObject.InBom));
                    propInfo.SetValue(hpdObject, newValue);
                    object[] _editorAttributes = propInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string description = propInfo.Name;
                    // Only properties that carry an EditorAttribute get their name as the command
                    // description; all others get an empty description.
                    if (_editorAttributes == null || _editorAttributes.Length == 0)
                    {
                        description = string.Empty;
                    }
                    // The change is recorded through the storage command with old and new values
                    // after the property has already been set directly.
                    InvokePropertyStorageCommand(hpdObject, propInfo.Name, oldValue, newValue, description);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets the cable unit.
        /// </summary>
        /// Exceptions:
        //  QUADATO.Harness.API.Exceptions.ObjectInvalidException:
        //      Thrown if the wire terminal is invalid/deleted.
        public IOccCableUnit CableUnit
        {
            // Read-only; the extension performs the lookup and validity check.
            get { return CableUnitAddableExtensions.GetCableUnit(this); }
        }

        /// <summary>
        /// Gets/Sets whether this occurrence should be exported to P8.
        /// True if the occurrence item should be exported to P8.
        /// </summary>
        /// Exceptions:
        //  QUADATO.Harness.API.Exceptions.ObjectInvalidException:
        //      Thrown if the wire terminal is invalid/deleted.
        public BooleanProperty QuadatoExport
        {
            get
            {
                BooleanProperty ret;
                try
                {
                    OccWireTerminal hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The API name QuadatoExport maps to the document's P8Exportable flag.
                    ret = new BooleanProperty(hpdObject.P8Exportable);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return ret;
            }
            set
            {
                try
                {
                    // Same flow as InBom: null check, capture old value, set through reflection,
                    // then record the storage command.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccWireTerminal hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    bool oldValue = hpdObject.P8Exportable;
                    bool newValue = (bool)value.Value;
                    // The description rule is the same as in InBom: the property name is used only
                    // when an EditorAttribute is present.
                    System.Reflection.PropertyInfo propInfo = hpdObject.GetType().GetProperty(nameof(hpdObject.P8Exportable));
                    propInfo.SetValue(hpdObject, newValue);
                    object[] _editorAttributes = propInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string description = propInfo.Name;
                    if (_editorAttributes == null || _editorAttributes.Length == 0)
                    {
                        description = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, propInfo.Name, oldValue, newValue, description);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets the stripping length property.
        /// </summary>
        public LengthProperty StrippingLength
        {
            get
            {
                LengthProperty ret;
                try
                {
                    OccWireTerminal hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Read-only snapshot; later changes to the terminal are not reflected in the
                    // returned property.
                    ret = new LengthProperty(hpdObject.StripLength);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return ret;
            }
        }

        /// <summary>
        /// Gets the fixed extra length property.
        /// </summary>
        public LengthProperty FixedExtraLength
        {
            get
            {
                LengthProperty ret;
                try
                {
                    OccWireTerminal hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // FixedExtraLength is backed by the document's AddOnLength.
                    ret = new LengthProperty(hpdObject.AddOnLength);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return ret;
            }
        }

        /// <summary>
        /// Gets the outside diameter property.
        /// </summary>
        public LengthProperty OutsideDiameter
        {
            get
            {
                LengthProperty ret;
                try
                {
                    OccWireTerminal hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ret = new LengthProperty(hpdObject.OutsideDiameter);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return ret;
            }
        }

        /// <summary>
        /// Gets the insulation crimp property.
        /// </summary>
        public BooleanProperty InsulationCrimp
        {
            get
            {
                BooleanProperty ret;
                try
                {
                    OccWireTerminal hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ret = new BooleanProperty(hpdObject.InsulationCrimp);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return ret;
            }
        }

        /// <summary>
        /// Gets the cross section property.
        /// </summary>
        public AreaProperty CrossSection
        {
            get
            {
                AreaProperty ret;
                try
                {
                    OccWireTerminal hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The cross section is built from the core size interval, which is the range
                    // of wire sizes the terminal accepts.
                    ret = new AreaProperty(hpdObject.CoreSizeInterval);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return ret;
            }
        }

        /// <summary>
        /// Gets the base material property.
        /// </summary>
        public TextProperty BaseMaterial
        {
            get
            {
                TextProperty ret;
                try
                {
                    OccWireTerminal hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ret = new TextProperty(hpdObject.BaseMaterial);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return ret;
            }
        }

        /// <summary>
        /// Gets the coating property.
        /// </summary>
        public TextProperty Coating
        {
            get
            {
                TextProperty ret;
                try
                {
                    OccWireTerminal hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Coating is backed by the document's Plating value.
                    ret = new TextProperty(hpdObject.Plating);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return ret;
            }
        }

        /// <summary>
        /// Gets the pull off force property.
        /// </summary>
        public ForceProperty PullOffForce
        {
            get
            {
                ForceProperty ret;
                try
                {
                    OccWireTerminal hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ret = new ForceProperty(hpdObject.PullOfForce);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return ret;
            }
        }

        /// <summary>
        /// Gets the with protection property.
        /// </summary>
        public BooleanProperty WithProtection
        {
            get
            {
                BooleanProperty ret;
                try
                {
                    OccWireTerminal hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ret = new BooleanProperty(hpdObject.WithProtection);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return ret;
            }
        }

        /// <summary>
        /// Gets the wire terminal type property.
        /// </summary>
        public TextProperty WireTerminalType
        {
            get
            {
                TextProperty ret;
                try
                {
                    OccWireTerminal hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The terminal type is the text of the Gender value's ToString, so its
                    // spelling follows that type's names.
                    ret = new TextProperty(hpdObject.Gender.ToString());
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return ret;
            }
        }
        #endregion

        #region Public - Stuff Accessing HPD

        /// <summary>
        /// Gets the associated HPD object, and checks the validity of the occurrence
        /// before returning the HPD object.
        /// </summary>
        /// <param name="dataRequest">Whether the caller plans to modify the HPD object,
        /// or just use it for reading purposes.</param>
        /// <remarks>
        /// Users should call <see cref="HpdAccessEnd"/> when they are done with accessing
        /// or modifying the HPD object.    
        /// </remarks>
        /// <returns></returns>
        internal OccWireTerminal HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Every access fails fast unless the API is initialized, before any document lookup
            // happens.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The "as" cast also yields null when the ID belongs to an occurrence of another type,
            // which is then reported as not existing.
            OccWireTerminal hpdObject = SelfControler<HpdOccurrence>.FindInstance(_ID) as OccWireTerminal;

            // At this point the object should be valid, unless it was deleted.

            // Does a document object with this ID exist?
            if (hpdObject == null)
                throw new ObjectInvalidException(string.Format("Occurrence with this ID ({0}) does not exist.", _ID));

            // Is it registered (i.e. not deleted)?
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
                throw new OccurrenceDeletedException(string.Format("Occurrence ({0}) is deleted from this document. It is no more valid.", _ID));

            // The caller must pass this object to HpdAccessEnd so a changed ID is carried back
            // into _ID.
            return hpdObject;
        }

        /// <summary>
        /// Call this when done with the HPD object.
        /// </summary>
        /// <param name="hpdObject">The internal object.</param>
        /// <remarks>
        /// This is important so that the occurrence ID is updated (in case it got changed while modifying its properties).
        /// </remarks>
        internal void HpdAccessEnd(OccWireTerminal hpdObject)
        {
            // Null is tolerated, and _ID is left as it is in that case.
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }
        #endregion
    }
}
