/*
 * Exposes one wrap tape occurrence of the workspace through the API: width and thickness are
 * read-only, while overlapping length and overlap ratio can be read and written. Each property
 * call resolves the stored occurrence ID to the live OccWrapTape with HpdAccessBegin, reads or
 * writes one value holder, then calls HpdAccessEnd to copy the current ID back. Both setters
 * follow the same steps: validate, capture the old holder, assign the new one by reflection, and
 * record the change through InvokePropertyStorageCommand. Exceptions are passed through
 * ExceptionResolver.ResolveAllExceptions before being thrown.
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
    public class OccWsWrapTape
        : BaseWsSurfaceProtection
        , IOccWrapTape
    {
        /// <summary>
        /// Delegates to GetUserDefinedProperties and SetUserDefinedProperties; nothing is cached
        /// here.
        /// </summary>
        public override System.Collections.Generic.IList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties {
            get { return this.GetUserDefinedProperties(); }
            set { this.SetUserDefinedProperties(value); }
        }

        /// <summary>
        /// Represents the width of wrapped surface used on wires.
        /// </summary>
        public LengthProperty Width
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccWrapTape objectToRead = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Width comes from Width_VH.
                    result = new LengthProperty(objectToRead.Width_VH);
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
        /// Represents the wire overlapping length of wrap tapes which are wrapped in helix.
        /// </summary>
        public LengthProperty OverlappingLength
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccWrapTape objectToRead = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The overlap is kept as two separate members, OverlapL_VH read here as a
                    // length and OverlapP_VH read by OverlapRatio as a percentage.
                    result = new LengthProperty(objectToRead.OverlapL_VH);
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
                    // A null value fails before SetValue, here or at value.GetValueHolder(), so
                    // the occurrence is not modified.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccWrapTape objectToWriteTo = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Must be read before SetValue below, or the storage command would get the new
                    // holder as both old and new.
                    ValueHolder beforeChange = objectToWriteTo.OverlapL_VH;
                    ValueHolder afterChange = value.GetValueHolder();
                    PropertyInfo property = objectToWriteTo.GetType()
                                                           .GetProperty(nameof(objectToWriteTo.OverlapL_VH));

                    // Writes only OverlapL_VH; nothing in this setter touches OverlapP_VH.
                    property.SetValue(objectToWriteTo, afterChange);

                    // The editor name is "OverlapL_VH" when the property has an EditorAttribute
                    // and empty otherwise.
                    object[] attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyEditor = property.Name;

                    if (attributes == null || attributes.Length == 0)
                        propertyEditor = string.Empty;

                    // Gets the property name, both holders and the editor name; _ID is refreshed
                    // only if this call returns normally.
                    InvokePropertyStorageCommand(objectToWriteTo, property.Name, beforeChange, afterChange, propertyEditor);
                    HpdAccessEnd(objectToWriteTo);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Represents the wire overlapping ratio of wrap tapes which are wrapped in helix.
        /// </summary>
        public PercentProperty OverlapRatio
        {
            get
            {
                PercentProperty result;
                try
                {
                    OccWrapTape objectToRead = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The ratio comes from OverlapP_VH and is wrapped as a PercentProperty.
                    result = new PercentProperty(objectToRead.OverlapP_VH);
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
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccWrapTape objectToWriteTo = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Captured before the assignment so the storage command can record the
                    // previous ratio.
                    ValueHolder beforeChange = objectToWriteTo.OverlapP_VH;
                    ValueHolder afterChange = value.GetValueHolder();
                    PropertyInfo property = objectToWriteTo.GetType()
                                                           .GetProperty(nameof(objectToWriteTo.OverlapP_VH));

                    property.SetValue(objectToWriteTo, afterChange);

                    // The editor lookup matches the OverlappingLength setter, here applied to
                    // OverlapP_VH.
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

        /// <summary>
        /// Thickness of a wound tape.
        /// </summary>
        public LengthProperty Thickness
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccWrapTape objectToRead = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Thickness is read from a member without the _VH suffix that the other values
                    // use.
                    result = new LengthProperty(objectToRead.Thickness);
                    HpdAccessEnd(objectToRead);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return result;
            }
        }
        #region Internal

        internal OccWsWrapTape(string id)
            : base(id)
        {
        }

        /// <summary>
        /// Throws HpdApiNotInitializedException, ObjectInvalidException or
        /// OccurrenceDeletedException, checked in that order, before any property value is read or
        /// written.
        /// </summary>
        internal OccWrapTape HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // An occurrence of another type under this ID becomes null and is reported as not
            // existing.
            OccWrapTape toReturn = BaseOccurrence.FindInstance(_ID) as OccWrapTape;
            if (toReturn == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");

            if (!toReturn.ParentOrganizer.IsOccRegistered(toReturn))
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");

            return toReturn;
        }

        /// <summary>
        /// A null argument keeps the old _ID.
        /// </summary>
        internal void HpdAccessEnd(OccWrapTape hpdObject)
        {
            // set new UUID, since initial one could have been replaced during synchronization
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }
        #endregion
    }
}
