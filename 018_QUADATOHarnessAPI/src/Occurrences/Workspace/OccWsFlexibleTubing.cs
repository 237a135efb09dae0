/*
 * Exposes one flexible tubing occurrence of the workspace through the API: outside and inside
 * diameter and bending radius factor are read-only, and fill ratio can be read and written. The
 * object keeps only an occurrence ID. Each property call resolves that ID to the live
 * OccFlexTubing with HpdAccessBegin, reads or writes one value holder, then calls HpdAccessEnd to
 * copy the occurrence's current ID back. Any exception raised inside a property is passed to
 * ExceptionResolver.ResolveAllExceptions, and what it returns is thrown instead.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    public class OccWsFlexibleTubing
        : BaseWsSurfaceProtection
        , IOccFlexibleTubing
    {
        /// <summary>
        /// Both directions delegate to GetUserDefinedProperties and SetUserDefinedProperties, so
        /// nothing is cached in this object.
        /// </summary>
        public override System.Collections.Generic.IList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties {
            get { return this.GetUserDefinedProperties(); }
            set { this.SetUserDefinedProperties(value); }
        }

        /// <summary>
        /// Outside diameter of a flexible flex tubing.
        /// </summary>
        public LengthProperty OutsideDiameter
        {
            get
            {
                LengthProperty result;
                // HpdAccessEnd runs only when the read succeeds; if the lookup or the wrapping
                // throws, _ID keeps its old value and the caller receives the resolved exception.
                try
                {
                    OccFlexTubing objectToRead = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new LengthProperty(objectToRead.OutsideDiameter_VH);
                    HpdAccessEnd(objectToRead);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return result;
            }
        }

        public LengthProperty InsideDiameter
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccFlexTubing objectToRead = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Same read pattern as OutsideDiameter, but the value comes from
                    // InnerDiameter_VH.
                    result = new LengthProperty(objectToRead.InnerDiameter_VH);
                    HpdAccessEnd(objectToRead);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return result;
            }
        }

        public DecimalProperty MinBendingRadiusFactor
        {
            get
            {
                DecimalProperty result;
                try
                {
                    OccFlexTubing objectToRead = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Comes back as a DecimalProperty rather than a LengthProperty, read from
                    // MinBendRadius_VH.
                    result = new DecimalProperty(objectToRead.MinBendRadius_VH);
                    HpdAccessEnd(objectToRead);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return result;
            }
        }

        public PercentProperty FillRatio
        {
            get
            {
                PercentProperty result;
                try
                {
                    OccFlexTubing objectToRead = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // FillRatio maps to FillRatioMax_VH, the one value of this class that also has
                    // a setter.
                    result = new PercentProperty(objectToRead.FillRatioMax_VH);
                    HpdAccessEnd(objectToRead);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return result;
            }

            set
            {
                try
                {
                    // A null value fails before SetValue runs, either here or at
                    // value.GetValueHolder(), so the occurrence is left unchanged.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccFlexTubing objectToWriteTo = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old holder must be captured before SetValue replaces it; otherwise the
                    // storage command would get the new holder as both old and new value.
                    ValueHolder beforeChange = objectToWriteTo.FillRatioMax_VH;
                    ValueHolder afterChange = value.GetValueHolder();
                    PropertyInfo property = objectToWriteTo.GetType()
                                                           .GetProperty(nameof(objectToWriteTo.FillRatioMax_VH));

                    property.SetValue(objectToWriteTo, afterChange);

                    // The editor name equals the property name when the property carries an
                    // EditorAttribute, otherwise it is empty; with no attribute, the command gets
                    // "FillRatioMax_VH" and "".
                    object[] attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyEditor = property.Name;

                    if (attributes == null || attributes.Length == 0)
                        propertyEditor = string.Empty;

                    InvokePropertyStorageCommand(objectToWriteTo, property.Name, beforeChange, afterChange, propertyEditor);
                    HpdAccessEnd(objectToWriteTo);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }
        #region Internal

        internal OccWsFlexibleTubing(string id)
            : base(id)
        {
        }

        /// <summary>
        /// Every property call starts here. It throws HpdApiNotInitializedException while the API
        /// is not initialized, ObjectInvalidException when _ID matches nothing usable, and
        /// OccurrenceDeletedException when the parent organizer no longer registers the occurrence.
        /// </summary>
        internal OccFlexTubing HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // The as cast turns an occurrence of another kind under this ID into null, so it is
            // reported like a missing one.
            OccFlexTubing toReturn = BaseOccurrence.FindInstance(_ID) as OccFlexTubing;
            if (toReturn == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");

            if (!toReturn.ParentOrganizer.IsOccRegistered(toReturn))
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");

            return toReturn;
        }

        /// <summary>
        /// A null argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccFlexTubing hpdObject)
        {
            // set new UUID, since initial one could have been replaced during synchronization
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }
        #endregion
    }
}
