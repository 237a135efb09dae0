/*
 * Wraps a core OccFlexTubing, found by ID, exposing its diameters and minimum bend radius factor
 * read-only and its maximum fill ratio read-write. Accessors other than UserDefinedProperties
 * bracket their work between HpdAccessBegin and HpdAccessEnd. HpdAccessBegin validates the API
 * state, the ID and registration, and HpdAccessEnd refreshes the stored ID. Those accessors send
 * any exception through ExceptionResolver. The fill-ratio setter passes the old and new values to
 * InvokePropertyStorageCommand.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using HpdOccurrences=QUADATO.Harness.ProjectCore.Occurrences;
using HpdBaseOccurrence=QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    ///     Represents an occurrence of a flexible tubing in the given workdesk.
    /// </summary>
    public class OccWdFlexibleTubing : BaseWdSurfaceProtection, IOccFlexibleTubing
    {
        internal OccWdFlexibleTubing(String id) : base(id) { }

        /// <inheritdoc/>
        public override IList<UserDefinedProperty> UserDefinedProperties 
        { 
            // Delegates directly to GetUserDefinedProperties and SetUserDefinedProperties, without
            // lookup, null checks or exception resolution here.
            get
            {
                var propertyResult = this.GetUserDefinedProperties();
                return propertyResult;
            }
            set
            {
                
                this.SetUserDefinedProperties(value);                
            }
        }


        /// <inheritdoc/>
        public LengthProperty OutsideDiameter
        {
            // Read-only: wraps the core OutsideDiameter_VH value in a LengthProperty; there is no
            // setter.
            get
            {
                LengthProperty propertyResult;
                try
                {
                    // Get current value
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    propertyResult = new LengthProperty(hpdObject.OutsideDiameter_VH);

                    // Leave wrapper object
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {

                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return propertyResult;  
            }
        }


        /// <inheritdoc/>
        public LengthProperty InsideDiameter
        {
            // Built from InnerDiameter_VH on the core object, despite the API name InsideDiameter;
            // read-only.
            get
            {
                LengthProperty propertyResult;
                try
                {
                    // Get current value
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    propertyResult = new LengthProperty(hpdObject.InnerDiameter_VH);

                    // Leave wrapper object
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {

                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return propertyResult;  
            }
        }


        /// <inheritdoc/>
        public DecimalProperty MinBendingRadiusFactor
        {
            // Wraps MinBendRadius_VH as a DecimalProperty rather than a LengthProperty; read-only.
            get
            {
                DecimalProperty propertyResult;
                try
                {
                    // Get current value
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    propertyResult = new DecimalProperty(hpdObject.MinBendRadius_VH);

                    // Leave wrapper object
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {

                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return propertyResult;
            }
        }

        /// <inheritdoc/>
        public PercentProperty FillRatio
        {
            // Reads FillRatioMax_VH from the core object and returns it as a PercentProperty.
            get
            {
                PercentProperty propertyResult;
                try
                {
                    // Get current value
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    propertyResult = new PercentProperty(hpdObject.FillRatioMax_VH);

                    // Leave wrapper object
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return propertyResult;
            }
            set
            {
                try
                {
                    // Checked first and inside the try, so a null value is rejected before the
                    // core object is looked up, and the rejection goes through ExceptionResolver.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    // Get current value
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Read before the assignment, so the storage command receives the value that
                    // was in place before the change.
                    var oldValue = hpdObject.FillRatioMax_VH;
                    // GetValueHolder turns the API percent into the value that is assigned to
                    // FillRatioMax_VH.
                    var newValue = value.GetValueHolder();
                                  
                    var propertyInfo = hpdObject.GetType().GetProperty("FillRatioMax_VH");
                    propertyInfo.SetValue(hpdObject, newValue);

                    // Example: if FillRatioMax_VH carries an EditorAttribute, the last argument to
                    // the storage command is "FillRatioMax_VH"; otherwise it is String.Empty.
                    object[] attrs = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string propertyName = propertyInfo.Name;

                    if (attrs == null || attrs.Length == 0)
                        propertyName = String.Empty;

                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, propertyName);

                    // Leave wrapper object
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Makes the same three checks as the other workdesk wrappers: an initialized API, an ID
        /// that resolves to an OccFlexTubing, and registration with its ParentOrganizer. An
        /// occurrence of the wrong type fails the cast and is reported as not existing.
        /// </summary>
        internal HpdOccurrences.Designer.OccFlexTubing HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            var hpdObject = SelfControler<HpdBaseOccurrence>.FindInstance(this._ID) as 
                            HpdOccurrences.Designer.OccFlexTubing;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Copies the core ID back into _ID after a successful access; a null argument leaves _ID
        /// unchanged.
        /// </summary>
        internal void HpdAccessEnd(HpdOccurrences.Designer.OccFlexTubing hpdObject)
        {
            if (hpdObject != null)
                this._ID = hpdObject.ID;
        }
    }
}
