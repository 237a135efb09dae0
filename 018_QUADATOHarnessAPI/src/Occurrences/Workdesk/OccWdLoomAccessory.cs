/*
 * Exposes a loom occurrence of the workdesk, such as a tube or tape, backed by the project-core
 * OccLoomEC that shares this wrapper's _ID. Color, length, wall thickness and maximal diameter are
 * read between HpdAccessBegin and HpdAccessEnd, and any exception is rethrown as what
 * ExceptionResolver.ResolveAllExceptions returns. Length is the only writable property: its setter
 * assigns a ValueHolder to the core property Length_VHRW through reflection, then passes the old
 * and new holders to InvokePropertyStorageCommand.
 */
using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Reflection;
using System.ComponentModel;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// This class wraps a loom occurrence in the workdesk part of the project. A loom can be a tube, a tape, etc.
    /// </summary>
    public class OccWdLoomAccessory : BaseWdAccessoryOccurrence, IOccLoomAccessory
    {
        /// <summary>
        /// The collection of all user defined properties associated with this occurrence in the workdesk.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                return this.GetUserDefinedProperties();
            }
            set
            {
                this.SetUserDefinedProperties(value);
            }
        }

        /// <summary>
        /// The coloring of the loom.
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                ColorProperty result;
                try
                {
                    OccLoomEC hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Color comes from the core value PG_Color, wrapped without conversion.
                    result = new ColorProperty(hpdObject.PG_Color);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception serverException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(serverException, null);
                }
                return result;
            }
        }

        /// <summary>
        /// The length of the loom.
        /// </summary>
        public LengthProperty Length
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccLoomEC hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The getter and the setter below both use the core property Length_VHRW, so
                    // the setter writes exactly the value this getter reads.
                    result = new LengthProperty(hpdObject.Length_VHRW);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception serverException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(serverException, null);
                }
                return result;
            }
            set
            {
                try
                {
                    // Validation runs inside the try, so a null LengthProperty is also reported
                    // through ExceptionResolver.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccLoomEC hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Taken before SetValue, so it refers to the value held before the change,
                    // which the storage command needs as its old value.
                    ValueHolder oldValueHolder = hpdObject.Length_VHRW;
                    // The length is stored as the ValueHolder that GetValueHolder returns, not as
                    // a raw number.
                    ValueHolder valueHolder = value.GetValueHolder();
                    PropertyInfo lengthPropInfo = hpdObject.GetType().GetProperty("Length_VHRW");
                    lengthPropInfo.SetValue(hpdObject, valueHolder);
                    object[] customAttributes = lengthPropInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyDataProviderName = lengthPropInfo.Name;
                    // With an EditorAttribute on Length_VHRW, the provider name is "Length_VHRW";
                    // without one it is empty, while the command still gets "Length_VHRW" as the
                    // property name.
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        propertyDataProviderName = string.Empty;
                    }
                    // Runs only after SetValue succeeded; if any earlier step throws, no command
                    // is invoked and HpdAccessEnd is skipped.
                    this.InvokePropertyStorageCommand(hpdObject, lengthPropInfo.Name, oldValueHolder, valueHolder, propertyDataProviderName);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception serverException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(serverException, null);
                }
            }
        }

        /// <summary>
        /// The wall thickness of the loom.
        /// </summary>
        public LengthProperty Thickness
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccLoomEC hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new LengthProperty(hpdObject.Thickness_VH);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception serverException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(serverException, null);
                }
                return result;
            }
        }

        /// <summary>
        /// The maximum inner diameter.
        /// </summary>
        public LengthProperty MaximalDiameter
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccLoomEC hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // MaximalDiameter reads the core MaxDiameter value directly.
                    result = new LengthProperty(hpdObject.MaxDiameter);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception serverException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(serverException, null);
                }
                return result;
            }
        }

        internal OccWdLoomAccessory(string id) : base(id)
        {
        }

        /// <summary>
        /// Fails with HpdApiNotInitializedException, ObjectInvalidException or
        /// OccurrenceDeletedException, checked in that order. An object under _ID that is not an
        /// OccLoomEC counts as missing because of the as-cast.
        /// </summary>
        internal OccLoomEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.", null);
            }
            OccLoomEC occLoomEC = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccLoomEC;
            if (occLoomEC == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.", null);
            }
            if (!occLoomEC.ParentOrganizer.IsOccRegistered(occLoomEC))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.", null);
            }
            return occLoomEC;
        }

        /// <summary>
        /// Writes the core object's ID back into _ID; a null argument is ignored.
        /// </summary>
        internal void HpdAccessEnd(OccLoomEC hpdObject)
        {
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
    }
}
