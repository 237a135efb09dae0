/*
 * Gives API access to a workspace connectable object occurrence whose core object is resolved by
 * ID as an OccConnector. Properties backed by core values call HpdAccessBegin, read or write the
 * connector, then call HpdAccessEnd, and failures are rethrown through ExceptionResolver. The
 * QuadatoExport setter captures the old P8Exportable value, assigns the new one by reflection, and
 * passes both to InvokePropertyStorageCommand. PreferredCoating and CavitySize are read-only,
 * while the part-number, cable unit and user-defined properties go through shared helpers.
 */
namespace QUADATO.Harness.API.Occurrences.Workspace
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;

    using QUADATO.Harness.API.ApiProperties;
    using QUADATO.Harness.API.Common;
    using QUADATO.Harness.API.Common.Enums;
    using QUADATO.Harness.API.Exceptions;
    using QUADATO.Harness.API.Occurrences.Interfaces;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;

    /// <summary>
    /// Represents the WS connectable object occurrence.
    /// </summary>
    public class OccWsConnectableObject : BaseWsConnectableObject, IOccConnectableObject
    {
        /// <summary>
        /// <see cref="IOccurrence.UserDefinedProperties"/>
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get { return this.GetUserDefinedProperties(); }
            // This setter calls the helper without the null check that Supplier and Manufacturer
            // make.
            set { this.SetUserDefinedProperties(value); }
        }

        /// <summary>
        /// <see cref="IOccConnectableObject.Supplier"/>
        /// </summary>
        public DataStructures.LibraryPartNumber Supplier
        {
            get { return this.GetSupplier(); }
            set
            {
                // The null check runs outside any try, so in this class its exception is not
                // converted by ExceptionResolver.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetSupplier(value);
            }
        }

        /// <summary>
        /// <see cref="IOccConnectableObject.Manufacturer"/>
        /// </summary>
        public DataStructures.LibraryPartNumber Manufacturer
        {
            get { return this.GetManufacturer(); }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetManufacturer(value);
            }
        }

        /// <summary>
        /// The cable unit which the contact is assigned to.
        /// </summary>
        /// <seealso cref="ICableUnitAddable.CableUnit"/>
        public IOccCableUnit CableUnit
        {
            get { return this.GetCableUnit(); }
        }

        /// <summary>
        /// The property governing whether an object is exported to Quadato 2.4 (and later).
        /// </summary>
        /// <seealso cref="IQuadatoExportable.QuadatoExport"/>
        public BooleanProperty QuadatoExport
        {
            get
            {
                try
                {
                    // The connector is looked up again on each read, so a deleted occurrence
                    // raises an exception here rather than returning an old flag.
                    OccConnector hpdOccConnector = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    BooleanProperty propertyObject = new BooleanProperty(hpdOccConnector.P8Exportable);
                    this.HpdAccessEnd(hpdOccConnector);

                    return propertyObject;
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
                    // Because this is inside the try, a null argument is converted by
                    // ExceptionResolver, like the other failures in this setter.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccConnector hpdOccConnector = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    #region Handle Modification History
                    // Must be read before SetValue, otherwise the old and new values would match.
                    // Example: stored true and value false gives deeper true and current false.
                    bool deeper = hpdOccConnector.P8Exportable;
                    bool current = (bool)value.Value;
                    System.Reflection.PropertyInfo p = hpdOccConnector.GetType().GetProperty("P8Exportable");
                    p.SetValue(hpdOccConnector, current);
                    // When P8Exportable has no EditorAttribute, inherited ones included, an empty
                    // string is passed in place of its name as the last argument.
                    Object[] atts = p.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string modifiedPropertyName = p.Name;
                    if (atts == null || atts.Length == 0)
                        modifiedPropertyName = string.Empty;

                    // Runs after the write, with the property name, the old and new values, and
                    // the name or empty string chosen above.
                    this.InvokePropertyStorageCommand(hpdOccConnector, p.Name, deeper, current, modifiedPropertyName);
                    #endregion

                    this.HpdAccessEnd(hpdOccConnector);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// The preferred coating of the rendered part.
        /// </summary>
        /// <seealso cref="ILibConnectableObject.PreferredPlating"/>
        public TextProperty PreferredCoating
        {
            get
            {
                try
                {
                    OccConnector hpdOccConnector = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The API name PreferredCoating reads the core PreferedPlating value, and
                    // there is no setter.
                    TextProperty propertyObject = new TextProperty(hpdOccConnector.PreferedPlating);
                    this.HpdAccessEnd(hpdOccConnector);

                    return propertyObject;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// The minimum outer diameter of the cavity.
        /// </summary>
        /// <seealso cref="ICavity.CavityDiameter"/>
        public LengthProperty CavitySize
        {
            get
            {
                try
                {
                    OccConnector hpdOccConnector = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // CavitySize is read from the connector and has no setter.
                    LengthProperty propertyObject = new LengthProperty(hpdOccConnector.CavitySize);
                    this.HpdAccessEnd(hpdOccConnector);

                    return propertyObject;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Only the ID is kept. An ID that does not resolve is first reported when a property calls
        /// HpdAccessBegin.
        /// </summary>
        internal OccWsConnectableObject(string id)
            : base(id)
        {
        }

        internal OccConnector HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // This runs before the lookup, so an uninitialized API is reported even when the ID is
            // valid.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // The as-cast returns null both for an unknown ID and for an occurrence that is not an
            // OccConnector, so both give ObjectInvalidException.
            OccConnector hpdOccConnector = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccConnector;

            // The null test precedes the registration check because that check reads
            // ParentOrganizer. A connector that is found but no longer registered is reported as
            // deleted.
            if (hpdOccConnector == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            else if (!hpdOccConnector.ParentOrganizer.IsOccRegistered(hpdOccConnector))
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");

            return hpdOccConnector;
        }
    }
}
