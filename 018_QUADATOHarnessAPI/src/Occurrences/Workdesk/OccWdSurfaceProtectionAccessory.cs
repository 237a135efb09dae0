/*
 * Exposes a Workdesk surface protection accessory through an ID-only wrapper around the
 * OccSurfaceProtectionEC core object. Color is read-only and taken from PG_Color, while Length
 * reads and writes the core Length_VHRW value holder. Each access brackets its work between
 * HpdAccessBegin, which checks API state, existence, type and registration, and HpdAccessEnd,
 * which refreshes the stored ID. Failures are converted by ExceptionResolver and rethrown.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.API.ApiProperties;
using System.Reflection;
using Constants = QUADATO.Harness.API.Common.Constants;
using System.Collections.Generic;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.API.LibraryParts;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Represents a harness for creating, accessing, and modifying 3D surface occurrences that include accessories such as surface protection in the system.
    /// </summary>
    public class OccWdSurfaceProtectionAccessory : BaseWdAccessoryOccurrence, IOccSurfaceProtectionAccessory
    {
        /// <summary>
        /// Gets or sets the collection of user-defined properties.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get { return Common.UserDefinedPropertiesExtension.GetUserDefinedProperties(this); }
            set { Common.UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value); }
        }

        ///<summary>
        /// Gets the color of surface properties (for example in case of surface protection).
        ///</summary>
        public ColorProperty Color
        {
            get
            {
                ColorProperty apiObject;

                try
                {
                    OccSurfaceProtectionEC hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Color has no setter here, so PG_Color cannot be changed through this
                    // property.
                    apiObject = new ColorProperty(hpdObject.PG_Color);
                    
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    // Every failure inside the try, including the guard exceptions, is passed to
                    // ExceptionResolver, and its result is thrown instead.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return apiObject;
            }
        }

        ///<summary>
        /// Gets or sets the length of surface properties (for example in case of surface protection or ducts).
        ///</summary>
        public LengthProperty Length
        {
            get
            {
                LengthProperty apiObject;

                try
                {
                    OccSurfaceProtectionEC hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The core length is a ValueHolder wrapped into a LengthProperty; the setter
                    // converts back with GetValueHolder.
                    apiObject = new LengthProperty(hpdObject.Length_VHRW);
                    
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return apiObject;
            }
            set
            {
                try
                {
                    // Null is rejected before any lookup, so it never reaches GetValueHolder.
                    Validations.ValidateNonNullArguments(() => value);

                    OccSurfaceProtectionEC hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old holder is captured before SetValue so that both states reach
                    // InvokePropertyStorageCommand.
                    ValueHolder oldValue = hpdObject.Length_VHRW;
                    ValueHolder newValue = value.GetValueHolder();
                    PropertyInfo property = hpdObject.GetType().GetProperty(nameof(OccSurfaceProtectionEC.Length_VHRW));
                    property.SetValue(hpdObject, newValue);
                    // The fifth argument is the property name only when Length_VHRW carries an
                    // EditorAttribute, directly or inherited; otherwise it is an empty string.
                    // property.Name is always passed as the second argument.
                    object[] attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyName = property.Name;
                    if (attributes == null || attributes.Length == 0)
                        propertyName = String.Empty;
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, propertyName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Keeps only the ID; Color and Length resolve the core object again on every call, so no
        /// values are cached here.
        /// </summary>
        internal OccWdSurfaceProtectionAccessory(string id) :
            base(id)
        {

        }

        /// <summary>
        /// Guards run in order: an initialized API, then an object of type OccSurfaceProtectionEC
        /// under _ID, then registration with its ParentOrganizer. A different core type yields null
        /// through the as cast.
        /// </summary>
        internal OccSurfaceProtectionEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            OccSurfaceProtectionEC hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccSurfaceProtectionEC;
            if (hpdObject == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");

            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");

            return hpdObject;
        }

        /// <summary>
        /// Called at the end of each successful access to adopt the core object's current ID; null
        /// leaves _ID alone.
        /// </summary>
        internal void HpdAccessEnd(OccSurfaceProtectionEC hpdObject)
        {
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }
    }
}
