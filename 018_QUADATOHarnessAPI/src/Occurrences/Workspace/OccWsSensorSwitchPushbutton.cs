/*
 * Wraps a sensor, switch or pushbutton occurrence by ID, resolving it as an OccConnector model
 * object and exposing its data through the same property pattern used for connectors. Model-backed
 * properties call HpdAccessBegin to check API state, existence and registration, then read or
 * write the model, then call HpdAccessEnd; their exceptions pass through ExceptionResolver before
 * rethrow. The export flag setter captures the old value and sets the new one by reflection. It
 * then calls InvokePropertyStorageCommand with both values and an editor name derived from an
 * EditorAttribute check. User-defined properties, supplier, manufacturer and cable unit are handed
 * to shared helpers.
 */
using System.Collections.Generic;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.Interfaces;
using System;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.API.Exceptions;
using System.Reflection;
using System.ComponentModel;
using System.Linq.Expressions;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// The sensor switch button.
    /// </summary>
    public class OccWsSensorSwitchPushbutton : BaseWsConnectableObject, IOccSensorSwitchPushButton
    {
        #region Properties

        /// <summary>
        /// Both accessors delegate to base-class helpers without opening model access in this
        /// class.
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
                // The null guard runs before the base helper, so neither SetSupplier nor, below,
                // SetManufacturer receives null.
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
            // Obtained through the helper on every read rather than stored.
            get { return this.GetCableUnit(); }
        }

        public BooleanProperty QuadatoExport
        {
            get
            {
                try
                {
                    // This call resolves to the HpdAccessBegin declared in this class, which
                    // requires the ID to resolve to an OccConnector.
                    OccConnector refOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    BooleanProperty res = new BooleanProperty(refOcc.P8Exportable);
                    HpdAccessEnd(refOcc);

                    return res;
                }
                catch (System.Exception ex)
                {
                    // Errors from HpdAccessBegin and from reading the model are converted by the
                    // resolver before leaving the getter.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    // Validation comes before HpdAccessBegin, so a null value never opens model
                    // access.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccConnector refOcc = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Captured before the reflective write so the storage command receives the
                    // previous state.
                    bool oldValue = refOcc.P8Exportable;
                    // A non-bool Value makes this cast throw; the catch converts that exception.
                    bool newValue = (bool)value.Value;

                    // Looked up by name; the same PropertyInfo supplies both the write target and
                    // the name handed to the storage command.
                    PropertyInfo prop = refOcc.GetType().GetProperty("P8Exportable");

                    prop.SetValue(refOcc, newValue);

                    object[] attributeArray = prop.GetCustomAttributes(typeof(EditorAttribute), true);

                    string editorName = prop.Name;

                    // The editor name is "P8Exportable" when the property carries an
                    // EditorAttribute, inherited ones included, and empty otherwise.
                    if (attributeArray == null || attributeArray.Length == 0)
                    {
                        editorName = string.Empty;
                    }

                    // Runs after the model already holds the new value, with the old value
                    // captured beforehand.
                    InvokePropertyStorageCommand(refOcc, prop.Name, oldValue, newValue, editorName);

                    HpdAccessEnd(refOcc);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #endregion

        #region Properties

        public TextProperty PreferredCoating
        {
            get
            {
                try
                {
                    OccConnector refOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Exposes the model's PreferedPlating value; there is no setter.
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
                    // CavitySize is read-only; the LengthProperty wraps the model value read
                    // between begin and end.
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

        #region Methods

        /// <summary>
        /// Begins the hpd access and is suitable for data reading or writing.
        /// </summary>
        /// <returns>Hpd occurrence connector.</returns>
        internal OccConnector HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // All access is refused until the API reports the Initialized state.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The occurrence is resolved as an OccConnector, so an ID pointing at any other
            // occurrence type gives null and is reported as not existing.
            OccConnector occ = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccConnector;

            if (occ == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            // An occurrence that exists but is no longer registered with its parent organizer is
            // treated as deleted.
            if (!occ.ParentOrganizer.IsOccRegistered(occ))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return occ;
        }
        #endregion


        #region Constructors

        /// <summary>
        /// Constructor of the OccSensorSwitchPushbutton class.
        /// </summary>
        /// <param name="id">Id of the OccSensorSwitchPushbutton occurrence object.</param>
        internal OccWsSensorSwitchPushbutton(string id)
            : base(id)
        {
        }

        #endregion
    }
}
