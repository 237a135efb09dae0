/*
 * Exposes an auxiliary support plane through the API by wrapping a program-side OccSupportPlane,
 * which is looked up by ID on every access. Color, Width and Height start each read or write with
 * HpdAccessBegin, which checks the API state, existence and registration, and end it with
 * HpdAccessEnd, which copies the object's ID back into _ID. Their setters keep the old value,
 * write the new one by reflection and pass both to InvokePropertyStorageCommand. Every exception
 * in them is rethrown through ExceptionResolver. The user defined properties, Anchored, Position
 * and Rotation hand off to shared extension methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using static QUADATO.Harness.API.Common.OccurrencePropertyExtension;
using Harness = QUADATO.Harness.API.Occurrences;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// Holds no program-side reference, only the _ID that HpdAccessBegin uses, so every access
    /// fails once that occurrence is gone or unregistered.
    /// </summary>
    public class OccWdAuxiliaryPlane : BaseWdAuxiliaryObject, IOccAuxiliaryPlane
    {
        /// <inheritdoc />
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                return this.GetUserDefinedProperties();
            }
            set
            {
                // The list is passed on without a null check, unlike the Anchored, Position and
                // Rotation setters below.
                this.SetUserDefinedProperties(value);
            }
        }

        /// <inheritdoc />
        public BooleanProperty Anchored
        {
            get
            {
                return this.GetAnchored();
            }

            set
            {
                Validations.ValidateNonNullArguments(() => value);
                this.SetAnchored(value);
            }
        }

        /// <inheritdoc cref="ITranslatable.Position" />
        public TransformProperty<LengthProperty> Position
        {
            get
            {
                return this.GetPosition();
            }

            set
            {
                Validations.ValidateNonNullArguments(() => value);
                this.SetPosition(value);
            }
        }

        /// <inheritdoc cref="IRotateable.Rotation" />
        public TransformProperty<AngleProperty> Rotation
        {
            get
            {
                return this.GetRotation();
            }

            set
            {
                // Null is rejected before SetRotation, as in Anchored and Position.
                Validations.ValidateNonNullArguments(() => value);
                this.SetRotation(value);
            }
        }

        /// <summary>
        /// Gets or sets support plane color.
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                ColorProperty result;

                try
                {
                    OccSupportPlane localObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The program-side color is wrapped in a ColorProperty for the caller.
                    result = new ColorProperty(localObject.Color);
                    HpdAccessEnd(localObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);
                    var localObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old color is kept so the storage command can record the change after the
                    // write.
                    var oldValue = localObject.Color;
                    // The API value is unboxed as a System.Drawing.Color and converted to
                    // FlexColor, so a Value of any other type throws before the write, and that
                    // exception goes through ExceptionResolver.
                    var newValue = new FlexColor((System.Drawing.Color)value.Value);
                    var setProperty = localObject.GetType().GetProperty("Color");
                    setProperty.SetValue(localObject, newValue, null);
                    // The inherit flag is true, so an EditorAttribute declared on a base property
                    // also counts.
                    var editorProperty =
                        setProperty.GetCustomAttributes(typeof(EditorAttribute), true);
                    var groupName = setProperty.Name;
                    // If Color carries no EditorAttribute, the command gets "Color" as the name
                    // and an empty group; with the attribute, both are "Color".
                    if (editorProperty == null || editorProperty.Length == 0)
                        groupName = string.Empty;
                    InvokePropertyStorageCommand(localObject, setProperty.Name, oldValue, newValue, groupName);
                    // Reached only when nothing above threw; after an exception, _ID keeps its
                    // previous value.
                    HpdAccessEnd(localObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the width of the support plane.
        /// </summary>
        public LengthProperty Width
        {
            get
            {
                LengthProperty result;

                try
                {
                    OccSupportPlane localObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The width is stored on the program side as Width_VH.
                    result = new LengthProperty(localObject.Width_VH);
                    HpdAccessEnd(localObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);
                    var localObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = localObject.Width_VH;
                    // The LengthProperty's value holder is written as it is, with no conversion.
                    var newValue = value.GetValueHolder();
                    var setProperty = localObject.GetType().GetProperty("Width_VH");
                    setProperty.SetValue(localObject, newValue, null);
                    var editorProperty =
                        setProperty.GetCustomAttributes(typeof(EditorAttribute), true);
                    var groupName = setProperty.Name;
                    if (editorProperty == null || editorProperty.Length == 0)
                        groupName = string.Empty;
                    InvokePropertyStorageCommand(localObject, setProperty.Name, oldValue, newValue, groupName);
                    HpdAccessEnd(localObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the height of the support plane.
        /// </summary>
        public LengthProperty Height
        {
            get
            {
                LengthProperty result;

                try
                {
                    OccSupportPlane localObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Height_VH backs this property, and reads and writes follow the same steps as
                    // Width.
                    result = new LengthProperty(localObject.Height_VH);
                    HpdAccessEnd(localObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);
                    var localObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = localObject.Height_VH;
                    var newValue = value.GetValueHolder();
                    var setProperty = localObject.GetType().GetProperty("Height_VH");
                    setProperty.SetValue(localObject, newValue, null);
                    var editorProperty =
                        setProperty.GetCustomAttributes(typeof(EditorAttribute), true);
                    var groupName = setProperty.Name;
                    if (editorProperty == null || editorProperty.Length == 0)
                        groupName = string.Empty;
                    InvokePropertyStorageCommand(localObject, setProperty.Name, oldValue, newValue, groupName);
                    HpdAccessEnd(localObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Only forwards the id to the base; later lookups use _ID.
        /// </summary>
        internal OccWdAuxiliaryPlane(string id) : base(id)
        {
        }

        /// <summary>
        /// Checks the API state first, then existence as an OccSupportPlane, then registration with
        /// the parent organizer, the same order as the pin's lookup.
        /// </summary>
        internal OccSupportPlane HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // An ID that belongs to an occurrence of another type gives null here and is reported
            // as not existing.
            var occSupportPlane = BaseOccurrence.FindInstance(_ID) as OccSupportPlane;

            if (occSupportPlane == null)
                throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.");
            // A plane that is found but no longer registered with its organizer is reported as
            // deleted.
            if (!occSupportPlane.ParentOrganizer.IsOccRegistered(occSupportPlane))
                throw new OccurrenceDeletedException(
                    $"Occurrence ({_ID}) is deleted from this document. It is no more valid.");

            return occSupportPlane;
        }

        internal void HpdAccessEnd(OccSupportPlane hpdObject)
        {
            // Refreshes _ID from the object; a null argument is ignored.
            if (hpdObject != null) _ID = hpdObject.ID;
        }
    }
}
