/*
 * Exposes a Workdesk terminal to API callers as an ID-only wrapper over the OccConnector core
 * object, resolved afresh through HpdAccessBegin on each access. Which properties may be used
 * depends on terminal strip membership: RefDes can only be set while the terminal is outside a
 * strip, and TerminalDevicePosition exists only while it is inside one. Terminal designations are
 * returned as an object whose DesignationChanged event is wired to a handler that writes the
 * edited dictionary back after checking its size. Supplier, manufacturer, cable unit and strip
 * membership changes are delegated to shared extension classes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.API.Occurrences.Workdesk;
using Constants = QUADATO.Harness.API.Common.Constants;
using Extensions = QUADATO.Harness.API.Common.Extensions;
using IOccTerminal = QUADATO.Harness.API.Occurrences.Interfaces.IOccTerminal;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Represents a 3D terminal.
    /// </summary>
    public class OccWdTerminal : BaseWdConnectableObject, IOccTerminal
    {
        /// <summary>
        /// Gets or sets the reference designation.
        /// </summary>
        public TextProperty RefDes
        {
            get
            {
                TextProperty apiObject;

                try
                {
                    // The getter has no strip condition, so RefDes can be read whether or not the
                    // terminal belongs to a terminal strip.
                    OccConnector hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    apiObject = new TextProperty(hpdObject.RefDes);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    // Failures from the guards or from the property read are converted by
                    // ExceptionResolver and rethrown.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return apiObject;
            }
            set
            {
                try
                {
                    OccConnector hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // A terminal inside a terminal strip has its RefDes locked. HpdAccessEnd still
                    // runs before the throw, so the stored ID is refreshed on this path too.
                    if (hpdObject.GetParentTerminalStrip() != null)
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyIsNotEnabledException("Property is not enabled for editing at this moment.");
                    }

                    // The old value is read before the reflection write so both values reach
                    // InvokePropertyStorageCommand. This call uses the four-argument form, without
                    // the EditorAttribute name lookup that the Boolean setters make.
                    string oldValue = hpdObject.RefDes;
                    // The payload is cast to string; a non-string Value throws
                    // InvalidCastException, which the catch block converts.
                    string newValue = (string)value.Value;
                    PropertyInfo property = hpdObject.GetType().GetProperty(nameof(OccConnector.RefDes));
                    property.SetValue(hpdObject, newValue);
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets properties which are relating to designations like e.g. #Terminal, #Pole, etc.
        /// </summary>
        public TerminalDesignation TerminalDesignation
        {
            get
            {
                TerminalDesignation apiObject;

                try
                {
                    OccConnector hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);                    

                    // Each read builds a new TerminalDesignation from the current core dictionary
                    // and subscribes TerminalDesignationChanged to it. When that object raises
                    // DesignationChanged, the handler writes its designations back; there is no
                    // setter. Two reads give two independent objects, each with its own
                    // subscription.
                    apiObject = new TerminalDesignation(hpdObject.TerminalLevelDesignations);
                    apiObject.DesignationChanged += TerminalDesignationChanged;

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return apiObject;
            }
        }

        /// <summary>
        /// Gets or sets the position within a device (such as relay or similar) or within a mounting rail.
        /// </summary>
        /// <exception cref="PropertyDoesNotExistException">Thrown when the TerminalDevicePosition property is not valid for the current object.</exception>
        public TextProperty TerminalDevicePosition
        {
            get
            {
                TextProperty apiObject;

                try
                {
                    OccConnector hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Only terminals that sit in a terminal strip have a device position; for
                    // others PropertyDoesNotExistException is thrown. This is the reverse of the
                    // RefDes setter's condition.
                    if (hpdObject.GetParentTerminalStrip() == null)
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    apiObject = new TextProperty(hpdObject.TerminalDevicePosition);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    // The type of PropertyDoesNotExistException, which this accessor raises itself
                    // for terminals outside a strip, is passed to the resolver as well.
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(PropertyDoesNotExistException));
                }

                return apiObject;
            }
            set
            {
                try
                {
                    OccConnector hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The setter applies the same strip check as the getter, so a terminal outside
                    // a strip can neither read nor write this value.
                    if (hpdObject.GetParentTerminalStrip() == null)
                    {
                        HpdAccessEnd(hpdObject);
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    string oldValue = hpdObject.TerminalDevicePosition;
                    string newValue = (string)value.Value;

                    PropertyInfo property = hpdObject.GetType().GetProperty(nameof(OccConnector.TerminalDevicePosition));
                    property.SetValue(hpdObject, newValue);
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(PropertyDoesNotExistException));
                }
            }
        }

        /// <summary>
        /// Inserts the terminal into an existing terminal strip.
        /// </summary>
        /// <param name="terminalStrip">Existing terminal strip instance where the terminal is to be added.</param>
        public void AddToTerminalStrip(IOccTerminalStrip terminalStrip)
        {
            // Membership in a strip, as reported by GetParentTerminalStrip, is what the RefDes
            // setter and the TerminalDevicePosition accessors check.
            Extensions.AddTerminalToTerminalStrip(this, terminalStrip);
        }

        /// <summary>
        /// Removes a terminal from an existing terminal strip. The terminal also must be removed explicitly (optionally after removing from the terminal strip) from the diagram.
        /// </summary>
        public void RemoveFromTerminalStrip()
        {
            Extensions.RemoveTerminalFromTerminalStrip(this);
        }

        /// <summary>
        /// Handles DesignationChanged on objects handed out by the TerminalDesignation getter. The
        /// sender is the edited object, read through an as cast.
        /// </summary>
        private void TerminalDesignationChanged(object sender, EventArgs e)
        {
            try
            {
                OccConnector hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                TerminalDesignation apiObject = sender as TerminalDesignation;

                // The current core dictionary is kept as the old value, and a fresh StringDict is
                // filled from the edited designations. The core object therefore receives a new
                // instance, not the caller's collection.
                StringDict oldValue = hpdObject.TerminalLevelDesignations;
                StringDict newValue = new StringDict();
                if (apiObject.TerminalLevelDesignations == null)
                    throw new Exceptions.ArgumentException("Designation is null");
                foreach (var designation in apiObject.TerminalLevelDesignations)
                {
                    newValue.Add(designation.Key, designation.Value);
                }

                // The entry count must match the current one. For example, if the core holds 2
                // designations and the edited object holds 3, an ArgumentException is thrown and
                // nothing is written. Keys are not compared, so the same count with different keys
                // passes.
                if (oldValue.Count != newValue.Count)
                {
                    throw new Exceptions.ArgumentException("Different count of terminal designations.");
                }

                // The new dictionary is assigned through reflection, and both old and new are
                // handed to InvokePropertyStorageCommand, as in the other setters.
                PropertyInfo property = hpdObject.GetType().GetProperty(nameof(OccConnector.TerminalLevelDesignations));
                property.SetValue(hpdObject, newValue);
                InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue);

                HpdAccessEnd(hpdObject);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Gets or sets the collection of user-defined properties.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // Both directions delegate to UserDefinedPropertiesExtension with this wrapper;
            // nothing is stored in this class.
            get { return Common.UserDefinedPropertiesExtension.GetUserDefinedProperties(this); }
            set { Common.UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value); }
        }

        /// <summary>
        /// Gets the infos of the supplier.
        /// </summary>
        public DataStructures.LibraryPartNumber Supplier
        {
            // Supplier and Manufacturer are built and applied by OccurrencePropertyExtension; the
            // setters only add the null check.
            get { return OccurrencePropertyExtension.GetSupplier(this); }
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                OccurrencePropertyExtension.SetSupplier(this, value);
            }
        }

        /// <summary>
        /// Gets the infos of the manufacturer.
        /// </summary>
        public DataStructures.LibraryPartNumber Manufacturer
        {
            get { return OccurrencePropertyExtension.GetManufacturer(this); }
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                OccurrencePropertyExtension.SetManufacturer(this, value);
            }
        }

        /// <summary>
        /// Gets the cable unit which the occurrence is assigned to. The cable unit is an abstract element for which cables or multicore cables are stranded. If the occurrence is not part of a multicore cable, the value is null.
        /// </summary>
        public IOccCableUnit CableUnit { get { return CableUnitAddableExtensions.GetCableUnit(this); } }

        /// <summary>
        /// Gets or sets whether the object may be exported to QUADATO.
        /// </summary>
        public BooleanProperty QuadatoExport
        {
            get
            {
                BooleanProperty apiObject = null;

                try
                {
                    OccConnector hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The P8Exportable flag is exposed under the QuadatoExport name.
                    apiObject = new BooleanProperty(hpdObject.P8Exportable);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return apiObject;
            }
            set
            {
                try
                {
                    // Null is rejected first. The setter then captures the old value, writes
                    // through reflection and records the change. The EditorAttribute check decides
                    // whether the fifth argument is P8Exportable or an empty string.
                    Validations.ValidateNonNullArguments(() => value);

                    OccConnector hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    bool oldValue = hpdObject.P8Exportable;
                    // A non-bool payload throws InvalidCastException here, which the catch block
                    // converts.
                    bool newValue = (bool)value.Value;
                    PropertyInfo property = hpdObject.GetType().GetProperty(nameof(OccConnector.P8Exportable));
                    property.SetValue(hpdObject, newValue);
                    object[] attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyName = property.Name;
                    if (attributes == null || attributes.Length == 0)
                        propertyName = String.Empty;
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, propertyName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        /// <summary>
        /// Gets the preferred surface treatment. For example, this allows the user to use a different colour for easy recognition of specific characteristics.
        /// </summary>
        public TextProperty PreferredCoating
        {
            get
            {
                TextProperty apiObject;

                try
                {
                    OccConnector hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    
                    // Read-only: the value comes from the core PreferedPlating property, and there
                    // is no setter.
                    apiObject = new TextProperty(hpdObject.PreferedPlating);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return apiObject;
            }
        }

        /// <summary>
        /// Gets the diameter size for sealing the socket, e.g. for the terminal.
        /// </summary>
        public LengthProperty CavitySize
        {
            get
            {
                LengthProperty apiObject;

                try
                {
                    OccConnector hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Read-only length taken directly from the core CavitySize value.
                    apiObject = new LengthProperty(hpdObject.CavitySize);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return apiObject;
            }
        }

        /// <summary>
        /// Stores only the ID; every accessor looks up the OccConnector again.
        /// </summary>
        internal OccWdTerminal(string id) :
            base(id)
        {

        }

        /// <summary>
        /// Guards run in order: an initialized API, then an OccConnector under _ID, then
        /// registration with ParentOrganizer. The as cast turns another core type into null and
        /// ObjectInvalidException. Callers pair this with HpdAccessEnd, including on the
        /// early-throw paths in RefDes and TerminalDevicePosition.
        /// </summary>
        internal OccConnector HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            OccConnector hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccConnector;
            if (hpdObject == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");

            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");

            return hpdObject;
        }
    }
}
