/*
 * Exposes a virtual pin occurrence, held in the project core as an OccDummyPinVirtual, to API
 * callers. Reads and writes follow one pattern: HpdAccessBegin checks the API state and resolves
 * _ID to a registered core object, the value is read or assigned, and HpdAccessEnd copies the
 * object's ID back to _ID. Any exception on that path is rethrown through ExceptionResolver. The
 * ConnectionPointDesignations and Color setters assign by reflection and then pass old and new
 * values to InvokePropertyStorageCommand. The pin's name cannot be set here, while designations
 * can. FullPinName, PinInput and IsFlat are read-only, and connected wires are derived from the
 * pin's shield-end and wire-end children.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// Represents an <see cref="OccWsAuxiliaryVirtualPin"/> occurrence.
    /// </summary>
    public class OccWsAuxiliaryVirtualPin : BaseWsPin, IOccAuxiliaryVirtualPin
    {

        /// <inheritdoc />
        public override TextProperty Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                // Every assignment throws, even one of the current value. Reads fall through to
                // the base implementation.
                throw new PropertyIsNotEnabledException("The name of the pin is read-only. Use ConnectionPointDesignations instead.");
            }
        }

        /// <inheritdoc />
        public override bool IsFlat
        {
            get
            {
                try
                {
                    OccDummyPinVirtual hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The comparison uses the exact runtime type, so a subclass of OccFlatSuperPin
                    // counts as not flat. A null MetaPin yields null, which does not equal the
                    // type, so the result is false.
                    bool result = hpdOccurrence.MetaPin?.GetType() == typeof(OccFlatSuperPin);
                    HpdAccessEnd(hpdOccurrence);
                    return result;
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <inheritdoc />
        public override IEnumerable<IReconnectable> GetConnectedWires()
        {
            // Shields from shield-end children come first, then wires from wire-end children, and
            // Union drops duplicates by the default equality of IReconnectable. The sequence is
            // lazy, so Children is enumerated only when the caller iterates, and a pin with
            // neither kind of child yields an empty sequence.
            return Children.OfType<OccWsShieldEnd>().Select(e => e.GetShield()).Union<IReconnectable>(Children.OfType<OccWsWireEnd>().Select(e => e.GetWire()));
        }
        /// <inheritdoc />
            public override IList<Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties
            {
                get { return UserDefinedPropertiesExtension.GetUserDefinedProperties(this); }
                set { UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value); }
            }

        /// <inheritdoc/>
        public BooleanProperty PinInput
        {
            get
            {
                try
                {
                    OccDummyPinVirtual hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The bool cast throws if IsInput holds no boolean value, and the catch below
                    // resolves that exception.
                    BooleanProperty result = new BooleanProperty((bool)hpdOccurrence.IsInput);
                    HpdAccessEnd(hpdOccurrence);
                    return result;
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <inheritdoc/>
        public LengthProperty FixedExtraLength
        {
            get
            {
                return this.GetFixedExtraLength();
            }
            set
            {
                // Null is rejected before SetFixedExtraLength is reached.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetFixedExtraLength(value);
            }
        }

        /// <inheritdoc/>
        public TextProperty FullPinName
        {
            get
            {
                try
                {
                    OccDummyPinVirtual hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The core string is wrapped in a new TextProperty on every read.
                    TextProperty result = new TextProperty(hpdOccurrence.FullPinName);
                    HpdAccessEnd(hpdOccurrence);
                    return result;
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <inheritdoc/>
        public TextProperty ConnectionPointDesignations
        {
            get
            {
                try
                {
                    OccDummyPinVirtual hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The designations are read as the single string form kept on the core object.
                    TextProperty result = new TextProperty(hpdOccurrence.ConnectionPointDesignationsString);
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
                    OccDummyPinVirtual hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old string is taken before the assignment so that the storage command
                    // gets the previous designations.
                    string oldValue = hpdOccurrence.ConnectionPointDesignationsString;
                    // The cast throws if value.Value is not a string. A null Value passes both the
                    // argument check and the cast, and is assigned as null.
                    string newValue = (string)value.Value;

                    // The property is looked up by name on the runtime type. If that type has no
                    // such public property, propertyInfo is null and the next line throws.
                    PropertyInfo propertyInfo = hpdOccurrence.GetType().GetProperty("ConnectionPointDesignationsString");

                    propertyInfo.SetValue(hpdOccurrence, newValue);

                    object[] editorAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string editorAttr = propertyInfo.Name;

                    // The property name is forwarded as editorAttr only if the property carries an
                    // EditorAttribute, inherited ones included. Otherwise an empty string goes to
                    // the command.
                    if (editorAttributes == null || editorAttributes.Length == 0)
                    {
                        editorAttr = string.Empty;
                    }

                    // The command runs after the value is already written and receives the name,
                    // old value, new value and editor marker.
                    InvokePropertyStorageCommand(hpdOccurrence, propertyInfo.Name, oldValue, newValue, editorAttr);
                    HpdAccessEnd(hpdOccurrence);

                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <inheritdoc/>
        public ColorProperty Color
        {
            get
            {
                try
                {
                    OccDummyPinVirtual hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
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
                    OccDummyPinVirtual hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    FlexColor oldValue = hpdOccurrence.Color;
                    // value.Value must be a System.Drawing.Color, and any other type throws
                    // InvalidCastException here, which the catch resolves.
                    FlexColor newValue = new FlexColor((System.Drawing.Color)value.Value);

                    // The same reflective path as the designations setter is used: a missing Color
                    // property leaves propertyInfo null and the assignment throws.
                    PropertyInfo propertyInfo = hpdOccurrence.GetType().GetProperty("Color");

                    propertyInfo.SetValue(hpdOccurrence, newValue);

                    object[] editorAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string editorAttr = propertyInfo.Name;

                    if (editorAttributes == null || editorAttributes.Length == 0)
                    {
                        editorAttr = string.Empty;
                    }

                    // As with the designations, the command is invoked after the new color is
                    // already assigned.
                    InvokePropertyStorageCommand(hpdOccurrence, propertyInfo.Name, oldValue, newValue, editorAttr);
                    HpdAccessEnd(hpdOccurrence);

                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }


        //Constructor of this group
        internal OccWsAuxiliaryVirtualPin(string id)
               : base(id)
        {
        }

        internal OccDummyPinVirtual HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The 'as' cast maps an ID belonging to another occurrence type to null, which is
            // reported as ObjectInvalidException.
            OccDummyPinVirtual hpdObj = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccDummyPinVirtual;
            if (hpdObj == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            // A found object that its parent organizer no longer registers is reported as deleted
            // from the document.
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
        internal void HpdAccessEnd(OccDummyPinVirtual hpdObject)
        {
            // A null argument leaves _ID unchanged.
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }

    }
}
