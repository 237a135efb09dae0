/*
 * Exposes a label accessory from the core project model through API property objects. Each
 * accessor calls HpdAccessBegin to check that the API is initialized and to locate the core
 * OccLabelEC by the stored ID. It then reads or writes one core field and calls HpdAccessEnd,
 * which copies the core object's ID back. Setters write the core field by reflection and pass the
 * property name with the old and new values to InvokePropertyStorageCommand. Writing Text requires
 * Customized to already be true, and exceptions in the Text, Customized and Color accessors leave
 * through ExceptionResolver.ResolveAllExceptions.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    public class OccWdLabelAccessory : BaseWdAccessoryOccurrence, IOccLabelAccessory
	{

        public TextProperty Text
        {
            get
            {
                TextProperty retVal;
                try
                {
                    var hpdobject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new TextProperty(hpdobject.LabelText);
                    HpdAccessEnd(hpdobject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof (HpdApiNotInitializedException));
                }

                return retVal;
            }

            set
            {
                try
                {
                    // Reading Customized opens and closes its own access to the core object, so
                    // this check runs before this setter's own HpdAccessBegin. When it is false,
                    // the PropertyIsNotEnabledException thrown here is caught below and passed
                    // through the resolver like any other failure.
                    if (!(bool)Customized.Value)
                    {
                        throw new PropertyIsNotEnabledException("Property is not enabled for editing at this moment.");
                    }
                    var hpdobject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    //Prepare current property values
                    String oldBasicValue = hpdobject.LabelText;
                    String newBasicValue = (string)value.Value;
                    //Set new property value
                    var prop = hpdobject.GetType().GetProperty("LabelText");
                    prop.SetValue(hpdobject, newBasicValue);
                    InvokePropertyStorageCommand(hpdobject, prop.Name, oldBasicValue, newBasicValue, null);
                    HpdAccessEnd(hpdobject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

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

        public BooleanProperty Customized
        {
            get
            {
                BooleanProperty retVal;
                try
                {
                    var hpdobject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new BooleanProperty(hpdobject.CustomizedText);
                    HpdAccessEnd(hpdobject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return retVal;
            }

            set
            {
                try
                {
                    // A null BooleanProperty is rejected before any core access; a non-null one
                    // whose Value is not a Boolean fails at the cast below and goes through the
                    // resolver.
                    Validations.ValidateNonNullArguments(() => new object[]{value});
                    var hpdobject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    //Prepare current property values
                    Boolean oldBasicValue = hpdobject.CustomizedText;
                    Boolean newBasicValue = (Boolean)value.Value;
                    //Set new property value
                    var prop = hpdobject.GetType().GetProperty("CustomizedText");
                    prop.SetValue(hpdobject, newBasicValue);
                    // GetCustomAttributes with inherit true also searches the property's base
                    // declarations. If CustomizedText carries an EditorAttribute, the editor name
                    // passed on is the property name itself; if it carries none, the fixed name
                    // LabelTextPG is passed instead.
                    object[] propAttributes = prop.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string editor = prop.Name;
                    if (propAttributes == null || propAttributes.Length == 0)
                    {
                        editor = "LabelTextPG";
                    }
                    InvokePropertyStorageCommand(hpdobject, prop.Name, oldBasicValue, newBasicValue, editor);
                    HpdAccessEnd(hpdobject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        public ColorProperty Color
        {
            get
            {
                ColorProperty retVal;
                try
                {
                    var hpdobject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new ColorProperty(hpdobject.Color);
                    HpdAccessEnd(hpdobject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return retVal;
            }
        }


        internal OccWdLabelAccessory(string id)
            : base(id)
        {
        }

        /// <summary>
        /// The checks run in order: API state, then lookup, then registration. The as cast yields
        /// null both when no instance has this ID and when the instance is not an OccLabelEC, and
        /// both cases report ObjectInvalidException; that null check must come before
        /// ParentOrganizer is touched. An object that still exists but is no longer registered with
        /// its organizer raises OccurrenceDeletedException.
        /// </summary>
        internal ProjectCore.Occurrences.Designer.OccLabelEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            var hpdObject = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as ProjectCore.Occurrences.Designer.OccLabelEC;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }



        /// <summary>
        /// Copies the core object's current ID into _ID so that later lookups use it; a null
        /// argument leaves _ID as it was.
        /// </summary>
        internal void HpdAccessEnd(ProjectCore.Occurrences.Designer.OccLabelEC hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
