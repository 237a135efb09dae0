/*
 * Exposes a wrap tape occurrence to API callers by its string ID. Color, width and thickness are
 * read-only. Length, overlapping length and overlap ratio can be read and written. Every accessor
 * follows the same cycle: HpdAccessBegin checks the API state and resolves _ID to a registered
 * OccWrapTapeEC. One property is then read or written. HpdAccessEnd copies the element's ID back
 * into _ID. The three setters share one write sequence: capture the old holder, assign the new one
 * by reflection, then hand the property name, both values and an editor name to
 * InvokePropertyStorageCommand. Any exception is converted by
 * ExceptionResolver.ResolveAllExceptions before it is thrown.
 */
using QUADATO.Harness.API.Occurrences.Interfaces;
using ProjectCoreHO = QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.ApiProperties;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// Represents an occurrence object for a wrap tape accessory.
    /// </summary>
    public class OccWsWrapTapeAccessory : BaseWsAccessoryOccurrence, IOccWrapTapeAccessory
    {
        /// <summary>
        ///  Gets or sets the additional user-defined properties list.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // User-defined properties are delegated to a shared extension helper with this
            // occurrence as the argument, so they skip the HpdAccessBegin cycle used by the typed
            // properties.
            get { return Common.UserDefinedPropertiesExtension.GetUserDefinedProperties(this); }
            set { Common.UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value); }
        }


        /// <summary>
        /// Gets the color of the wrap tape element.
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                try
                {
                    // A failure in HpdAccessBegin skips HpdAccessEnd, which leaves _ID unchanged.
                    ProjectCoreHO.Designer.OccWrapTapeEC hpdElement = HpdAccessBegin(ApiDataReaderRequest.Common);

                    ColorProperty retVal = new ColorProperty(hpdElement.PG_Color);

                    HpdAccessEnd(hpdElement);

                    return retVal;
                }
                catch (System.Exception exc)
                { throw Exceptions.ExceptionResolver.ResolveAllExceptions(exc); }
            }
        }

        /// <summary>
        /// Gets or sets the length of the wrap tape element.
        /// </summary>
        public LengthProperty Length
        {
            get
            {
                try
                {
                    ProjectCoreHO.Designer.OccWrapTapeEC hpdElement = HpdAccessBegin(ApiDataReaderRequest.Common);

                    LengthProperty retVal = new LengthProperty(hpdElement.Length_VHRW);

                    HpdAccessEnd(hpdElement);

                    return retVal;
                }
                catch (System.Exception exc)
                { throw Exceptions.ExceptionResolver.ResolveAllExceptions(exc); }
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });

                    // The element is resolved only after the value passes the non-null check, so
                    // no core property is read for a rejected argument.
                    ProjectCoreHO.Designer.OccWrapTapeEC hpdElement = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The prior holder is captured before the reflective write so the storage
                    // command receives both the value before the change and the value after it.
                    Core.Props.ValueHolder oldValue = hpdElement.Length_VHRW;
                    Core.Props.ValueHolder newValue = value.GetValueHolder();

                    // The property name string must match the core element's Length_VHRW property
                    // exactly. The same name, taken from the PropertyInfo, is passed to the
                    // storage command.
                    PropertyInfo prop = hpdElement.GetType().GetProperty("Length_VHRW");
                    prop.SetValue(hpdElement, newValue);

                    // If Length_VHRW carries an EditorAttribute, directly or by inheritance, its
                    // own name is sent as the editor name. If not, an empty string is sent.
                    object[] attrib = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string attribEditorName = prop.Name;
                    if (attrib == null || attrib.Length == 0)
                        attribEditorName = string.Empty;

                    InvokePropertyStorageCommand(hpdElement, prop.Name, oldValue, newValue, attribEditorName);

                    HpdAccessEnd(hpdElement);
                }
                catch (System.Exception exc)
                { throw Exceptions.ExceptionResolver.ResolveAllExceptions(exc); }
            }
        }

        /// <summary>
        /// Gets the width of the wrap tape element.
        /// </summary>
        public LengthProperty Width
        {
            get
            {
                try
                {
                    ProjectCoreHO.Designer.OccWrapTapeEC hpdElement = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Width is exposed as read-only, with no setter, and is wrapped from Width_VH.
                    LengthProperty retVal = new LengthProperty(hpdElement.Width_VH);

                    HpdAccessEnd(hpdElement);

                    return retVal;
                }
                catch (System.Exception exc)
                { throw Exceptions.ExceptionResolver.ResolveAllExceptions(exc); }
            }
        }

        /// <summary>
        /// Gets or sets the overlapping length of the wrap tape element.
        /// </summary>
        public LengthProperty OverlappingLength
        {
            get
            {
                try
                {
                    ProjectCoreHO.Designer.OccWrapTapeEC hpdElement = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // OverlappingLength maps to OverlapL_VH, which is different from the ratio in
                    // OverlapP_VH, even though both describe overlap.
                    LengthProperty retVal = new LengthProperty(hpdElement.OverlapL_VH);

                    HpdAccessEnd(hpdElement);

                    return retVal;
                }
                catch (System.Exception exc)
                { throw Exceptions.ExceptionResolver.ResolveAllExceptions(exc); }
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });

                    ProjectCoreHO.Designer.OccWrapTapeEC hpdElement = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value is read from OverlapL_VH before the write, matching the Length
                    // setter's order.
                    Core.Props.ValueHolder oldValue = hpdElement.OverlapL_VH;
                    Core.Props.ValueHolder newValue = value.GetValueHolder();

                    // The reflected name here is OverlapL_VH. Changing it without changing the
                    // read above would make the old and new values refer to different properties.
                    PropertyInfo prop = hpdElement.GetType().GetProperty("OverlapL_VH");
                    prop.SetValue(hpdElement, newValue);

                    object[] attrib = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string attribEditorName = prop.Name;
                    if (attrib == null || attrib.Length == 0)
                        attribEditorName = string.Empty;

                    InvokePropertyStorageCommand(hpdElement, prop.Name, oldValue, newValue, attribEditorName);

                    HpdAccessEnd(hpdElement);
                }
                catch (System.Exception exc)
                { throw Exceptions.ExceptionResolver.ResolveAllExceptions(exc); }
            }
        }

        /// <summary>
        /// Gets or sets the overlapping ratio of the wrap tape element.
        /// </summary>
        public PercentProperty OverlapRatio
        {
            get
            {
                try
                {
                    ProjectCoreHO.Designer.OccWrapTapeEC hpdElement = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The overlap ratio is wrapped in a PercentProperty, while OverlappingLength
                    // uses a LengthProperty for the same kind of overlap data.
                    PercentProperty retVal = new PercentProperty(hpdElement.OverlapP_VH);

                    HpdAccessEnd(hpdElement);

                    return retVal;
                }
                catch (System.Exception exc)
                { throw Exceptions.ExceptionResolver.ResolveAllExceptions(exc); }
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });

                    ProjectCoreHO.Designer.OccWrapTapeEC hpdElement = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value comes from OverlapP_VH, the same property that is written and
                    // named to the storage command below.
                    Core.Props.ValueHolder oldValue = hpdElement.OverlapP_VH;
                    Core.Props.ValueHolder newValue = value.GetValueHolder();

                    PropertyInfo prop = hpdElement.GetType().GetProperty("OverlapP_VH");
                    prop.SetValue(hpdElement, newValue);

                    // The editor name follows the same rule as the other setters: the property
                    // name when an EditorAttribute is present, otherwise an empty string.
                    object[] attrib = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string attribEditorName = prop.Name;
                    if (attrib == null || attrib.Length == 0)
                        attribEditorName = string.Empty;

                    InvokePropertyStorageCommand(hpdElement, prop.Name, oldValue, newValue, attribEditorName);

                    HpdAccessEnd(hpdElement);
                }
                catch (System.Exception exc)
                { throw Exceptions.ExceptionResolver.ResolveAllExceptions(exc); }
            }
        }

        /// <summary>
        /// Gets the thickness of the wrap tape element.
        /// </summary>
        public LengthProperty Thickness
        {
            get
            {
                try
                {
                    ProjectCoreHO.Designer.OccWrapTapeEC hpdElement = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Thickness is read from a property named Thickness on the core element, not
                    // from a _VH property as the other dimensions are.
                    LengthProperty retVal = new LengthProperty(hpdElement.Thickness);

                    HpdAccessEnd(hpdElement);

                    return retVal;
                }
                catch (System.Exception exc)
                { throw Exceptions.ExceptionResolver.ResolveAllExceptions(exc); }
            }
        }


        /// <summary>
        /// Creates a new OccWsWrapTapeAccessory instance.
        /// </summary>
        /// <param name="id"></param>
        internal OccWsWrapTapeAccessory(string id) : base(id) { }

        
        /// <summary>
        /// The checks run in order: API initialized, ID found and of the wrap tape type, element
        /// still registered with its parent organizer. Each failure throws its own exception type,
        /// and each of those is later converted by the accessors' catch blocks.
        /// </summary>
        internal ProjectCoreHO.Designer.OccWrapTapeEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            //If the API is not initialized for usage, throw appropriate exception
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // An "as" cast narrows the generic lookup. An ID that resolves to a different kind of
            // occurrence therefore gives null and is reported as not existing.
            ProjectCoreHO.Designer.OccWrapTapeEC hpdElement
                = ProjectCore.SelfControler<ProjectCoreHO.BaseOccurrence>.FindInstance(_ID)
                    as ProjectCoreHO.Designer.OccWrapTapeEC;

            //If the element with this ID doesn't exist, throw exception
            if (hpdElement == null)
                throw new Exceptions.ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");

            //If the element is not registered to its parent organizer, throw exception
            if (!hpdElement.ParentOrganizer.IsOccRegistered(hpdElement))
                throw new Exceptions.OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");

            return hpdElement;
        }

        internal void HpdAccessEnd(ProjectCoreHO.Designer.OccWrapTapeEC hpdObject)
        {
            // A null argument leaves _ID unchanged. Otherwise _ID takes the element's current ID.
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }
    }
}
