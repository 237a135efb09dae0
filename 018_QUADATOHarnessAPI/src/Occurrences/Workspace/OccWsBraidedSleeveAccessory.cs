/*
 * Exposes one braided sleeve accessory occurrence of the designer model to API callers. It keeps
 * only the occurrence's ID and resolves the designer object from it again inside every property.
 * Getters bracket one read with HpdAccessBegin and HpdAccessEnd and wrap the raw value in an API
 * property type. The Length and LengthCorrection setters validate the value, write it to the
 * designer object by reflection, then hand the old and new ValueHolder to
 * InvokePropertyStorageCommand. All failures inside a property are routed through
 * ExceptionResolver before they reach the caller.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Props;
using System.Drawing;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;

using EPDesigner = QUADATO.Harness.ProjectCore.Occurrences.Designer;
using EPOccurrences = QUADATO.Harness.ProjectCore.Occurrences;
using ComponentModel = System.ComponentModel;
using Reflection = System.Reflection;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.API.Occurrences;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// This class represents accessory occurrences in the workspace.
    /// It inherits from <see cref="BaseWsAccessoryOccurrence"/>.
    /// </summary>
    public class OccWsBraidedSleeveAccessory : BaseWsAccessoryOccurrence, IOccBraidedSleeveAccessory
    {
        #region Properties
        /// <summary>
        /// The list of user defined properties. Note that a UDP may have
        /// an empty string as its value.
        /// </summary>
        /// <value>
        /// The user defined properties.
        /// </value>
        public override IList<ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // User defined properties go straight to the base class helpers, without the
                // HpdAccessBegin checks used by the properties below.
                return this.GetUserDefinedProperties();
            }
            set
            {
                this.SetUserDefinedProperties(value);
            }
        }

        #region Designer properties
        /// <summary>
        /// Gets the color of the protection.
        /// </summary>
        /// <value>The color.</value>
        public ColorProperty Color
        {
            get
            {
                ColorProperty rc;
                try
                {
                    // Checks the API state, the ID and the registration before PG_Color is read;
                    // any failure skips the read.
                    EPDesigner.OccBraidedSleeveEC w_fu_Hpd = this.HpdAccessBegin();
                    // Color is read only: the class defines no setter, so changes to PG_Color do
                    // not go through this property.
                    rc = new ColorProperty(w_fu_Hpd.PG_Color);
                    this.HpdAccessEnd(w_fu_Hpd);
                }
                catch (Exception w_fu_Exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(w_fu_Exception);
                }
                return rc;
            }
        }

        /// <summary>
        /// Gets or sets the length.
        /// </summary>
        /// <value>The length.</value>
        public LengthProperty Length
        {
            get
            {
                LengthProperty rc;
                try
                {
                    // Reads Length_VHRW, the same designer member the setter below writes, so a
                    // value set through Length is the value read back.
                    EPDesigner.OccBraidedSleeveEC w_fu_Hpd = this.HpdAccessBegin();
                    rc = new LengthProperty(w_fu_Hpd.Length_VHRW);
                    this.HpdAccessEnd(w_fu_Hpd);
                }
                catch (Exception w_fu_Exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(w_fu_Exception);
                }
                return rc;
            }
            set
            {
                try
                {
                    // A null LengthProperty fails validation before any designer access, so
                    // GetValueHolder below is never called on null.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    EPDesigner.OccBraidedSleeveEC w_fu_Hpd = this.HpdAccessBegin();

                    // Taken before SetValue so the previous value is still available to pass to
                    // the storage command.
                    ValueHolder w_fu_oldValue = w_fu_Hpd.Length_VHRW;
                    ValueHolder w_fu_newValue = value.GetValueHolder();

                    // Resolved by name on the runtime type of the designer object. The string must
                    // match the designer member exactly, or GetProperty yields null and SetValue
                    // fails.
                    Reflection.PropertyInfo w_fu_pi = w_fu_Hpd.GetType().GetProperty("Length_VHRW");
                    w_fu_pi.SetValue(w_fu_Hpd, w_fu_newValue);

                    // Inherited EditorAttribute instances count as well, because the inherit
                    // argument is true.
                    object[] w_fu_attrs = w_fu_pi.GetCustomAttributes(typeof(ComponentModel.EditorAttribute), true);
                    string w_fu_propertyUi = w_fu_pi.Name;
                    // Example: if Length_VHRW carries an EditorAttribute the UI argument is
                    // "Length_VHRW"; otherwise it is an empty string.
                    if ((w_fu_attrs == null) || (w_fu_attrs.Length == 0))
                    {
                        w_fu_propertyUi = string.Empty;
                    }
                    // The designer object already holds the new value when this runs. The call
                    // receives the object, the member name, both values and the UI name.
                    InvokePropertyStorageCommand(w_fu_Hpd, w_fu_pi.Name, w_fu_oldValue, w_fu_newValue, w_fu_propertyUi);
                    // Refreshes the cached _ID from the designer object once the write and its
                    // command have completed.
                    this.HpdAccessEnd(w_fu_Hpd);
                }
                catch (Exception w_fu_Exception)
                {
                    // The caller sees the exception returned by ExceptionResolver, not the
                    // original one.
                    throw ExceptionResolver.ResolveAllExceptions(w_fu_Exception);
                }
            }
        }

        /// <summary>
        /// Diameter range of the braided sleeve.
        /// </summary>
        /// <value>The diameter range.</value>
        public LengthProperty DiameterRange
        {
            get
            {
                LengthProperty rc;
                try
                {
                    EPDesigner.OccBraidedSleeveEC w_fu_Hpd = this.HpdAccessBegin();
                    // DiameterInterval is the designer member behind DiameterRange, which has no
                    // setter in this class.
                    rc = new LengthProperty(w_fu_Hpd.DiameterInterval);
                    this.HpdAccessEnd(w_fu_Hpd);
                }
                catch (Exception w_fu_Exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(w_fu_Exception);
                }
                return rc;
            }
        }

        /// <summary>
        /// Gets the Knitted Density of the braided sleeve.
        /// </summary>
        /// <value>Knitted Density.</value>
        public PercentProperty KnittedDensity
        {
            get
            {
                PercentProperty rc;
                try
                {
                    EPDesigner.OccBraidedSleeveEC w_fu_Hpd = this.HpdAccessBegin();
                    // Density backs KnittedDensity and is wrapped as a percentage.
                    rc = new PercentProperty(w_fu_Hpd.Density);
                    this.HpdAccessEnd(w_fu_Hpd);
                }
                catch (Exception w_fu_Exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(w_fu_Exception);
                }
                return rc;
            }
        }

        /// <summary>
        /// Gets the cross factor of the braid.
        /// </summary>
        /// <value>The factor.</value>
        public DecimalProperty BraidCrossing
        {
            get
            {
                DecimalProperty rc;
                try
                {
                    EPDesigner.OccBraidedSleeveEC w_fu_Hpd = this.HpdAccessBegin();
                    // Crossing backs BraidCrossing and is wrapped as a decimal.
                    rc = new DecimalProperty(w_fu_Hpd.Crossing);
                    this.HpdAccessEnd(w_fu_Hpd);
                }
                catch (Exception w_fu_Exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(w_fu_Exception);
                }
                return rc;
            }
        }

        /// <summary>
        /// Gets or sets the length correction.
        /// </summary>
        /// <value>The percentage of length correction.</value>
        public PercentProperty LengthCorrection
        {
            get
            {
                PercentProperty rc;
                try
                {
                    EPDesigner.OccBraidedSleeveEC w_fu_Hpd = this.HpdAccessBegin();
                    rc = new PercentProperty(w_fu_Hpd.LengthCorrection);
                    this.HpdAccessEnd(w_fu_Hpd);
                }
                catch (Exception w_fu_Exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(w_fu_Exception);
                }
                return rc;
            }
            set
            {
                try
                {
                    // Same sequence as the Length setter, applied to the LengthCorrection member:
                    // validate, capture the old value, write by reflection, then record the
                    // change.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    EPDesigner.OccBraidedSleeveEC w_fu_Hpd = this.HpdAccessBegin();

                    ValueHolder w_fu_oldValue = w_fu_Hpd.LengthCorrection;
                    ValueHolder w_fu_newValue = value.GetValueHolder();

                    Reflection.PropertyInfo w_fu_pi = w_fu_Hpd.GetType().GetProperty("LengthCorrection");
                    w_fu_pi.SetValue(w_fu_Hpd, w_fu_newValue);

                    // The UI name passed on below is "LengthCorrection" only when this lookup
                    // finds an EditorAttribute.
                    object[] w_fu_attrs = w_fu_pi.GetCustomAttributes(typeof(ComponentModel.EditorAttribute), true);
                    string w_fu_propertyUi = w_fu_pi.Name;
                    if ((w_fu_attrs == null) || (w_fu_attrs.Length == 0))
                    {
                        w_fu_propertyUi = string.Empty;
                    }
                    InvokePropertyStorageCommand(w_fu_Hpd, w_fu_pi.Name, w_fu_oldValue, w_fu_newValue, w_fu_propertyUi);
                    this.HpdAccessEnd(w_fu_Hpd);
                }
                catch (Exception w_fu_Exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(w_fu_Exception);
                }
            }
        }

        #endregion
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="OccWsBraidedSleeveAccessory"/> class.
        /// </summary>
        /// <param name="id">The id of an occurrence.</param>
        internal OccWsBraidedSleeveAccessory(string id)
            : base(id)
        {
        }
        #endregion

        #region HPD Access

        /// <summary>
        /// Gets the HPD object and restricts any direct API access to it.
        /// </summary>
        /// <param name="dataRequest">Specifies what will be read for the API properties.</param>
        internal EPDesigner.OccBraidedSleeveEC HpdAccessBegin(ApiDataReaderRequest dataRequest = ApiDataReaderRequest.Common)
        {
            // Checked first, so no lookup is attempted while the API is in any state other than
            // Initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The as cast returns null both for an unknown ID and for an ID whose object is not an
            // OccBraidedSleeveEC; both cases end in ObjectInvalidException.
            EPDesigner.OccBraidedSleeveEC w_fu_hpdAccessory = SelfControler<EPOccurrences.BaseOccurrence>.FindInstance(this._ID) as EPDesigner.OccBraidedSleeveEC;

            if (w_fu_hpdAccessory == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            // Only reached with a non-null object. An object that its ParentOrganizer no longer
            // registers raises OccurrenceDeletedException.
            if (!w_fu_hpdAccessory.ParentOrganizer.IsOccRegistered(w_fu_hpdAccessory))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }
            return w_fu_hpdAccessory;
        }

        /// <summary>
        /// Ends the read/write operation on the HPD object.
        /// </summary>
        internal void HpdAccessEnd(EPDesigner.OccBraidedSleeveEC hpdObject)
        {
            // With null, _ID keeps its value; otherwise it is replaced by the object's current ID
            // for the next lookup.
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
