/*
 * Exposes a twist end in the 2D cable drawing through the API, backed by a core OccCNode that is
 * looked up by its stored ID on every access. Each property follows the same order: HpdAccessBegin
 * checks that the API is initialized, finds the occurrence and rejects it if it is missing or
 * unregistered; the value is then read or written; and HpdAccessEnd copies the object's ID back
 * into _ID. Writes to Selectable are applied through reflection and then passed to
 * InvokePropertyStorageCommand together with the old and new values. Writes to user-defined
 * properties replace the whole core property list and raise a property-grid update event. Any
 * exception is passed to ExceptionResolver.ResolveAllExceptions, and what that returns is thrown.
 */
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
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
using QUADATO.Harness.Core.Props.Collections;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Class representing CNodes in 2D cable drawing.
    /// </summary>
    public class OccCdTwistEnd : BaseCdOccurrence
    {
        /// <summary>
        /// Returns the collection of user defined properties of the occurrence.
        /// Property names must be unique. If no user defined properties are associated it gets an empty collection.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                var value = new BindingList<UserDefinedProperty>();
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Builds a fresh list on each call, with one entry per core property, so an
                    // occurrence without properties gives an empty list.
                    value = new BindingList<UserDefinedProperty>(
                        hpdObject.Properties.Select(p =>
                            new UserDefinedProperty(p.PropertyName,
                                ApiObjectFactory.CreateApiProperty(p))).ToList());
                    value.RaiseListChangedEvents = true;
                    // Edits made to the returned list raise ListChanged, which
                    // ChangeUserDefinedProperties handles.
                    value.ListChanged += ChangeUserDefinedProperties;

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }
            set
            {
                try
                {
                    // A duplicate means the same name and the same runtime type of Property.
                    // "Color" twice with one property type throws, while "Color" with two
                    // different types is accepted.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var propertyList = new Core.Props.Collections.PropertyList();
                    propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    // Replaces the entire core property list, so entries missing from value are
                    // removed.
                    hpdObject.Properties = propertyList;
                    // Notifies the property grid of the parent organizer that "Properties"
                    // changed.
                    Core.Events.EventProvider.Instance.Invoke(Core.Events.NamedEvents.PropGrid_Update, null, hpdObject?.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of Selectable property.
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty value;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Wraps the core occurrence's current Selectable flag in a new BooleanProperty
                    // on every read.
                    value = new BooleanProperty(hpdObject.Selectable);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return value;
            }
            set
            {
                try
                {
                    // Rejects a null BooleanProperty before the occurrence is looked up.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccCNode hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value is captured before the write so it can be passed to the
                    // storage command.
                    var oldValue = hpdObject.Selectable;
                    // A Value that is not a boxed bool makes this cast throw, and the exception
                    // goes to the catch.
                    var newValue = (bool)value.Value;

                    var objectType = hpdObject.GetType();
                    // Finds the property named "Selectable" on the runtime type of the core object
                    // and sets it through reflection.
                    var propInfo = objectType.GetProperty(nameof(Selectable));
                    propInfo.SetValue(hpdObject, newValue);

                    // The catalog ID is the property name only if that property carries an
                    // EditorAttribute, inherited ones included; otherwise it is an empty string.
                    var catalogAttribute = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string catalogId = propInfo.Name;
                    if (catalogAttribute == null || catalogAttribute.Length == 0)
                        catalogId = string.Empty;

                    // Passes the property name, the old and new values and the catalog ID to
                    // InvokePropertyStorageCommand after the value has already been set.
                    InvokePropertyStorageCommand(hpdObject, propInfo.Name, oldValue, newValue, catalogId);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        //Constructors
        internal OccCdTwistEnd(string id) : base(id)
        {
        }

        // --------------- API helper methods -----------------------
        internal OccCNode HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The cast gives null for an ID that belongs to a non-OccCNode occurrence, and that
            // case is reported as not existing.
            var occCdTwistEnd = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccCNode;
            if (occCdTwistEnd == null)
            {
                throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.");
            }
            // A found occurrence that its parent organizer no longer registers counts as deleted,
            // unless it is an OccBaseNailStatic.
            if (occCdTwistEnd != null && !occCdTwistEnd.ParentOrganizer.IsOccRegistered(occCdTwistEnd) && !(occCdTwistEnd is ProjectCore.Occurrences.Nailboard.OccBaseNailStatic)) 
            {
                throw new OccurrenceDeletedException($"Occurrence ({_ID}) is deleted from this document. It is no more valid.");
            }
            return occCdTwistEnd;
        }

        internal void HpdAccessEnd(OccCNode hpdObject)
        {
            if (hpdObject != null)
            {
                // Keeps _ID in step with the ID of the live object after each access.
                _ID = hpdObject.ID;
            }
        }
    }

}
