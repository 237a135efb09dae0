/*
 * Wraps a terminal occurrence by ID. On each access it resolves the terminal to an OccConnector
 * model object through HpdAccessBegin, which checks API state, existence and registration, and
 * closes with HpdAccessEnd. Setters write the model by reflection and then report old and new
 * values to InvokePropertyStorageCommand, and each catch routes the exception through
 * ExceptionResolver. Membership in a terminal strip decides which properties work: RefDes is
 * editable only outside a strip, while TerminalDevicePosition exists only inside one. Designation
 * edits flow back through a DesignationChanged event raised by the TerminalDesignation object the
 * getter returns.
 */
using System.Collections.Generic;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore;
using System;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Exceptions;
using System.Reflection;
using System.ComponentModel;
using QUADATO.Harness.Core.LibEntities;
using System.Linq.Expressions;
using ArgumentException = QUADATO.Harness.API.Exceptions.ArgumentException;
using Extensions = QUADATO.Harness.API.Common.Extensions;
using IOccTerminal = QUADATO.Harness.API.Occurrences.Interfaces.IOccTerminal;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// Represents a terminal placed directly in harness.
    /// </summary>
    public class OccWsTerminal : BaseWsConnectableObject, IOccTerminal
    {
        #region Properties

        /// <summary>
        /// Delegates to base-class helpers; no model access is opened here.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get { return this.GetUserDefinedProperties(); }
            set { this.SetUserDefinedProperties(value); }
        }

        public LibraryPartNumber Supplier
        {
            get { return this.GetSupplier(); }
            set
            {
                // Null is rejected before the helper runs; Manufacturer below uses the same guard.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetSupplier(value);
            }
        }

        public LibraryPartNumber Manufacturer
        {
            get { return this.GetManufacturer(); }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetManufacturer(value);
            }
        }

        public IOccCableUnit CableUnit
        {
            // Fetched through the helper on each read; nothing is cached.
            get { return this.GetCableUnit(); }
        }

        public TextProperty RefDes
        {
            get
            {
                try
                {
                    // RefDes can be read whether or not the terminal sits in a strip; only the
                    // setter checks membership.
                    OccConnector refOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    TextProperty res = new TextProperty(refOcc.RefDes);
                    HpdAccessEnd(refOcc);

                    return res;
                }
                catch (System.Exception ex)
                {
                    // Converts any failure, including those from the HpdAccessBegin checks, before
                    // rethrowing.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    // access begin and read property value
                    OccConnector refOcc = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // verify if executing this action is possible
                    if (refOcc.GetParentTerminalStrip() != null)
                    {
                        // Access is ended before throwing, because the catch below does not call
                        // HpdAccessEnd. A terminal with a parent strip cannot have its RefDes
                        // edited through this API.
                        HpdAccessEnd(refOcc);
                        throw new PropertyIsNotEnabledException("Property is not enabled for editing at this moment.");
                    }

                    string oldValue = refOcc.RefDes;
                    // The cast expects Value to hold a string; any other type throws, and the
                    // catch converts the exception.
                    string newValue = (string)value.Value;

                    // set the value in the model
                    PropertyInfo prop = refOcc.GetType().GetProperty("RefDes");
                    prop.SetValue(refOcc, newValue);

                    // fire undo redo
                    InvokePropertyStorageCommand(refOcc, prop.Name, oldValue, newValue);

                    // Reached only after the model write and the storage command succeed; unlike
                    // the export flag setter, no editor name is passed to the command here.
                    HpdAccessEnd(refOcc);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public TerminalDesignation TerminalDesignation
        {
            get
            {
                try
                {
                    OccConnector refOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // A new TerminalDesignation is built from the model's current designations on
                    // every read. Its DesignationChanged event is wired to
                    // res_TerminalDesignationChanged, which writes the object's contents back to
                    // the model when the event is raised.
                    TerminalDesignation res = new TerminalDesignation(refOcc.TerminalLevelDesignations);
                    res.DesignationChanged += res_TerminalDesignationChanged;
                    HpdAccessEnd(refOcc);

                    return res;
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public TextProperty TerminalDevicePosition
        {
            get
            {
                try
                {
                    OccConnector refOcc = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // A terminal outside a strip has no device position, so reading it throws
                    // PropertyDoesNotExistException after closing access.
                    if (refOcc.GetParentTerminalStrip() == null)
                    {
                        HpdAccessEnd(refOcc);
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    TextProperty res = new TextProperty(refOcc.TerminalDevicePosition);
                    HpdAccessEnd(refOcc);

                    return res;
                }
                catch (System.Exception ex)
                {
                    // The resolver receives PropertyDoesNotExistException in its type list, the
                    // exception this accessor raises itself.
                    throw ExceptionResolver.ResolveAllExceptions(ex, new Type[] { typeof(PropertyDoesNotExistException) });
                }
            }
            set
            {
                try
                {
                    // access begin and read property value
                    OccConnector refOcc = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Same strip check as the getter: writing is refused when there is no parent
                    // strip, the opposite of the RefDes rule.
                    if (refOcc.GetParentTerminalStrip() == null)
                    {
                        HpdAccessEnd(refOcc);
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    string oldValue = refOcc.TerminalDevicePosition;
                    string newValue = (string)value.Value;

                    // set the value in the model
                    PropertyInfo prop = refOcc.GetType().GetProperty("TerminalDevicePosition");
                    prop.SetValue(refOcc, newValue);

                    // fire undo redo
                    InvokePropertyStorageCommand(refOcc, prop.Name, oldValue, newValue);

                    HpdAccessEnd(refOcc);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, new Type[] { typeof(PropertyDoesNotExistException) });
                }
            }
        }
        public BooleanProperty QuadatoExport
        {
            get
            {
                try
                {
                    OccConnector refOcc = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Wraps a copy of the current export flag; later model changes are not
                    // reflected in it.
                    BooleanProperty res = new BooleanProperty(refOcc.P8Exportable);

                    HpdAccessEnd(refOcc);

                    return res;
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    // The null check comes before access, so a null argument never opens it.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccConnector refOcc = HpdAccessBegin(ApiDataReaderRequest.Common);

                    bool oldValue = refOcc.P8Exportable;
                    bool newValue = (bool)value.Value;

                    // Looked up by name string; the PropertyInfo drives the write, the reported
                    // name and the attribute check.
                    PropertyInfo prop = refOcc.GetType().GetProperty("P8Exportable");

                    prop.SetValue(refOcc, newValue);

                    object[] attributeArray = prop.GetCustomAttributes(typeof(EditorAttribute), true);

                    string editorName = prop.Name;

                    // For example, with an EditorAttribute on P8Exportable the editor name is
                    // "P8Exportable"; without one it is empty.
                    if (attributeArray == null || attributeArray.Length == 0)
                    {
                        editorName = string.Empty;
                    }

                    InvokePropertyStorageCommand(refOcc, prop.Name, oldValue, newValue, editorName);

                    HpdAccessEnd(refOcc);
                }
                catch (System.Exception ex)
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
                    OccConnector refOcc = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Read-only view of the model's PreferedPlating value.
                    TextProperty res = new TextProperty(refOcc.PreferedPlating);

                    HpdAccessEnd(refOcc);

                    return res;
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public LengthProperty CavitySize
        {
            get
            {
                try
                {
                    OccConnector refOcc = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Read-only; wraps the cavity size read from the model.
                    LengthProperty res = new LengthProperty(refOcc.CavitySize);

                    HpdAccessEnd(refOcc);

                    return res;
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor of the OccTerminal class.
        /// </summary>
        /// <param name="id">Id of the terminal occurrence object.</param>
        internal OccWsTerminal(string id)
            : base(id)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Begins the hpd access and is suitable for data reading or writing.
        /// </summary>
        /// <returns>Hpd occurrence connector.</returns>
        internal OccConnector HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Three checks run in order: API initialised, ID found as an OccConnector, and the
            // occurrence still registered.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // An ID that resolves to an occurrence that is not an OccConnector yields null from
            // the as cast and is reported as nonexistent.
            OccConnector occ = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccConnector;

            if (occ == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            // An occurrence that is found but unregistered is reported as deleted, and this
            // wrapper can no longer be used.
            if (!occ.ParentOrganizer.IsOccRegistered(occ))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return occ;
        }

        public void AddToTerminalStrip(IOccTerminalStrip terminalStrip)
        {
            // Delegates to the Common.Extensions helper named through the using alias; this class
            // opens no model access here.
            Extensions.AddTerminalToTerminalStrip(this, terminalStrip);
        }

        public void RemoveFromTerminalStrip()
        {
            Extensions.RemoveTerminalFromTerminalStrip(this);
        }

        /// <summary>
        /// Handles DesignationChanged from a TerminalDesignation returned by the getter. It
        /// replaces the model's designation dictionary with a copy of the sender's entries.
        /// </summary>
        private void res_TerminalDesignationChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Access begins before validation. If validation throws, the access is ended
                // before throwing, because the catch does not end it.
                OccConnector refOcc = HpdAccessBegin(ApiDataReaderRequest.Common);

                TerminalDesignation termDes = sender as TerminalDesignation;
                StringDict oldList = refOcc.TerminalLevelDesignations;
                // A fresh dictionary is filled rather than the sender's collection being reused,
                // so the model and the wrapper do not share one instance.
                StringDict newList = new StringDict();

                if (termDes.TerminalLevelDesignations == null)
                {
                    HpdAccessEnd(refOcc);
                    // ArgumentException here is the API's own type from the using alias, not
                    // System.ArgumentException; the catch names that same type to the resolver.
                    throw new ArgumentException("Designation is null");
                }

                foreach (KeyValuePair<string, string> item in termDes.TerminalLevelDesignations)
                {
                    newList.Add(item.Key, item.Value);
                }

                // Entries may change but not their number; for example, a model holding 3
                // designations rejects a sender list of 2 or 4.
                if (oldList.Count != newList.Count)
                {
                    HpdAccessEnd(refOcc);
                    throw new ArgumentException("Different count of terminal designations.");
                }

                // set the value in the model
                PropertyInfo prop = refOcc.GetType().GetProperty("TerminalLevelDesignations");
                // The model receives newList, while oldList still refers to the previous
                // dictionary and is passed as the old value to the storage command.
                prop.SetValue(refOcc, newList);

                // fire undo redo
                InvokePropertyStorageCommand(refOcc, prop.Name, oldList, newList);

                HpdAccessEnd(refOcc);
            }
            catch (System.Exception ex)
            {
                // ArgumentException is listed for the resolver, matching the two validation
                // failures thrown above.
                throw ExceptionResolver.ResolveAllExceptions(ex, new Type[] { typeof(ArgumentException) });
            }
        }

        #endregion

    }
}
