/*
 * Exposes a wire terminal occurrence of the project core through the public API, addressed by the
 * ID kept in _ID. Supplier, manufacturer, electrical options, wire harness, cable unit and user
 * defined properties go through shared helper methods. Every other property calls HpdAccessBegin
 * to fetch and check the live core object, converts one of its fields into an API property type,
 * and finishes with HpdAccessEnd. Of those properties, only InBom, QuadatoExport and
 * CrimpApplicator have setters. The first two write through reflection plus
 * InvokePropertyStorageCommand, and the last matches a library GUID against the component's own
 * applicator list. Exceptions inside these accessors are rethrown after
 * ExceptionResolver.ResolveAllExceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using Hpd = QUADATO.Harness.ProjectCore;
using HpdCore = QUADATO.Harness.Core;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// Represents an occurrence in QUADATO® Harness proD being part of the class OccWireTerminal
    /// </summary>
    public class OccWsWireTerminal : BaseWsOccurrence, IOccWireTerminal
    {
        #region Public Properties
        /// <summary>
        /// Both directions pass straight to the helpers, and this setter does not check for null
        /// itself, unlike Supplier below.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                return this.GetUserDefinedProperties();
            }


            set
            {
                this.SetUserDefinedProperties(value);
            }

        }

        /// <summary>
        /// No local checks here; reading and assigning the owning harness is handled entirely by
        /// GetWireHarness and SetWireHarness.
        /// </summary>
        public IOccWireHarness WireHarness
        {
            get { return this.GetWireHarness(); }
            set { this.SetWireHarness(value); }
        }

        public LibraryPartNumber Supplier
        {
            get { return this.GetSupplier(); }
            set
            {
                // A null part number is rejected before SetSupplier is reached.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetSupplier(value);
            }
        }

        public LibraryPartNumber Manufacturer
        {
            get { return this.GetManufacturer(); }
            set
            {
                // Same null check as Supplier, applied before SetManufacturer.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetManufacturer(value);
            }
        }

        public IList<ElectricalOption> ElectricalOptions
        {
            get { return this.GetElectricalOptions(); }
            set
            {
                // The list reference itself must be non-null; its elements are not checked here.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetElectricalOptions(value);
            }
        }

        public BooleanProperty InBom
        {
            get
            {
                try
                {
                    // The component is fetched afresh on every read, so a deleted or unknown
                    // occurrence throws here instead of returning an old value.
                    OccWireTerminal component = HpdAccessBegin(ApiDataReaderRequest.Common);

                    BooleanProperty InBom = new BooleanProperty(component.InBom);

                    HpdAccessEnd(component);

                    return InBom;
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccWireTerminal component = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Captured before the write below, because the storage command needs the value
                    // as it was before the change.
                    bool prevValue = component.InBom;
                    // Throws if value.Value is null or not a bool; the failure is translated by
                    // ExceptionResolver.
                    bool newValue = (bool)value.Value;
                    // The property is found on the runtime type of the component, so an override
                    // in a derived core class is the one written.
                    System.Reflection.PropertyInfo propInfo = component.GetType().GetProperty("InBom");
                    propInfo.SetValue(component, newValue);
                    // With inherited attributes included, only a property carrying an
                    // EditorAttribute keeps its name as dispName; otherwise an empty string is
                    // passed.
                    object[] attrs = propInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string dispName = propInfo.Name;
                    if (attrs == null || attrs.Length == 0)
                    { dispName = string.Empty; }
                    // By this point the component already holds newValue; the command is given
                    // both values and the display name.
                    InvokePropertyStorageCommand(component, propInfo.Name, prevValue, newValue, dispName);

                    // Skipped whenever an earlier step throws, so _ID is refreshed only after a
                    // successful write.
                    HpdAccessEnd(component);


                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }

            }
        }

        /// <summary>
        /// Read-only: there is no setter, so the cable unit can only be obtained through
        /// GetCableUnit.
        /// </summary>
        public IOccCableUnit CableUnit
        {
            get { return this.GetCableUnit(); }
        }

        public QUADATO.Harness.API.ApiProperties.BooleanProperty QuadatoExport
        {
            get
            {
                try
                {
                    OccWireTerminal component = HpdAccessBegin(ApiDataReaderRequest.Common);

                    BooleanProperty p8Exportable = new BooleanProperty(component.P8Exportable);

                    HpdAccessEnd(component);

                    return p8Exportable;
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccWireTerminal component = HpdAccessBegin(ApiDataReaderRequest.Common);

                    bool prevValue = component.P8Exportable;
                    bool newValue = (bool)value.Value;
                    // The API name QuadatoExport corresponds to the core property P8Exportable,
                    // which is why reflection looks up that name.
                    System.Reflection.PropertyInfo propInfo = component.GetType().GetProperty("P8Exportable");
                    propInfo.SetValue(component, newValue);
                    object[] attrs = propInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string dispName = propInfo.Name;
                    if (attrs == null || attrs.Length == 0)
                    { dispName = string.Empty; }
                    InvokePropertyStorageCommand(component, propInfo.Name, prevValue, newValue, dispName);

                    HpdAccessEnd(component);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        public QUADATO.Harness.API.ApiProperties.LengthProperty StrippingLength
        {
            get
            {
                try
                {
                    OccWireTerminal component = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // StrippingLength is filled from the core field StripLength, and there is no
                    // setter, so it can only be read through this API.
                    LengthProperty strippingLength = new LengthProperty(component.StripLength);

                    HpdAccessEnd(component);

                    return strippingLength;
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        public QUADATO.Harness.API.ApiProperties.LengthProperty FixedExtraLength
        {
            get
            {
                try
                {
                    OccWireTerminal component = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // FixedExtraLength comes from the core field AddOnLength; read-only here.
                    LengthProperty fixedExtraLength = new LengthProperty(component.AddOnLength);

                    HpdAccessEnd(component);

                    return fixedExtraLength;
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        public QUADATO.Harness.API.ApiProperties.LengthProperty OutsideDiameter
        {
            get
            {
                try
                {
                    OccWireTerminal component = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Same name on both sides; the diameter is wrapped as a LengthProperty and
                    // cannot be set through this API.
                    LengthProperty outerDiameter = new LengthProperty(component.OutsideDiameter);

                    HpdAccessEnd(component);

                    return outerDiameter;
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        public QUADATO.Harness.API.ApiProperties.BooleanProperty InsulationCrimp
        {
            get
            {
                try
                {
                    OccWireTerminal component = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Read-only flag copied from the core InsulationCrimp value.
                    BooleanProperty insulationCrimp = new BooleanProperty(component.InsulationCrimp);

                    HpdAccessEnd(component);

                    return insulationCrimp;
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        public QUADATO.Harness.API.ApiProperties.AreaProperty CrossSection
        {
            get
            {
                try
                {
                    OccWireTerminal component = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // CrossSection is built from the core CoreSizeInterval value, passed whole to
                    // the AreaProperty constructor.
                    AreaProperty CrossSection = new AreaProperty(component.CoreSizeInterval);

                    HpdAccessEnd(component);

                    return CrossSection;
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }
        public QUADATO.Harness.API.ApiProperties.TextProperty BaseMaterial
        {
            get
            {
                try
                {
                    OccWireTerminal component = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // BaseMaterial is copied from the core field of the same name into a new
                    // TextProperty.
                    TextProperty BaseMaterial = new TextProperty(component.BaseMaterial);

                    HpdAccessEnd(component);

                    return BaseMaterial;
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        public QUADATO.Harness.API.ApiProperties.TextProperty Coating
        {
            get
            {
                try
                {
                    OccWireTerminal component = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Coating is filled from the core Plating field.
                    TextProperty coating = new TextProperty(component.Plating);

                    HpdAccessEnd(component);

                    return coating;
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        public QUADATO.Harness.API.ApiProperties.ForceProperty PullOffForce
        {
            get
            {
                try
                {
                    OccWireTerminal component = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Reads the core field spelled PullOfForce and wraps it as the API
                    // ForceProperty.
                    QUADATO.Harness.API.ApiProperties.ForceProperty pullOffForce = new QUADATO.Harness.API.ApiProperties.ForceProperty(component.PullOfForce);

                    HpdAccessEnd(component);

                    return pullOffForce;
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        public QUADATO.Harness.API.ApiProperties.BooleanProperty WithProtection
        {
            get
            {
                try
                {
                    OccWireTerminal component = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Read-only flag copied from the core WithProtection value.
                    QUADATO.Harness.API.ApiProperties.BooleanProperty withProtection = new QUADATO.Harness.API.ApiProperties.BooleanProperty(component.WithProtection);

                    HpdAccessEnd(component);

                    return withProtection;
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        public QUADATO.Harness.API.ApiProperties.TextProperty WireTerminalType
        {
            get
            {
                try
                {
                    OccWireTerminal component = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The text is whatever ToString yields for the core Gender value, so callers
                    // get a string rather than the core value.
                    QUADATO.Harness.API.ApiProperties.TextProperty wireTerminalType = new QUADATO.Harness.API.ApiProperties.TextProperty(component.Gender.ToString());

                    HpdAccessEnd(component);

                    return wireTerminalType;
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        public LibCrimpApplicator CrimpApplicator
        {
            get
            {
                try
                {
                    OccWireTerminal component = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // A new factory is created on each read and given the generic part exported
                    // from the component's current applicator.
                    LibraryPartsFactory libPartsFact = new LibraryPartsFactory();
                    // If no applicator is set, the null-conditional passes null instead of
                    // throwing, and the as-cast yields null when the result is not a
                    // LibCrimpApplicator.
                    LibCrimpApplicator crimpApplicator = libPartsFact.GetApiLibraryPart(component.CurrectApplicator?.ExportGenericPart())
                        as LibCrimpApplicator;

                    HpdAccessEnd(component);

                    return crimpApplicator;
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }

            set
            {
                try
                {
                    // Null has to be rejected first, because value.GuidVer is dereferenced below.
                    Validations.ValidateNonNullArgument(() => new[] { value });

                    OccWireTerminal component = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Only applicators in the component's own list are accepted, matched on the
                    // GUID from value.GuidVer; if several match, the first is taken, and a GUID
                    // not in the list gives null.
                    HpdCore.LibEntities.Applicator applicator = component.GetApplicatorList().FirstOrDefault(a => a.GUID == value.GuidVer.GUID);

                    // The throw expression runs before the assignment, so an unmatched GUID leaves
                    // CurrectApplicator unchanged and surfaces as the API ArgumentException after
                    // ExceptionResolver.
                    component.CurrectApplicator = applicator
                                                  ?? throw new QUADATO.Harness.API.Exceptions.ArgumentException("Invalid crimp applicator. Select one from LibraryPart.");

                    HpdAccessEnd(component);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }
        #endregion

        #region Constructors and logic

        /// <summary>
        /// Internal, so wrappers are created only inside this assembly; the ID becomes the key for
        /// every later HpdAccessBegin lookup.
        /// </summary>
        internal OccWsWireTerminal(string id) : base(id)
        { }

        internal OccWireTerminal HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // All access requires the API singleton to be in the Initialized state.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // The as-cast returns null both for an unknown ID and for an ID that belongs to a
            // different occurrence type; both cases raise ObjectInvalidException.
            OccWireTerminal result = Hpd.SelfControler<Hpd.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccWireTerminal;
            if (result == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // If the ParentOrganizer no longer registers the object it found, the object is
            // treated as deleted and OccurrenceDeletedException is raised.
            if (result.ParentOrganizer.IsOccRegistered(result) == false)
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return result;
        }

        internal void HpdAccessEnd(OccWireTerminal hpdObject)
        {
            if (hpdObject != null)
            {
                // Copies the core object's ID back so the wrapper's key tracks it; a null argument
                // leaves _ID as it was.
                _ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
