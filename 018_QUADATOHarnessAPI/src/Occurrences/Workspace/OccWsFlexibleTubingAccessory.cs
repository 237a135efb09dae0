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
    /// Represents an occurrence object for a flexible sleeving or tubing accessory.
    /// </summary>
    public class OccWsFlexibleTubingAccessory : BaseWsAccessoryOccurrence, IOccFlexibleTubingAccessory
    {
        /// <summary>
        ///  Gets or sets the additional user-defined properties list.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get { return Common.UserDefinedPropertiesExtension.GetUserDefinedProperties(this); }
            set { Common.UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value); }
        }


        /// <summary>
        /// Gets the color of the flexible sleeving or tubing element.
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                try
                {
                    ProjectCoreHO.Designer.OccFlexTubingEC hpdElement = HpdAccessBegin(ApiDataReaderRequest.Common);

                    ColorProperty retVal = new ColorProperty(hpdElement.PG_Color);

                    HpdAccessEnd(hpdElement);

                    return retVal;
                }
                catch (System.Exception exc)
                { throw Exceptions.ExceptionResolver.ResolveAllExceptions(exc); }
            }
        }

        /// <summary>
        /// Gets or sets the length of the flexible sleeving or tubing element.
        /// </summary>
        public LengthProperty Length
        {
            get
            {
                try
                {
                    ProjectCoreHO.Designer.OccFlexTubingEC hpdElement = HpdAccessBegin(ApiDataReaderRequest.Common);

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
                    // Null is rejected before the element is fetched or changed.
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });

                    ProjectCoreHO.Designer.OccFlexTubingEC hpdElement = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Old value is captured before SetValue so the undo record holds the prior
                    // length.
                    Core.Props.ValueHolder oldValue = hpdElement.Length_VHRW;
                    Core.Props.ValueHolder newValue = value.GetValueHolder();

                    // Reflection on the runtime type by name; renaming Length_VHRW fails only at
                    // run time.
                    PropertyInfo prop = hpdElement.GetType().GetProperty("Length_VHRW");
                    prop.SetValue(hpdElement, newValue);

                    // An empty editor name is sent when the property has no EditorAttribute.
                    object[] attrib = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string attribEditorName = prop.Name;
                    if (attrib == null || attrib.Length == 0)
                        attribEditorName = string.Empty;

                    // Records old and new values as an undoable change; it must follow SetValue.
                    InvokePropertyStorageCommand(hpdElement, prop.Name, oldValue, newValue, attribEditorName);

                    HpdAccessEnd(hpdElement);
                }
                catch (System.Exception exc)
                { throw Exceptions.ExceptionResolver.ResolveAllExceptions(exc); }
            }
        }

        /// <summary>
        /// Gets the outside diameter of the flexible sleeving or tubing element.
        /// </summary>
        public LengthProperty OutsideDiameter
        {
            get
            {
                try
                {
                    ProjectCoreHO.Designer.OccFlexTubingEC hpdElement = HpdAccessBegin(ApiDataReaderRequest.Common);

                    LengthProperty retVal = new LengthProperty(hpdElement.OutsideDiameter_VH);

                    HpdAccessEnd(hpdElement);

                    return retVal;
                }
                catch (System.Exception exc)
                { throw Exceptions.ExceptionResolver.ResolveAllExceptions(exc); }
            }
        }

        /// <summary>
        /// Gets the inside diameter of the flexible sleeving or tubing element.
        /// </summary>
        public LengthProperty InsideDiameter
        {
            get
            {
                try
                {
                    ProjectCoreHO.Designer.OccFlexTubingEC hpdElement = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The public name is InsideDiameter but the field read is InnerDiameter_VH.
                    LengthProperty retVal = new LengthProperty(hpdElement.InnerDiameter_VH);

                    HpdAccessEnd(hpdElement);

                    return retVal;
                }
                catch (System.Exception exc)
                { throw Exceptions.ExceptionResolver.ResolveAllExceptions(exc); }
            }
        }

        /// <summary>
        /// Gets the minimum bending radius factor of the flexible sleeving or tubing element.
        /// </summary>
        public DecimalProperty MinBendingRadiusFactor
        {
            get
            {
                try
                {
                    ProjectCoreHO.Designer.OccFlexTubingEC hpdElement = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Exposed as a plain decimal factor, not as a length.
                    DecimalProperty retVal = new DecimalProperty(hpdElement.MinBendRadius_VH);

                    HpdAccessEnd(hpdElement);

                    return retVal;
                }
                catch (System.Exception exc)
                { throw Exceptions.ExceptionResolver.ResolveAllExceptions(exc); }
            }
        }

        /// <summary>
        /// Gets the filling ratio of the flexible sleeving or tubing element.
        /// </summary>
        public PercentProperty FillRatio
        {
            get 
            {
                try
                {
                    ProjectCoreHO.Designer.OccFlexTubingEC hpdElement = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Reads FillRatioMax_VH, so the value returned is that field's maximum ratio.
                    PercentProperty retVal = new PercentProperty(hpdElement.FillRatioMax_VH);

                    HpdAccessEnd(hpdElement);

                    return retVal;
                }
                catch (System.Exception exc)
                { throw Exceptions.ExceptionResolver.ResolveAllExceptions(exc); } 
            }
        }

        
        /// <summary>
        /// Creates a new OccWsFlexibleTubingAccessory instance.
        /// </summary>
        /// <param name="id"></param>
        internal OccWsFlexibleTubingAccessory(string id) : base(id) { }


        /// <summary>
        /// Every property access resolves the element again from _ID and throws if the API is not
        /// initialized, the element is missing or not flexible tubing, or it is no longer
        /// registered.
        /// </summary>
        internal ProjectCoreHO.Designer.OccFlexTubingEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            //If the API is not initialized for usage, throw appropriate exception
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");

            ProjectCoreHO.Designer.OccFlexTubingEC hpdElement
                = ProjectCore.SelfControler<ProjectCoreHO.BaseOccurrence>.FindInstance(_ID)
                    as ProjectCoreHO.Designer.OccFlexTubingEC;

            //If the element with this ID doesn't exist, throw exception
            if (hpdElement == null)
                throw new Exceptions.ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");

            //If the element is not registered to its parent organizer, throw exception
            if (!hpdElement.ParentOrganizer.IsOccRegistered(hpdElement))
                throw new Exceptions.OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");

            return hpdElement;
        }

        /// <summary>
        /// Copies the element's ID back into _ID so later accesses follow it.
        /// </summary>
        internal void HpdAccessEnd(ProjectCoreHO.Designer.OccFlexTubingEC hpdObject)
        {
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }
    }
}
