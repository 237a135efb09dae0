/*
 * Exposes one braided sleeve occurrence of the designer model through the API. It keeps only the
 * occurrence's ID and looks the live designer object up again on every property access. Each
 * getter runs HpdAccessBegin, wraps one raw value of the designer object in an API property type,
 * then calls HpdAccessEnd. The LengthCorrection setter uses the same bracket, but writes through
 * reflection and records the change with InvokePropertyStorageCommand. Any exception raised inside
 * a property goes to ExceptionResolver, and the exception it returns is thrown instead.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.ProjectCore;
using ComponentModel = System.ComponentModel;
using EPDesigner = QUADATO.Harness.ProjectCore.Occurrences.Designer;
using EPOccurrences = QUADATO.Harness.ProjectCore.Occurrences;
using Reflection = System.Reflection;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// This class represents a braided sleeve in the workspace.
    /// It inherits from <see cref="BaseWsSurfaceProtection"/>.
    /// </summary>
    public class OccWsBraidedSleeve : BaseWsSurfaceProtection, IOccBraidedSleeve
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
                // Reading and writing user defined properties is left entirely to the base class
                // helpers; none of the HpdAccessBegin checks run here.
                return this.GetUserDefinedProperties();
            }
            set
            {
                this.SetUserDefinedProperties(value);
            }
        }

        #region Designer's properties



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
                    // Fails before any value is read if the API is not initialized, or if the
                    // occurrence can no longer be found or is no longer registered.
                    EPDesigner.OccBraidedSleeve w_fu_Hpd = this.HpdAccessBegin();
                    // The wrapper is built from DiameterInterval while the designer object has
                    // just passed the HpdAccessBegin checks.
                    rc = new LengthProperty(w_fu_Hpd.DiameterInterval);
                    // Brings the cached _ID in line with the designer object's current ID before
                    // the value is returned.
                    this.HpdAccessEnd(w_fu_Hpd);
                }
                catch (Exception w_fu_Exception)
                {
                    // Callers never see the original exception; they receive whatever exception
                    // ExceptionResolver maps it to.
                    throw ExceptionResolver.ResolveAllExceptions(w_fu_Exception);
                }
                return rc;
            }
        }

        /// <summary>
        /// Knitted Density of the braided sleeve.
        /// </summary>
        /// <value>Knitted Density.</value>
        public PercentProperty KnittedDensity
        {
            get
            {
                PercentProperty rc;
                try
                {
                    EPDesigner.OccBraidedSleeve w_fu_Hpd = this.HpdAccessBegin();
                    // The designer member is named Density, while the API publishes it as
                    // KnittedDensity, so a search for one name will not find the other.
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
                    EPDesigner.OccBraidedSleeve w_fu_Hpd = this.HpdAccessBegin();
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
                    EPDesigner.OccBraidedSleeve w_fu_Hpd = this.HpdAccessBegin();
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
                    // Rejects a null PercentProperty before the designer object is touched, so
                    // GetValueHolder below is never called on null.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    EPDesigner.OccBraidedSleeve w_fu_Hpd = this.HpdAccessBegin();

                    // The old value is captured before the write, so the storage command can
                    // receive both the previous and the new ValueHolder.
                    ValueHolder w_fu_oldValue = w_fu_Hpd.LengthCorrection;
                    ValueHolder w_fu_newValue = value.GetValueHolder();

                    // The property is resolved by its name string on the runtime type. If
                    // LengthCorrection is renamed in the designer class, GetProperty returns null
                    // here and SetValue fails.
                    Reflection.PropertyInfo w_fu_pi = w_fu_Hpd.GetType().GetProperty("LengthCorrection");
                    w_fu_pi.SetValue(w_fu_Hpd, w_fu_newValue);

                    // The EditorAttribute lookup includes inherited attributes. If one is present,
                    // the property name is also passed on as the UI name.
                    object[] w_fu_attrs = w_fu_pi.GetCustomAttributes(typeof(ComponentModel.EditorAttribute), true);
                    string w_fu_propertyUi = w_fu_pi.Name;
                    // Example: with an EditorAttribute on LengthCorrection the UI argument is
                    // "LengthCorrection"; without one it is an empty string.
                    if ((w_fu_attrs == null) || (w_fu_attrs.Length == 0))
                    {
                        w_fu_propertyUi = string.Empty;
                    }
                    // Runs after the value is already set on the designer object, with the member
                    // name, the old and new ValueHolder and the UI name chosen above.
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
        /// Initializes a new instance of the <see cref="OccWsBraidedSleeve"/> class.
        /// </summary>
        /// <param name="id">The id of an occurrence.</param>
        internal OccWsBraidedSleeve(string id)
            : base(id)
        {
        }
        #endregion

        #region HPD Access

        /// <summary>
        /// Gets the HPD object and restricts any direct API access to it.
        /// </summary>
        /// <param name="dataRequest">Specifies what will be read for the API properties.</param>
        internal EPDesigner.OccBraidedSleeve HpdAccessBegin(ApiDataReaderRequest dataRequest = ApiDataReaderRequest.Common)
        {
            // The three checks run in a fixed order: API state first, then the lookup by _ID, then
            // registration, since the registration check needs a non-null object.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // Because of the as cast, an ID that resolves to an occurrence of another type is
            // treated the same as an unknown ID.
            EPDesigner.OccBraidedSleeve w_fu_hpdObj = SelfControler<EPOccurrences.BaseOccurrence>.FindInstance(this._ID) as EPDesigner.OccBraidedSleeve;

            if (w_fu_hpdObj == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            // A found object that its ParentOrganizer no longer has registered is reported as
            // deleted rather than returned.
            if (!w_fu_hpdObj.ParentOrganizer.IsOccRegistered(w_fu_hpdObj))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }
            return w_fu_hpdObj;
        }

        /// <summary>
        /// Ends the read/write operation on the HPD object.
        /// </summary>
        internal void HpdAccessEnd(EPDesigner.OccBraidedSleeve hpdObject)
        {
            // A null argument leaves _ID unchanged. Otherwise _ID takes the object's ID, so later
            // HpdAccessBegin calls look up by that value.
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
