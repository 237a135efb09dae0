/*
 * Exposes an auxiliary point occurrence, stored in the project core as an OccSupportControlPoint,
 * through the API property types. Position and Rotation reject null values and pass everything
 * else to the GetPosition/SetPosition and GetRotation/SetRotation helpers. Color reads and writes
 * the core object directly. Each direct access is bracketed by HpdAccessBegin, which validates the
 * API state and resolves _ID, and HpdAccessEnd, which writes the object's ID back to _ID. The
 * Color setter assigns the new value by reflection and then passes the property name, old value,
 * new value and an editor marker to InvokePropertyStorageCommand.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// Represents an <see cref="OccWsAuxiliaryPoint"/> occurrence.
    /// </summary>
    public class OccWsAuxiliaryPoint : BaseWsAuxiliaryObject, IOccAuxiliaryPoint
    {

        /// <inheritdoc />
            public override IList<Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties
            {
                get { return UserDefinedPropertiesExtension.GetUserDefinedProperties(this); }
                set { UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value); }
            }


        /// <inheritdoc/>
        public TransformProperty<LengthProperty> Position
        {
            get
            {
                return this.GetPosition();
            }
            set
            {
                // Null is rejected before the helper is called, so SetPosition is not reached with
                // null from this setter.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetPosition(value);
            }
        }

        /// <inheritdoc/>
        public TransformProperty<AngleProperty> Rotation
        {
            get
            {
                return this.GetRotation();
            }
            set
            {
                // The same null check guards SetRotation.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetRotation(value);
            }
        }

        /// <inheritdoc/>
        public ColorProperty Color
        {
            get
            {
                try
                {
                    OccSupportControlPoint hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The core FlexColor is wrapped in a new ColorProperty on every read.
                    ColorProperty result = new ColorProperty(hpdOccurrence.Color);
                    HpdAccessEnd(hpdOccurrence);
                    return result;
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccSupportControlPoint hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value is captured before the assignment below so that the storage
                    // command receives the previous color.
                    FlexColor oldValue = hpdOccurrence.Color;
                    // value.Value is cast to System.Drawing.Color. A value of any other type
                    // throws InvalidCastException, which the catch resolves.
                    FlexColor newValue = new FlexColor((System.Drawing.Color)value.Value);

                    // The property is looked up by name on the object's runtime type. If that type
                    // has no public property named Color, propertyInfo is null and SetValue
                    // throws.
                    PropertyInfo propertyInfo = hpdOccurrence.GetType().GetProperty("Color");

                    propertyInfo.SetValue(hpdOccurrence, newValue);

                    object[] editorAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string editorAttr = propertyInfo.Name;

                    // editorAttr keeps the property name only when the Color property carries an
                    // EditorAttribute, inherited ones included. Otherwise an empty string is
                    // passed.
                    if (editorAttributes == null || editorAttributes.Length == 0)
                    {
                        editorAttr = string.Empty;
                    }

                    // The command is called after the value is already set, with the name, old
                    // value, new value and editor marker.
                    InvokePropertyStorageCommand(hpdOccurrence, propertyInfo.Name, oldValue, newValue, editorAttr);
                    HpdAccessEnd(hpdOccurrence);

                }
                catch (Exception e)
                {
                    // Validation failures, lookup failures and reflection errors all leave through
                    // the resolver.
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }


        //Constructor of this group
        internal OccWsAuxiliaryPoint(string id)
               : base(id)
        {
        }

        /// <summary>
        /// Do some default procedures before every access procedure of the HPD object.
        /// Some predefined conditions will be checked.
        /// </summary>
        /// <param name="dataRequest"></param>
        /// <returns>HPD object</returns>
        internal OccSupportControlPoint HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The 'as' cast turns an occurrence of a different type with this ID into null, which
            // is reported the same way as a missing ID.
            OccSupportControlPoint hpdObj = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccSupportControlPoint;
            if (hpdObj == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            // An object that is found but no longer registered with its parent organizer is
            // treated as deleted.
            if (!hpdObj.ParentOrganizer.IsOccRegistered(hpdObj))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdObj;
        }

        /// <summary>
        /// Do some default procedures after every access procedure of the HPD object.
        /// </summary>
        /// <param name="hpdObject"></param>
        internal void HpdAccessEnd(OccSupportControlPoint hpdObject)
        {
            // Keeps _ID in step with the core object's current ID. A null argument leaves it as it
            // is.
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }

    }
}
