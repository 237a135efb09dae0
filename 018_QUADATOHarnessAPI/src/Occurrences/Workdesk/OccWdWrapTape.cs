using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using HpdOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence;
using ApiOccurrence = QUADATO.Harness.API.Occurrences.Interfaces.IOccurrence;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// An instance of wrap tape.
    /// </summary>
    public class OccWdWrapTape : BaseWdSurfaceProtection, IOccWrapTape
    {
        /// <summary>
        /// Use this constructor to wrap an existing document/workdesk wrap tape using its ID. You can use this to read/modify architecture/electrical as well as 3D properties of an existing document instance.
        /// </summary>
        /// <param name="id">Unique ID of the Workdesk Wrap Tape.</param>
        internal OccWdWrapTape(string id) : base(id) { }

        #region Public - Properties

        /// <inheritdoc />  
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // User-defined properties go through the shared extension, as they do for the other
            // workdesk occurrences.
            get { return UserDefinedPropertiesExtension.GetUserDefinedProperties(this); }
            set { UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value); }
        }

        /// <summary>
        /// Gets the with of the protection.
        /// </summary>
        public LengthProperty Width
        {
            get
            {
                LengthProperty ret;
                try
                {
                    OccWrapTape hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // A read-only snapshot of the tape width value holder.
                    ret = new LengthProperty(hpdObject.Width_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return ret;
            }
        }

        /// <summary>
        /// Gets/Sets the overlap.
        /// </summary>
        public LengthProperty OverlappingLength
        {
            get
            {
                LengthProperty ret;
                try
                {
                    OccWrapTape hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // OverlappingLength is the overlap given as a length; OverlapRatio below is
                    // the same overlap given as a percentage.
                    ret = new LengthProperty(hpdObject.OverlapL_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return ret;
            }
            set
            {
                try
                {
                    // Rejects null before the document is accessed; value.GetValueHolder would
                    // fail on null.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccWrapTape hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old holder is kept so the storage command can record the previous
                    // overlap.
                    ValueHolder oldValue = hpdObject.OverlapL_VH;
                    ValueHolder newValue = value.GetValueHolder();
                    System.Reflection.PropertyInfo propInfo = hpdObject.GetType().GetProperty(nameof(hpdObject.OverlapL_VH));
                    // Only the length holder is set here; any link to OverlapP_VH is left to the
                    // document object.
                    propInfo.SetValue(hpdObject, newValue);
                    object[] _editorAttributes = propInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string description = propInfo.Name;
                    // The description is the property name only when the property carries an
                    // EditorAttribute; otherwise it is empty.
                    if (_editorAttributes == null || _editorAttributes.Length == 0)
                    {
                        description = string.Empty;
                    }
                    // The storage command is called after the value is already written, with both
                    // old and new holders.
                    InvokePropertyStorageCommand(hpdObject, propInfo.Name, oldValue, newValue, description);
                    // Refresh the cached ID in case the edit changed the occurrence ID.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    // Validation and document failures are converted to API exceptions; _ID is not
                    // refreshed on this path.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets/Sets the overlap ratio.
        /// </summary>
        public PercentProperty OverlapRatio
        {
            get
            {
                PercentProperty ret;
                try
                {
                    OccWrapTape hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ret = new PercentProperty(hpdObject.OverlapP_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return ret;
            }
            set
            {
                try
                {
                    // Same flow as OverlappingLength, but writes the percentage holder.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccWrapTape hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ValueHolder oldValue = hpdObject.OverlapP_VH;
                    ValueHolder newValue = value.GetValueHolder();
                    System.Reflection.PropertyInfo propInfo = hpdObject.GetType().GetProperty(nameof(hpdObject.OverlapP_VH));
                    // Only the percentage holder is set directly.
                    propInfo.SetValue(hpdObject, newValue);
                    object[] _editorAttributes = propInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string description = propInfo.Name;
                    if (_editorAttributes == null || _editorAttributes.Length == 0)
                    {
                        description = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, propInfo.Name, oldValue, newValue, description);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets the take tape thickness.
        /// </summary>
        public LengthProperty Thickness
        {
            get
            {
                LengthProperty ret;
                try
                {
                    OccWrapTape hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Thickness has only a getter.
                    ret = new LengthProperty(hpdObject.Thickness);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return ret;
            }
        }
        #endregion

        #region Public - Stuff Accessing HPD

        /// <summary>
        /// Gets the associated HPD object, and checks the validity of the occurrence
        /// before returning the HPD object.
        /// </summary>
        /// <param name="dataRequest">Whether the caller plans to modify the HPD object,
        /// or just use it for reading purposes.</param>
        /// <remarks>
        /// Users should call <see cref="HpdAccessEnd"/> when they are done with accessing
        /// or modifying the HPD object.    
        /// </remarks>
        /// <returns></returns>
        internal OccWrapTape HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Fails fast unless the API is initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // A wrong-type ID casts to null and is reported as not existing.
            OccWrapTape hpdObject = SelfControler<HpdOccurrence>.FindInstance(_ID) as OccWrapTape;

            // At this point the object should be valid, unless it was deleted.

            // Does a document object with this ID exist?
            if (hpdObject == null)
                throw new ObjectInvalidException(string.Format("Occurrence with this ID ({0}) does not exist.", _ID));

            // Is it registered (i.e. not deleted)?
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
                throw new OccurrenceDeletedException(string.Format("Occurrence ({0}) is deleted from this document. It is no more valid.", _ID));

            return hpdObject;
        }

        /// <summary>
        /// Call this when done with the HPD object.
        /// </summary>
        /// <param name="hpdObject">The internal object.</param>
        /// <remarks>
        /// This is important so that the occurrence ID is updated (in case it got changed while modifying its properties).
        /// </remarks>
        internal void HpdAccessEnd(OccWrapTape hpdObject)
        {
            // Null is ignored; otherwise _ID follows any ID change made during the edit.
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }
        #endregion
    }
}
