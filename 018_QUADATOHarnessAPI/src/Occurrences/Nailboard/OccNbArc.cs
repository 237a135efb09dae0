/*
 * Exposes one nailboard arc occurrence through API property wrappers, while the data itself stays
 * in a core OccNArc object that is looked up again by its stored ID on every access. Each accessor
 * calls HpdAccessBegin to check the API state and to resolve and validate the core object, then
 * reads or writes it and finally calls HpdAccessEnd to copy the object's ID back into _ID. Setters
 * capture the old value, write the new one by reflection and pass both values to
 * InvokePropertyStorageCommand. Exceptions raised inside the try blocks are converted by
 * ExceptionResolver.ResolveAllExceptions before they are rethrown. Position, line pattern and the
 * three arc point positions go through extension helpers instead.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// API object for OccNArc
    /// </summary>
    public class OccNbArc : BaseNbGeometricObject, IOccArc
    {
        /// <summary>
        /// Gets and sets all <see cref="UserDefinedProperty"/> names and values.<para/>
        /// For more details see <see cref="IUserDefinedProperties.UserDefinedProperties"/>.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // Builds a new BindingList on every call, so callers get a snapshot of the core
            // Properties rather than a live view. Each core property becomes a UserDefinedProperty
            // whose value wrapper comes from ApiObjectFactory.CreateApiProperty.
            get
            {
                // On success this empty list is replaced; on failure the catch rethrows, so the
                // empty list is never returned.
                var udps = new BindingList<UserDefinedProperty>();

                try
                {
                    OccNArc hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    udps = new BindingList<UserDefinedProperty>(hpdObject.Properties
                    .Select(p =>
                    {
                        return new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p));
                    }
                    ).ToList().ToList());
                    // Subscribing only after the list is built keeps the initial copy from
                    // reaching ChangeUserDefinedProperties; only later list changes made by the
                    // caller go through that handler.
                    udps.RaiseListChangedEvents = true;
                    udps.ListChanged += ChangeUserDefinedProperties;

                    // Reached only when the conversion succeeded, so _ID is refreshed only after a
                    // complete read.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return udps;
            }

            // Replaces the whole property set; entries absent from value are dropped rather than
            // merged with the existing ones.
            set
            {
                try
                {
                    // An entry counts as a duplicate when another entry has the same Name and the
                    // same runtime type of Property. For example, two "Length" entries that both
                    // hold a LengthProperty give a count of 2 and throw, while "Length" as a
                    // LengthProperty plus "Length" as a DecimalProperty is allowed. A null value
                    // fails inside ToList and is converted by the catch.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    // The duplicate check runs before the core object is fetched, so a rejected
                    // list leaves the occurrence untouched.
                    OccNArc hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each API entry converts itself to its core form through
                    // CreateHpDUserDefinedProperty before it is added.
                    PropertyList list = new PropertyList();
                    list.AddRange(value.Select(p => 
                    {
                        return p.CreateHpDUserDefinedProperty(); 
                    }).ToList());
                    // Assigning through a BaseOccurrence-typed reference makes member lookup use
                    // the Properties declared on that base type.
                    QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence oldOb = hpdObject;
                    oldOb.Properties = list;

                    // Notifies listeners of PropGrid_Update for the occurrence's parent organizer,
                    // naming "Properties" as the changed member.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, oldOb?.ParentOrganizer, "Properties" );

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        /// <summary>
        /// Gets and sets selectable.
        /// </summary>
        public BooleanProperty Selectable
        {
            // Wraps the current core boolean in a new BooleanProperty, so later changes to the
            // occurrence do not update the returned object.
            get
            {
                BooleanProperty selectable;
                try
                {
                    OccNArc hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    selectable = new BooleanProperty(hpdObject.Selectable);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return selectable;
            }
            set
            {
                try
                {
                    // A null value is rejected before the core object is fetched or changed.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccNArc hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value must be read before SetValue below; read afterwards, it would
                    // equal the new one and the storage command would get no real change.
                    bool OldValue = hpdObject.Selectable;
                    // The unboxing cast requires value.Value to hold a bool; anything else throws,
                    // and the catch converts it.
                    bool NewValue = (bool)value.Value;
                    // Going through PropertyInfo lets the same object supply the property's name
                    // and its attributes for the storage command.
                    var prop = hpdObject.GetType().GetProperty(nameof(OccNArc.Selectable));
                    prop.SetValue(hpdObject, NewValue);

                    // EdtClass becomes the property name when the property carries an
                    // EditorAttribute, inherited ones included; otherwise it becomes an empty
                    // string.
                    object[] atrb = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string EdtClass = prop.Name;

                    if (atrb == null || atrb.Length == 0)
                    {
                        EdtClass = string.Empty;
                    }

                    // Receives the values from before and after the write, together with the
                    // editor class name found above.
                    InvokePropertyStorageCommand(hpdObject, prop.Name, OldValue, NewValue, EdtClass);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

            }
        }
        /// <summary>
        /// Gets and sets thickness.
        /// </summary>
        public LengthProperty LineThickness
        {
            // LineThickness is backed by the core Width_VH value holder.
            get
            {
                LengthProperty thickness;
                try
                {
                    OccNArc hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    thickness = new LengthProperty(hpdObject.Width_VH);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return thickness;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccNArc hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The same sequence as Selectable, except that the new value is the
                    // ValueHolder produced by the LengthProperty.
                    ValueHolder OldValue = hpdObject.Width_VH;
                    ValueHolder NewValue = value.GetValueHolder();
                    var prop = hpdObject.GetType().GetProperty(nameof(OccNArc.Width_VH));
                    prop.SetValue(hpdObject, NewValue);

                    object[] atrb = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string EdtClass = prop.Name;

                    if (atrb == null || atrb.Length == 0)
                    {
                        EdtClass = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, prop.Name, OldValue, NewValue, EdtClass);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

            }
        }
        /// <summary>
        /// Gets and sets line pattern. For more details, see <see cref="ApiLinePattern"/>.
        /// </summary>
        public ApiLinePattern LinePattern
        {
            // No try/catch here, so any conversion of exceptions is left to the extension helper.
            get
            {
                return OccGeometricObjectsExtension.GetLinePattern(this);
            }

            set
            {
                OccGeometricObjectsExtension.SetLinePattern(this, value);
            }
        }

        /// <summary>
        /// Gets and sets color.
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                ColorProperty color;
                try
                {
                    OccNArc hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Copies the core FlexColor into a new ColorProperty snapshot.
                    color = new ColorProperty(hpdObject.Color);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return color;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccNArc hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    FlexColor OldValue = hpdObject.Color;
                    // The cast requires value.Value to be a System.Drawing.Color, which is then
                    // wrapped in a FlexColor for the core object.
                    FlexColor NewValue = new FlexColor((System.Drawing.Color)value.Value);
                    var prop = hpdObject.GetType().GetProperty(nameof(OccNArc.Color));
                    prop.SetValue(hpdObject, NewValue);

                    object[] atrb = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string EdtClass = prop.Name;

                    if (atrb == null || atrb.Length == 0)
                    {
                        EdtClass = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, prop.Name, OldValue, NewValue, EdtClass);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

            }
        }

        /// <summary>
        /// Gets and sets position in object list.
        /// </summary>
        public Transform2DProperty<LengthProperty> Position
        {
            // Delegated to the extension helper GetPosition rather than read here.
            get
            {
                return this.GetPosition();
            }

            set
            {
                // This null check sits outside any try block, so its exception reaches the caller
                // without passing through ExceptionResolver.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetPosition(value);
            }
        }

        /// <summary>
        /// Gets and sets rotation.
        /// </summary>
        public AngleProperty Rotation
        {
            get
            {
                AngleProperty rotation;
                try
                {
                    OccNArc hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Rotation is read from the core Rotation_VH holder and wrapped as an
                    // AngleProperty.
                    rotation = new AngleProperty(hpdObject.Rotation_VH);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return rotation;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccNArc hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    ValueHolder OldValue = hpdObject.Rotation_VH;
                    // The AngleProperty provides its value as a ValueHolder so that it can be
                    // stored in Rotation_VH directly.
                    ValueHolder NewValue = value.GetValueHolder();
                    var prop = hpdObject.GetType().GetProperty(nameof(OccNArc.Rotation_VH));
                    prop.SetValue(hpdObject, NewValue);

                    object[] atrb = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string EdtClass = prop.Name;

                    if (atrb == null || atrb.Length == 0)
                    {
                        EdtClass = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, prop.Name, OldValue, NewValue, EdtClass);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

            }
        }

        /// <summary>
        /// Gets and sets scale.
        /// </summary>
        public DecimalProperty Scale
        {
            get
            {
                DecimalProperty scale;
                try
                {
                    OccNArc hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Scale is read from Scale_VH and exposed as a DecimalProperty.
                    scale = new DecimalProperty(hpdObject.Scale_VH);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return scale;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccNArc hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    ValueHolder OldValue = hpdObject.Scale_VH;
                    // Same write sequence as Rotation, targeting Scale_VH.
                    ValueHolder NewValue = value.GetValueHolder();
                    var prop = hpdObject.GetType().GetProperty(nameof(OccNArc.Scale_VH));
                    prop.SetValue(hpdObject, NewValue);

                    object[] atrb = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string EdtClass = prop.Name;

                    if (atrb == null || atrb.Length == 0)
                    {
                        EdtClass = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, prop.Name, OldValue, NewValue, EdtClass);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

            }
        }
        /// <summary>
        /// Gets and sets radius.
        /// </summary>
        public LengthProperty Radius
        {
            get
            {
                LengthProperty radius;
                try
                {
                    OccNArc hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Radius is read from Radius_VH and exposed as a LengthProperty.
                    radius = new LengthProperty(hpdObject.Radius_VH);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return radius;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccNArc hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    ValueHolder OldValue = hpdObject.Radius_VH;
                    // Same write sequence, targeting Radius_VH.
                    ValueHolder NewValue = value.GetValueHolder();
                    var prop = hpdObject.GetType().GetProperty(nameof(OccNArc.Radius_VH));
                    prop.SetValue(hpdObject, NewValue);

                    object[] atrb = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string EdtClass = prop.Name;

                    if (atrb == null || atrb.Length == 0)
                    {
                        EdtClass = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, prop.Name, OldValue, NewValue, EdtClass);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

            }
        }
        /// <summary>
        /// Gets and sets angle.
        /// </summary>
        public AngleProperty Angle
        {
            get
            {
                AngleProperty angle;
                try
                {
                    OccNArc hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Angle is read from Angle_VH, separately from Rotation_VH.
                    angle = new AngleProperty(hpdObject.Angle_VH);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return angle;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccNArc hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    ValueHolder OldValue = hpdObject.Angle_VH;
                    // Same write sequence, targeting Angle_VH.
                    ValueHolder NewValue = value.GetValueHolder();
                    var prop = hpdObject.GetType().GetProperty(nameof(OccNArc.Angle_VH));
                    prop.SetValue(hpdObject, NewValue);

                    object[] atrb = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string EdtClass = prop.Name;

                    if (atrb == null || atrb.Length == 0)
                    {
                        EdtClass = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, prop.Name, OldValue, NewValue, EdtClass);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

            }
        }

        /// <summary>
        /// Gets and sets starting point position.
        /// </summary>
        public Transform2DProperty<LengthProperty> StartingPointPosition
        {
            // The point positions are read and written by extension helpers; only null checking
            // happens here.
            get
            {
                return this.GetStartingPointPosition();
            }

            set
            {
                // Null is rejected before SetStartingPointPosition runs, outside any try block.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetStartingPointPosition(value);
            }
        }

        /// <summary>
        /// Gets and sets center point position.
        /// </summary>
        public Transform2DProperty<LengthProperty> CenterPointPosition
        {
            get
            {
                return this.GetCenterPointPosition();
            }

            set
            {
                // Null is rejected before SetCenterPointPosition runs, outside any try block.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetCenterPointPosition(value);
            }
        }

        /// <summary>
        /// Gets and sets end point position.
        /// </summary>
        public Transform2DProperty<LengthProperty> EndPointPosition
        {
            get
            {
                return this.GetEndPointPosition();
            }

            set
            {
                // Null is rejected before SetEndPointPosition runs, outside any try block.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetEndPointPosition(value);
            }
        }


        /// <summary>
        /// Stores only the ID; no lookup happens here, so an unknown or deleted ID shows up only on
        /// the first property access.
        /// </summary>
        internal OccNbArc(string id) : base(id) { }
        /// <summary>
        /// Runs three checks in order: the API must be initialized, the ID must resolve to an
        /// OccNArc, and the occurrence must still be registered with its parent organizer. Each
        /// failure throws its own exception type, and every accessor depends on these checks before
        /// it touches the core object.
        /// </summary>
        internal OccNArc HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The lookup is done over all BaseOccurrence instances and then cast with as, so an ID
            // that belongs to an occurrence of another type yields null and gets the same "does
            // not exist" exception.
            OccNArc hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNArc;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence p = hpdObject;
            // An occurrence that is registered nowhere counts as deleted, unless it is an
            // OccBaseNailStatic, which skips the registration check.
            if (hpdObject != null && !p.ParentOrganizer.IsOccRegistered(p) && !(p is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }
        /// <summary>
        /// Copies the core object's current ID back into _ID, so later accesses look up whatever ID
        /// the core object holds now; a null argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccNArc hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
