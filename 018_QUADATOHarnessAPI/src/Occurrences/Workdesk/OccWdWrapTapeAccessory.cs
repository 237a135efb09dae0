/*
 * Exposes a wrap-tape accessory occurrence through the API by resolving the project-core
 * OccWrapTapeEC object for the stored ID and reading or writing its values. Getters run
 * HpdAccessBegin, read the value, call HpdAccessEnd and wrap the value in an API property type.
 * Every exception is passed to ExceptionResolver.ResolveAllExceptions, and the exception it
 * returns is thrown. The setters for Length, OverlappingLength and OverlapRatio write the core
 * property by reflection. They then hand the old and new ValueHolder to
 * InvokePropertyStorageCommand, so each change is recorded together with its previous value.
 * Color, Width and Thickness are read-only.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Reflection;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    public class OccWdWrapTapeAccessory : BaseWdAccessoryOccurrence, IOccWrapTapeAccessory
    {
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get => this.GetUserDefinedProperties();
            set => this.SetUserDefinedProperties(value);
        }
        /// <summary>
        /// Wraps the core PG_Color value in a new ColorProperty on each call.
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                try
                {
                    OccWrapTapeEC hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    ColorProperty Result = new ColorProperty(hpdObject.PG_Color);
                    HpdAccessEnd(hpdObject);
                    return Result;
                }
                catch (Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }
        /// <summary>
        /// Both reading and writing use the core Length_VHRW member.
        /// </summary>
        public LengthProperty Length
        {
            get
            {
                try
                {
                    OccWrapTapeEC hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    LengthProperty Result = new LengthProperty(hpdObject.Length_VHRW);
                    HpdAccessEnd(hpdObject);
                    return Result;
                }
                catch (Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
            set
            {
                try
                {
                    // Null is rejected first, because GetValueHolder is called on the value two
                    // lines later.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccWrapTapeEC hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // The old value must be read before SetValue runs; otherwise the storage
                    // command would receive the new value as both before and now.
                    Core.Props.ValueHolder before = hpdObject.Length_VHRW;
                    Core.Props.ValueHolder now = value.GetValueHolder();
                    // The property is found by its exact name on the runtime type. If that name
                    // stops matching a public property, GetProperty returns null and SetValue
                    // throws, and the catch below converts that exception.
                    var propInfo = hpdObject.GetType().GetProperty("Length_VHRW");
                    propInfo.SetValue(hpdObject, now);
                    // The last argument to InvokePropertyStorageCommand is the property name when
                    // an EditorAttribute is found and an empty string otherwise. For example,
                    // Length_VHRW without the attribute gives (hpdObject, "Length_VHRW", before,
                    // now, "").
                    var xmlEditAttr = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string name = propInfo.Name;
                    if (xmlEditAttr == null || xmlEditAttr.Length == 0)
                    {
                        name = string.Empty;
                    }
                    // The command runs after the write, so the core object already holds now when
                    // it is invoked.
                    InvokePropertyStorageCommand(hpdObject, propInfo.Name, before, now, name);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }
        /// <summary>
        /// Width reads Width_VH and has no setter, unlike Length.
        /// </summary>
        public LengthProperty Width
        {
            get
            {
                try
                {
                    OccWrapTapeEC hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    LengthProperty Result = new LengthProperty(hpdObject.Width_VH);
                    HpdAccessEnd(hpdObject);
                    return Result;
                }
                catch (Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }
        /// <summary>
        /// Backed by OverlapL_VH. The setter follows the same reflection and storage-command steps
        /// as Length.
        /// </summary>
        public LengthProperty OverlappingLength
        {
            get
            {
                try
                {
                    OccWrapTapeEC hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    LengthProperty Result = new LengthProperty(hpdObject.OverlapL_VH);
                    HpdAccessEnd(hpdObject);
                    return Result;
                }
                catch (Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccWrapTapeEC hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    Core.Props.ValueHolder before = hpdObject.OverlapL_VH;
                    Core.Props.ValueHolder now = value.GetValueHolder();
                    // This string must name the same member read into before, so that the old
                    // value, the new value and the reported name all refer to one property.
                    var propInfo = hpdObject.GetType().GetProperty("OverlapL_VH");
                    propInfo.SetValue(hpdObject, now);
                    var xmlEditAttr = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string name = propInfo.Name;
                    if (xmlEditAttr == null || xmlEditAttr.Length == 0)
                    {
                        name = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, propInfo.Name, before, now, name);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }
        /// <summary>
        /// A percentage backed by OverlapP_VH, set in the same way as the two lengths.
        /// </summary>
        public PercentProperty OverlapRatio
        {
            get
            {
                try
                {
                    OccWrapTapeEC hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    PercentProperty Result = new PercentProperty(hpdObject.OverlapP_VH);
                    HpdAccessEnd(hpdObject);
                    return Result;
                }
                catch (Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccWrapTapeEC hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    Core.Props.ValueHolder before = hpdObject.OverlapP_VH;
                    Core.Props.ValueHolder now = value.GetValueHolder();
                    var propInfo = hpdObject.GetType().GetProperty("OverlapP_VH");
                    propInfo.SetValue(hpdObject, now);
                    var xmlEditAttr = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string name = propInfo.Name;
                    if (xmlEditAttr == null || xmlEditAttr.Length == 0)
                    {
                        name = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, propInfo.Name, before, now, name);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }
        /// <summary>
        /// Thickness reads the core Thickness value and has no setter.
        /// </summary>
        public LengthProperty Thickness
        {
            get
            {
                try
                {
                    OccWrapTapeEC hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    LengthProperty Result = new LengthProperty(hpdObject.Thickness);
                    HpdAccessEnd(hpdObject);
                    return Result;
                }
                catch (Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }

        /// <summary>
        /// The constructor is internal, so these wrappers are created only from inside this
        /// assembly. The id is handed to the base class.
        /// </summary>
        internal OccWdWrapTapeAccessory(string id) : base(id)
        {
        }
        /// <summary>
        /// Checks the API state, looks up _ID, and requires an OccWrapTapeEC that is still
        /// registered with its parent organizer, throwing a distinct exception for each failure. A
        /// missing ID and an occurrence of another type both fail the null check. That check must
        /// come before ParentOrganizer is read.
        /// </summary>
        internal OccWrapTapeEC HpdAccessBegin(Common.Enums.ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            OccWrapTapeEC hpdObject = SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccWrapTapeEC;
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
        /// Copies the core object's ID back into _ID after a successful access. A null argument is
        /// ignored.
        /// </summary>
        internal void HpdAccessEnd(OccWrapTapeEC hpdObject)
        {
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
    }
}
