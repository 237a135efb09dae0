/*
 * Exposes a nailboard drawing border occurrence through the public API without caching any of its
 * data: the object stores only an occurrence ID. Every property accessor first calls
 * HpdAccessBegin to resolve the live core object from that ID, then reads or writes one of its
 * fields, and finally calls HpdAccessEnd to copy the object's current ID back. Most setters record
 * the old and new values through InvokePropertyStorageCommand, while the user-defined property
 * setter instead raises a PropGrid_Update event. Any exception on the way is converted by
 * ExceptionResolver, and HpdAccessEnd is then skipped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using OccND = QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Holds no state of its own beyond the ID kept by the base class, so each read reflects the
    /// core object as it is at that moment.
    /// </summary>
    public class OccCdDrawingBorder : BaseCdDrawableOccurrence, IOccDrawingBorder
    {
        #region Constructor

        internal OccCdDrawingBorder(string id) : base(id)
        {
        }

        #endregion

        /// <summary>
        ///     Name of the occurrence.
        /// </summary>
        public override TextProperty Name
        {
            get => base.Name;
            set
            {
                // Rejects a null name before it reaches SetName.
                Validations.ValidateNonNullArgument(() => new[] { value });
                this.SetName(value);
            }
        }

        /// <summary>
        ///     Position of the object on NailBoard.
        /// </summary>
        public Transform2DProperty<LengthProperty> Position
        {
            get => this.GetPosition();
            set
            {
                // Rejects a null transform before it reaches SetPosition.
                Validations.ValidateNonNullArgument(() => new[] { value });
                this.SetPosition(value);
            }
        }

        /// <summary>
        ///     Layer of the object on NailBoard.
        /// </summary>
        public override LayerInfo Layer
        {
            get
            {
                LayerInfo layerInfo;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Looks the layer up among the layer manager's layers by matching its ID
                    // against the object's LayerId.
                    var layer = hpdObject.Layer_UI.GetLayerManager().Layers
                        .FirstOrDefault(l => l.ID == hpdObject.LayerId);
                    // An unmatched LayerId yields null rather than an exception.
                    layerInfo = layer == null ? null : new LayerInfo(layer);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return layerInfo;
            }

            set
            {
                Validations.ValidateNonNullArgument(() => new[] { value });

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The previous storage object is kept so the command below can carry both the
                    // old and the new value.
                    var oldLayerId = hpdObject.Layer_UI;
                    // A fresh storage object is built that only carries the chosen layer's ID.
                    var newLayerId = new LayerDataStorage(null) { LayerId = value.Id };

                    hpdObject.Layer_UI = newLayerId;

                    // Records the Layer_UI change with its old and new storage, passing null as
                    // the last argument.
                    InvokePropertyStorageCommand(hpdObject, nameof(hpdObject.Layer_UI), oldLayerId, newLayerId, null);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        ///     User defined properties for object.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Each read builds a new list from the core properties, so two reads never return
                // the same instance.
                var udp = new BindingList<UserDefinedProperty>();

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Each core property becomes an API property paired with its PropertyName.
                    udp = new BindingList<UserDefinedProperty>(hpdObject.Properties.
                        Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());

                    // With list change events on, edits made to the returned list raise
                    // ListChanged, which the handler below forwards to
                    // ChangeUserDefinedProperties.
                    udp.RaiseListChangedEvents = true;

                    udp.ListChanged += ChangeUserDefinedProperties;

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return udp;
            }

            set
            {
                try
                {
                    // For each entry, counts the entries sharing both its name and its Property's
                    // runtime type. Two entries named "A" with the same property type give a count
                    // of 2 and throw. The same name with different property types is accepted. A
                    // null list fails in ToList, and the resolver below converts that error.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The whole property set is replaced by this new list rather than merged with
                    // the existing one.
                    var list = new PropertyList();

                    // Each API entry is converted into its core user-defined property, keeping the
                    // input order.
                    list.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());

                    QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence occurrence = hpdObject;
                    occurrence.Properties = list;

                    // No storage command is issued here. The property grid is told to refresh
                    // "Properties" for the parent organizer.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[] { occurrence?.ParentOrganizer, "Properties" });

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        ///     Selectable property of the object.
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty prop;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Wraps the core boolean in a new BooleanProperty, so changing the returned
                    // object does not write back.
                    prop = new BooleanProperty(hpdObject.Selectable);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return prop;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldSelectable = hpdObject.Selectable;
                    // The API value is cast to bool, so any other type throws here and is
                    // converted by the resolver.
                    var newSelectable = (bool)value.Value;
                    // The property is set by reflection so that its attributes can be read in the
                    // next step.
                    var prop = hpdObject.GetType().GetProperty(nameof(hpdObject.Selectable));
                    prop.SetValue(hpdObject, newSelectable);
                    var editorAttribute = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propName = prop.Name;
                    // When the core property has no EditorAttribute, an empty name is passed as
                    // the last argument. The property name itself is still passed as the second
                    // argument, for example "Selectable" together with an empty string.
                    if (editorAttribute == null || editorAttribute.Length == 0)
                    {
                        propName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, prop.Name, oldSelectable, newSelectable, propName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        ///     Rotation property of the object.
        /// </summary>
        public AngleProperty Rotation
        {
            get
            {
                AngleProperty prop;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Builds a new AngleProperty from the core value holder on each read.
                    prop = new AngleProperty(hpdObject.Rotation_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return prop;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldRotation = hpdObject.Rotation_VH;
                    // The value holder taken from the API angle is stored directly on the core
                    // object.
                    var newRotation = value.GetValueHolder();
                    var prop = hpdObject.GetType().GetProperty(nameof(hpdObject.Rotation_VH));
                    prop.SetValue(hpdObject, newRotation);
                    var editorAttribute = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propName = prop.Name;
                    // Same rule as for Selectable: without an EditorAttribute on Rotation_VH, the
                    // last argument becomes empty.
                    if (editorAttribute == null || editorAttribute.Length == 0)
                    {
                        propName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, prop.Name, oldRotation, newRotation, propName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        ///     Scale property of the object.
        /// </summary>
        public DecimalProperty Scale
        {
            get
            {
                DecimalProperty prop;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Builds a new DecimalProperty from the core value holder on each read.
                    prop = new DecimalProperty(hpdObject.Scale_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return prop;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldScale = hpdObject.Scale_VH;
                    // The value holder taken from the API decimal becomes the new Scale_VH.
                    var newScale = value.GetValueHolder();
                    var prop = hpdObject.GetType().GetProperty(nameof(hpdObject.Scale_VH));
                    prop.SetValue(hpdObject, newScale);
                    var editorAttribute = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propName = prop.Name;
                    // Same rule again: without an EditorAttribute on Scale_VH, the last argument
                    // becomes empty.
                    if (editorAttribute == null || editorAttribute.Length == 0)
                    {
                        propName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, prop.Name, oldScale, newScale, propName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        
        /// <summary>
        ///     Obtains and initializes HPD object for further use
        /// </summary>
        /// <returns>Hpd object</returns>
        internal OccND.OccNBorder HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // No core object is touched unless the API status is Initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // Resolves the core occurrence by the stored ID. An object that exists but is not an
            // OccNBorder also becomes null through the cast and is reported as invalid.
            var hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccND.OccNBorder;

            if (hpdObject == null)
            {
                throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.");
            }

            // An object still found by ID but no longer registered with its organizer counts as
            // deleted. Objects of the static nail type are exempt from this check.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject) && !(hpdObject is OccND.OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException($"Occurrence ({_ID}) is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        ///     Performs cleanup operations after HPD object usage.
        /// </summary>
        /// <param name="hpdObject">HPD object which ID is used for updating IDs</param>
        internal void HpdAccessEnd(OccND.OccNBorder hpdObject)
        {
            if (hpdObject != null)
            {
                // Copies the core object's ID back, so later accesses look it up under its current
                // ID; a null argument leaves the stored ID unchanged.
                _ID = hpdObject.ID;
            }
        }
    }
}
