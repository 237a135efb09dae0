/*
 * Exposes one nailboard drawing border as an API object that holds only an ID and looks up the
 * live OccNBorder on every access. Each getter and setter calls HpdAccessBegin to check that the
 * API is initialized and to resolve the ID, reads or writes the border, then calls HpdAccessEnd to
 * copy back the border's current ID. Selectable, Rotation and Scale setters write through
 * reflection and then pass the old and new values to InvokePropertyStorageCommand. Any exception
 * inside these accessors is passed through ExceptionResolver.ResolveAllExceptions before it
 * reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    public class OccNbDrawingBorder : BaseNbDrawableOccurrence, IOccDrawingBorder
    {
        /// <summary>
        ///     Gets or sets the property which describes name of the border.
        /// </summary>
        public override TextProperty Name
        {
            get => base.Name;
            set
            {
                // A null value is rejected before the name is handed to the SetName extension, so
                // the border is never given a null name.
                Validations.ValidateNonNullArgument(() => new[] {value});
                OccurrencePropertyExtension.SetName(this, value);
            }
        }

        /// <summary>
        ///     Gets or sets the property, which describes position of the object.
        /// </summary>
        public Transform2DProperty<LengthProperty> Position
        {
            // Position is not stored in this class: the GetPosition and SetPosition extensions do
            // the work, and the setter first rejects null.
            get => this.GetPosition();
            set
            {
                Validations.ValidateNonNullArgument(() => new[] {value});
                this.SetPosition(value);
            }
        }

        /// <summary>
        ///     Gets or sets the user-defined properties associated with the border.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // This empty list is only a starting value: the try block either replaces it or
                // throws, so it is never what gets returned.
                var properties = new BindingList<UserDefinedProperty>();
                try
                {
                    OccNBorder hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Copy the properties into a new UserDefinedProperty <b>list</b>.
                    properties = new BindingList<UserDefinedProperty>(
                        hpdObject.Properties
                        .Select(p =>
                            new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p)))
                        .ToList());
                    // The returned list is a new copy built from the border's Properties, so
                    // editing it alone does not touch the border; its ListChanged events go to
                    // ChangeUserDefinedProperties instead.
                    properties.RaiseListChangedEvents = true;
                    properties.ListChanged += ChangeUserDefinedProperties;

                    // HpdAccessEnd runs only after the copy is built and the handler attached, so
                    // the stored ID is refreshed only when the read succeeds.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    // This also wraps the exceptions that HpdAccessBegin throws itself, such as
                    // the not-initialized and deleted cases.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return properties;
            }
            set
            {
                try
                {
                    // An entry counts as a duplicate only when both its Name and the runtime type
                    // of its Property match another entry. For example, two "Length" entries that
                    // are both DecimalProperty give a count of 2 and throw, while "Length" as a
                    // TextProperty plus "Length" as a DecimalProperty is accepted.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The whole Properties list is replaced, in the order given, rather than
                    // merged with the existing entries, so any entry left out of value is removed.
                    var properties = new PropertyList();
                    properties.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());

                    hpdObject.Properties = properties;
                    // Replacing Properties is announced through PropGrid_Update with
                    // the parent organizer as the source, so that listeners see the change.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null,
                        hpdObject.ParentOrganizer, nameof(hpdObject.Properties));

                    // The ID is refreshed only after the new list is stored and the update event
                    // is raised.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        ///     Gets or sets value which determines if the border is selectable.
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty returnValue;
                try
                {
                    OccNBorder hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    {
                        // Only the raw bool is wrapped here; later changes to the returned
                        // BooleanProperty do not write back to the border.
                        returnValue = new BooleanProperty(hpdObject.Selectable);
                    }
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return returnValue;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] {value});
                    OccNBorder hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    {
                        // The old value is read before the write, because it is passed to the
                        // storage command afterwards.
                        var oldValue = hpdObject.Selectable;
                        var newValue = (bool) value.Value;
                        // Looking the property up by name yields a PropertyInfo, which supplies
                        // both the name used for the command and the attributes checked below.
                        var pi = hpdObject.GetType().GetProperty(@"Selectable");
                        pi.SetValue(hpdObject, newValue);

                        // The attribute lookup includes inherited attributes. The description is
                        // the property name, "Selectable", only when an EditorAttribute is
                        // present; otherwise it is the empty string.
                        var attributes = pi.GetCustomAttributes(typeof(EditorAttribute), true);
                        var description = pi.Name;
                        if (attributes == null || attributes.Length == 0)
                        {
                            description = string.Empty;
                        }

                        // The border already holds the new value when the command runs. For
                        // example, changing false to true passes false as oldValue and true as
                        // newValue.
                        InvokePropertyStorageCommand(hpdObject, pi.Name, oldValue, newValue, description);
                    }

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        ///     Gets or sets value which describes the angle of the nailboard border in VisuHarness schematic.
        /// </summary>
        public AngleProperty Rotation
        {
            get
            {
                AngleProperty returnValue;

                try
                {
                    OccNBorder hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    {
                        // Rotation_VH is the stored rotation, and it is returned wrapped in a new
                        // AngleProperty.
                        returnValue = new AngleProperty(hpdObject.Rotation_VH);
                    }

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return returnValue;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] {value});

                    OccNBorder hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    {
                        var oldValue = hpdObject.Rotation_VH;
                        // The raw value comes from the AngleProperty's value holder, and that is
                        // what is written to Rotation_VH and passed as newValue.
                        var newValue = value.GetValueHolder();
                        // This follows the same reflection, description and storage-command steps
                        // as the Selectable setter, but targets Rotation_VH.
                        var pi = hpdObject.GetType().GetProperty("Rotation_VH");
                        pi.SetValue(hpdObject, newValue);

                        var attributes = pi.GetCustomAttributes(typeof(EditorAttribute), true);
                        var description = pi.Name;
                        if (attributes == null || attributes.Length == 0)
                        {
                            description = string.Empty;
                        }

                        InvokePropertyStorageCommand(hpdObject, pi.Name, oldValue, newValue, description);
                    }

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        ///     Gets or sets value which describes the scale of the nailboard border in VisuHarness schematic.
        /// </summary>
        public DecimalProperty Scale
        {
            get
            {
                DecimalProperty returnValue;

                try
                {
                    OccNBorder hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    {
                        // Scale_VH is the stored scale, and it is returned wrapped in a new
                        // DecimalProperty.
                        returnValue = new DecimalProperty(hpdObject.Scale_VH);
                    }

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return returnValue;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] {value});

                    OccNBorder hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    {
                        var oldValue = hpdObject.Scale_VH;
                        var newValue = value.GetValueHolder();
                        // This follows the same steps as the Rotation setter: capture the old
                        // value, write it by reflection, pick the description from
                        // EditorAttribute, then invoke the storage command.
                        var pi = hpdObject.GetType().GetProperty("Scale_VH");
                        pi.SetValue(hpdObject, newValue);

                        var attributes = pi.GetCustomAttributes(typeof(EditorAttribute), true);
                        var description = pi.Name;
                        if (attributes == null || attributes.Length == 0)
                        {
                            description = string.Empty;
                        }

                        InvokePropertyStorageCommand(hpdObject, pi.Name, oldValue, newValue, description);
                    }

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        // An internal constructor prevents client from constructing this class directly.
        internal OccNbDrawingBorder(string id) : base(id)
        {
        }

        /// <summary>
        ///     Performs internal checks on HPD document and returns HpD object that corresponds with API's ID.
        /// </summary>
        /// <param name="dataRequest"> Type of request document state request (e.g. modification, read only) </param>
        internal OccNBorder HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Every accessor goes through this check, so no property can be read or written unless
            // the API status is Initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The ID is looked up in the registry of project-core occurrences. The "as" cast means
            // that an ID belonging to a different occurrence type also yields null and fails below
            // with ObjectInvalidException.
            var border = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNBorder;
            if (border == null)
            {
                throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.");
            }

            var occurrence = border as BaseOccurrence;
            // border is non-null at this point, so occurrence is too. The occurrence counts as
            // deleted when its parent organizer no longer registers it, unless it is an
            // OccBaseNailStatic.
            if (occurrence != null && !occurrence.ParentOrganizer.IsOccRegistered(occurrence) && !(occurrence is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException(
                    $"Occurrence ({_ID}) is deleted from this document. It is no more valid.");
            }

            return border;
        }

        /// <summary>
        ///     Completes internal HPD checks and updates the ID, which might have changed.
        /// </summary>
        /// <param name="hpdObject">HPD object that represents Nailboard border.</param>
        internal void HpdAccessEnd(OccNBorder hpdObject)
        {
            if (hpdObject != null)
            {
                // The border's current ID is copied back because it may differ from the one used
                // for the lookup, and the next HpdAccessBegin searches by _ID.
                _ID = hpdObject.ID;
            }
        }
    }
}
