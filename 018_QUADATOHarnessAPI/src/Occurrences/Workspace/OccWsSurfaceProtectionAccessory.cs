/*
 * Exposes a surface protection occurrence to API callers by its string ID, with a read-only color
 * and a readable and writable length. Each accessor first calls HpdAccessBegin to turn _ID into a
 * live OccSurfaceProtectionEC and then reads or writes one property on that element. It then calls
 * HpdAccessEnd, which copies the element's ID back into _ID. Every exception raised along the way,
 * including the lookup failures, is passed to ExceptionResolver.ResolveAllExceptions, and whatever
 * that returns is thrown.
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
    /// Represents an occurrence object for a surface protection accessory.
    /// </summary>
    public class OccWsSurfaceProtectionAccessory : BaseWsAccessoryOccurrence, IOccSurfaceProtectionAccessory
    {
        /// <summary>
        ///  Gets or sets the additional user-defined properties list.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // User-defined properties go to the shared extension helper with this occurrence as
            // the argument, not through HpdAccessBegin in this class.
            get { return Common.UserDefinedPropertiesExtension.GetUserDefinedProperties(this); }
            set { Common.UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value); }
        }


        /// <summary>
        /// Gets the color of the surface protection element.
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                try
                {
                    // If HpdAccessBegin throws, HpdAccessEnd is never reached, so _ID stays as it
                    // was.
                    ProjectCoreHO.Designer.OccSurfaceProtectionEC hpdElement = HpdAccessBegin(ApiDataReaderRequest.Common);

                    ColorProperty retVal = new ColorProperty(hpdElement.PG_Color);

                    HpdAccessEnd(hpdElement);

                    return retVal;
                }
                catch (System.Exception exc)
                { throw Exceptions.ExceptionResolver.ResolveAllExceptions(exc); }
            }
        }

        /// <summary>
        /// Gets or sets the length of the surface protection element.
        /// </summary>
        public LengthProperty Length
        {
            get
            {
                try
                {
                    ProjectCoreHO.Designer.OccSurfaceProtectionEC hpdElement = HpdAccessBegin(ApiDataReaderRequest.Common);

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
                    // The value is checked before the element is looked up, so a bad argument is
                    // reported without touching the core element.
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });

                    ProjectCoreHO.Designer.OccSurfaceProtectionEC hpdElement = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old holder is read before the reflective write, so the storage command
                    // gets the value from before the change.
                    Core.Props.ValueHolder oldValue = hpdElement.Length_VHRW;
                    Core.Props.ValueHolder newValue = value.GetValueHolder();

                    // The property is found by its literal name, so this string must match the
                    // core element's property name. That PropertyInfo name is also what gets
                    // passed on as the property name below.
                    PropertyInfo prop = hpdElement.GetType().GetProperty("Length_VHRW");
                    prop.SetValue(hpdElement, newValue);

                    // The editor name is the property name only when the property carries an
                    // EditorAttribute, found with inherited lookup. Otherwise an empty string is
                    // passed.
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
        /// Creates a new OccWsSurfaceProtectionAccessory instance.
        /// </summary>
        /// <param name="id"></param>
        internal OccWsSurfaceProtectionAccessory(string id) : base(id) { }


        /// <summary>
        /// The checks run in order: API state, then lookup, then registration. An element that is
        /// found but no longer registered with its parent organizer raises
        /// OccurrenceDeletedException rather than ObjectInvalidException.
        /// </summary>
        internal ProjectCoreHO.Designer.OccSurfaceProtectionEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            //If the API is not initialized for usage, throw appropriate exception
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // The lookup uses the generic BaseOccurrence registry, and an "as" cast narrows the
            // result. An ID that belongs to a different kind of occurrence also gives null here
            // and is reported as not existing.
            ProjectCoreHO.Designer.OccSurfaceProtectionEC hpdElement
                = ProjectCore.SelfControler<ProjectCoreHO.BaseOccurrence>.FindInstance(_ID)
                    as ProjectCoreHO.Designer.OccSurfaceProtectionEC;

            //If the element with this ID doesn't exist, throw exception
            if (hpdElement == null)
                throw new Exceptions.ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");

            //If the element is not registered to its parent organizer, throw exception
            if (!hpdElement.ParentOrganizer.IsOccRegistered(hpdElement))
                throw new Exceptions.OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");

            return hpdElement;
        }

        internal void HpdAccessEnd(ProjectCoreHO.Designer.OccSurfaceProtectionEC hpdObject)
        {
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }
    }
}
