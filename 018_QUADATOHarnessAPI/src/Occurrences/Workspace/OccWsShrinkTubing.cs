/*
 * Exposes one shrink tubing occurrence of the workspace through the API: diameter and shrink
 * diameter are read-only, and length correction can be read and written. Each property call
 * resolves the stored occurrence ID to the live OccShrinkTubing with HpdAccessBegin, reads or
 * writes one value, then calls HpdAccessEnd to copy the current ID back. A write assigns the new
 * value holder by reflection and then passes old and new holders to InvokePropertyStorageCommand.
 * Exceptions are routed through ExceptionResolver.ResolveAllExceptions before being thrown.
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
    public class OccWsShrinkTubing
        : BaseWsSurfaceProtection
        , IOccShrinkTubing
    {
        /// <summary>
        /// Delegates to GetUserDefinedProperties and SetUserDefinedProperties without caching.
        /// </summary>
        public override System.Collections.Generic.IList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties {
            get { return this.GetUserDefinedProperties(); }
            set { this.SetUserDefinedProperties(value); }
        }

        public LengthProperty Diameter
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccShrinkTubing objectToRead = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Diameter is read from BeforeShrink, not from a member named Diameter.
                    result = new LengthProperty(objectToRead.BeforeShrink);
                    HpdAccessEnd(objectToRead);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return result;
            }
        }

        public LengthProperty ShrinkDiameter
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccShrinkTubing objectToRead = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Same read pattern; this value comes from ShrinkDiameter.
                    result = new LengthProperty(objectToRead.ShrinkDiameter);
                    HpdAccessEnd(objectToRead);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return result;
            }
        }

        /// <summary>
        /// Represents the length correction of shrink tubings.
        /// </summary>
        public PercentProperty LengthCorrection
        {
            get
            {
                PercentProperty result;
                try
                {
                    OccShrinkTubing objectToRead = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // LengthCorrection is wrapped as a PercentProperty, while both diameters are
                    // LengthProperty values.
                    result = new PercentProperty(objectToRead.LengthCorrection);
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
                    // A null value fails before SetValue runs, here or at value.GetValueHolder(),
                    // so the occurrence stays unchanged.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccShrinkTubing objectToWriteTo = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Read before the reflective assignment below, so the storage command still
                    // receives the previous holder.
                    ValueHolder beforeChange = objectToWriteTo.LengthCorrection;
                    ValueHolder afterChange = value.GetValueHolder();
                    // nameof keeps the reflected name tied to the LengthCorrection member, and the
                    // PropertyInfo also serves to read its EditorAttribute.
                    PropertyInfo property = objectToWriteTo.GetType()
                                                           .GetProperty(nameof(objectToWriteTo.LengthCorrection));

                    property.SetValue(objectToWriteTo, afterChange);

                    // The editor name is "LengthCorrection" when the property carries an
                    // EditorAttribute, otherwise an empty string.
                    object[] attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyEditor = property.Name;

                    if (attributes == null || attributes.Length == 0)
                        propertyEditor = string.Empty;

                    // The new holder is already on the occurrence when this runs; _ID is refreshed
                    // only if the command does not throw.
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

        internal OccWsShrinkTubing(string id)
            : base(id)
        {
        }

        /// <summary>
        /// Throws HpdApiNotInitializedException, ObjectInvalidException or
        /// OccurrenceDeletedException, in that order of checks, before any value is touched.
        /// </summary>
        internal OccShrinkTubing HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // A non-shrink-tubing occurrence under this ID becomes null and is reported as not
            // existing.
            OccShrinkTubing toReturn = BaseOccurrence.FindInstance(_ID) as OccShrinkTubing;
            if (toReturn == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");

            if (!toReturn.ParentOrganizer.IsOccRegistered(toReturn))
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");

            return toReturn;
        }

        /// <summary>
        /// Null leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccShrinkTubing hpdObject)
        {
            // set new UUID, since initial one could have been replaced during synchronization
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }
        #endregion
    }
}
