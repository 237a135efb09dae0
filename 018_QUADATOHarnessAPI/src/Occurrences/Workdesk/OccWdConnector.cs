/*
 * Wraps a workdesk connector occurrence for API callers. Each property either delegates to a
 * shared extension helper or goes through a fixed sequence: get the HPD connector from
 * HpdAccessBegin, read or write one field, then call HpdAccessEnd. The wrapper holds only the
 * occurrence ID, so every access looks the HPD object up again. That lookup fails when the API is
 * not initialized, when the ID is unknown, or when the occurrence is no longer registered. The
 * only field written directly, QuadatoExport, is set by reflection and then reported to
 * InvokePropertyStorageCommand. Exceptions raised inside these accessors are rethrown through
 * ExceptionResolver.
 */
#region Initialization

using System;
using System.Collections.Generic;
using System.Linq.Expressions;

using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Occurrences.Workdesk;
using QUADATO.Harness.API.DataStructures;


using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Properties;

using HPD = QUADATO.Harness.ProjectCore;

#endregion

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Connector occurrence in a workdesk.
    /// </summary>
    /// <seealso cref="QUADATO.Harness.API.Occurrences.Workdesk.BaseWdConnectableObject" />
    /// <seealso cref="QUADATO.Harness.API.Occurrences.Interfaces.IOccConnector" />
    public class OccWdConnector : BaseWdConnectableObject, IOccConnector
    {
        /// <summary>
        /// Gets the connector's cable unit, if one is assigned.
        /// </summary>
        /// <value>
        /// The cable unit.
        /// </value>
        public IOccCableUnit CableUnit
        {
            // Looked up by the extension helper on every read; this class keeps no reference to a
            // cable unit.
            get { return OccConnectorExtension.GetCableUnit(this); }
        }

        /// <summary>
        /// Gets or sets the user-defined properties list of the corresponding object.
        /// </summary>
        /// <value>
        /// The user defined properties.
        /// </value>

        #region IUserDefinedProperties Members

        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // Both directions go through the same helper that the other workdesk occurrences in
            // this namespace use, so this class does no storage of its own.
            get { return UserDefinedPropertiesExtension.GetUserDefinedProperties(this); }
            set { UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value); }
        }

        #endregion

        /// <summary>
        /// Gets or sets the supplier.
        /// </summary>
        /// <value>
        /// The supplier.
        /// </value>
        /// <exception cref="System.ArgumentNullException">value</exception>

        #region IOccLibrary Members

        public LibraryPartNumber Supplier
        {
            get { return OccurrencePropertyExtension.GetSupplier(this); }

            set
            {
                // Rejects a null part number before the extension setter runs. This check sits
                // outside any try block, so its exception is not passed through ExceptionResolver,
                // unlike the direct HPD setters below.
                Validations.ValidateNonNullArguments(() => new object[] { value });

                OccurrencePropertyExtension.SetSupplier(this, value);
            }
        }

        /// <summary>
        /// Gets or sets the manufacturer.
        /// </summary>
        /// <value>
        /// The manufacturer.
        /// </value>
        /// <exception cref="System.ArgumentNullException">value</exception>
        public LibraryPartNumber Manufacturer
        {
            get { return OccurrencePropertyExtension.GetManufacturer(this); }

            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                OccurrencePropertyExtension.SetManufacturer(this, value);
            }
        }

        /// <summary>
        /// Exposes the HPD object's P8Exportable flag as a BooleanProperty. Reading wraps the
        /// current value; writing goes through reflection so the change can be reported under its
        /// property name.
        /// </summary>
        public BooleanProperty QuadatoExport
        {
            get
            {
                BooleanProperty result;

                try
                {
                    // Throws before any field is read if the API state, the ID lookup or the
                    // registration check fails (see HpdAccessBegin).
                    HPD.Occurrences.Designer.OccConnector itsHpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);

                    result = new BooleanProperty(itsHpdObj.P8Exportable);

                    HpdAccessEnd(itsHpdObj);
                }
                catch (Exception ex)
                {
                    // Every failure, including the lookup exceptions from HpdAccessBegin, is
                    // converted by ExceptionResolver before it reaches the caller.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }

            set
            {
                try
                {
                    // Placed inside the try, so a null value reaches the caller through
                    // ExceptionResolver like the other setter errors.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    HPD.Occurrences.Designer.OccConnector itsHpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Captured before the write; reading it after SetValue would record the new
                    // value as the old one.
                    var oldValue = itsHpdObj.P8Exportable;
                    var newValue = (bool)value.Value;

                    // The PropertyInfo is fetched by name so that one object supplies the write,
                    // the reported name and the attribute lookup. If no public property of that
                    // name existed, GetProperty would return null and the next line would throw,
                    // and ExceptionResolver would then convert that exception.
                    var prop = itsHpdObj.GetType().GetProperty("P8Exportable");
                    prop.SetValue(itsHpdObj, newValue);

                    // The second argument true makes the EditorAttribute search include inherited
                    // attributes.
                    var attributes = prop.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var propertyCategory = prop.Name;
                    // The category is the property name only when an EditorAttribute is present.
                    // For example, without the attribute the call below receives ("P8Exportable",
                    // old, new, "").
                    if (attributes == null || attributes.Length == 0)
                    {
                        propertyCategory = string.Empty;
                    }

                    // Reports the change after the value is already set on the HPD object, passing
                    // the property name, both values and the category chosen above.
                    InvokePropertyStorageCommand(itsHpdObj, prop.Name, oldValue, newValue, propertyCategory);

                    HpdAccessEnd(itsHpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public TextProperty PreferredCoating
        {
            get
            {
                TextProperty result;

                try
                {
                    HPD.Occurrences.Designer.OccConnector itsHpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Read-only: the HPD PreferedPlating value is wrapped in a TextProperty; there
                    // is no setter.
                    result = new TextProperty(itsHpdObj.PreferedPlating);

                    HpdAccessEnd(itsHpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
        }

        /// <summary>
        /// Read-only, using the same begin/read/end pattern; the HPD CavitySize value is wrapped in
        /// a LengthProperty.
        /// </summary>
        public LengthProperty CavitySize
        {
            get
            {
                LengthProperty result;

                try
                {
                    HPD.Occurrences.Designer.OccConnector itsHpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);

                    result = new LengthProperty(itsHpdObj.CavitySize);

                    HpdAccessEnd(itsHpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Internal, so instances are created only inside this assembly. The ID passed here is the
        /// key HpdAccessBegin later uses to find the HPD connector.
        /// </summary>
        internal OccWdConnector(string id)
            : base(id)
        {

        }

        #endregion

        #region HPD Adapters

        /// <summary>
        /// Provides standard mechanism for restricted access to HPD objects.
        /// </summary>
        /// <param name="dataRequest">The request level information.</param>
        ///<remarks>
        ///This method does not support multithreaded execution.
        ///<para>
        /// <b> Note: Any call to this method must be paired with the call to method <see cref="HpdAccessEnd"/>.
        /// If this does not happen, the new instance of an object is not freed and will cause dirt in the memory.</b>
        /// </para>
        /// </remarks>
        internal HPD.Occurrences.Designer.OccConnector HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Checked first, so no lookup is attempted while the HPD API singleton is in any state
            // other than Initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException(
                    string.Format("API is not in the 'initialized' state."));
            }

            // Finds the HPD occurrence by the stored ID. The as-cast yields null both when nothing
            // has that ID and when the object found is not an HPD OccConnector.
            HPD.Occurrences.Designer.OccConnector itsHpdObj = HPD.SelfControler<HPD.Occurrences.BaseOccurrence>.FindInstance(_ID) as HPD.Occurrences.Designer.OccConnector;

            // Both of those cases end here as ObjectInvalidException carrying the ID.
            if (null == itsHpdObj)
            {
                throw new ObjectInvalidException(string.Format("Occurrence with this ID ({0}) does not exist.",
                                                               _ID));
            }

            // Finding the object by ID is not enough: it must also be registered with its parent
            // organizer, otherwise the caller gets OccurrenceDeletedException.
            if (false == itsHpdObj.ParentOrganizer.IsOccRegistered(itsHpdObj))
            {
                throw new OccurrenceDeletedException(string.Format(
                    "Occurrence ({0}) is deleted from this document. It is no more valid.", _ID));
            }

            // The caller works on this object and is expected to pass it to HpdAccessEnd
            // afterwards.
            return itsHpdObj;
        }

        #endregion
    }
}
