/*
 * Exposes a nailboard point from the project core through API property wrappers: user-defined
 * properties, selectability, color, position and size. Each accessor brackets its work between
 * HpdAccessBegin and HpdAccessEnd. HpdAccessBegin checks the API state and resolves the core
 * object from the stored ID. HpdAccessEnd copies the core object's ID back into this wrapper.
 * Exceptions raised in between are passed through ExceptionResolver.ResolveAllExceptions before
 * being rethrown. The Selectable and Color setters write through reflection and then hand the old
 * and new values to InvokePropertyStorageCommand.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    public class OccNbPoint : BaseNbGeometricObject, IOccPoint
    {
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // The empty list is replaced inside the try block, and any failure there throws,
                // so callers never receive this empty placeholder.
                BindingList<UserDefinedProperty> props = new BindingList<UserDefinedProperty>();
                try
                {
                    OccNPoint hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each core property becomes a UserDefinedProperty carrying the core
                    // property's name and an API wrapper built by ApiObjectFactory.
                    props = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    props.RaiseListChangedEvents = true;
                    // Edits made to the returned list are reported to ChangeUserDefinedProperties
                    // through ListChanged, rather than being lost on a detached copy.
                    props.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }
                return props;
            }
            set
            {
                try
                {
                    // Count includes the entry itself, so a value above 1 means another entry
                    // shares both Name and runtime Property type. For example, two "Length"
                    // DecimalProperty entries throw, but "Length" as a DecimalProperty plus
                    // "Length" as a BooleanProperty pass. The check runs before the core object is
                    // touched, so nothing is written when it fails.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.", null);
                    }
                    OccNPoint hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    PropertyList propertyList = new PropertyList();
                    // The incoming list replaces all existing user-defined properties on the core
                    // object rather than being merged into them.
                    propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    hpdObject.Properties = propertyList;
                    // Raises the property-grid update event for the point's parent organizer,
                    // naming "Properties" as the changed member.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdObject?.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }
            }
        }

        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty result;
                try
                {
                    OccNPoint hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new BooleanProperty(hpdObject.Selectable);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }
                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new { value });
                    OccNPoint hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value is read before the write so the storage command receives both
                    // the previous and the new value.
                    bool oldPropertyValue = hpdObject.Selectable;
                    bool propertyValue = (bool)value.Value;
                    System.Reflection.PropertyInfo propInfo = hpdObject.GetType().GetProperty("Selectable");
                    propInfo.SetValue(hpdObject, propertyValue);
                    object[] customAttributes = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propDescription = propInfo.Name;
                    // The property name is kept as the description only when the property carries
                    // an EditorAttribute; otherwise an empty description is passed on.
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        propDescription = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, propInfo.Name, oldPropertyValue, propertyValue, propDescription);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }
            }
        }

        public ColorProperty Color
        {
            get
            {
                ColorProperty result;
                try
                {
                    OccNPoint hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new ColorProperty(hpdObject.Color);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }
                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new { value });
                    OccNPoint hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    FlexColor oldPropertyValue = hpdObject.Color;
                    // A value.Value that is not a System.Drawing.Color fails this cast, and the
                    // resolver handles the resulting exception like any other failure in the
                    // block.
                    FlexColor propertyValue = new FlexColor((System.Drawing.Color)value.Value);
                    System.Reflection.PropertyInfo propInfo = hpdObject.GetType().GetProperty("Color");
                    propInfo.SetValue(hpdObject, propertyValue);
                    object[] customAttributes = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propDescription = propInfo.Name;
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        propDescription = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, propInfo.Name, oldPropertyValue, propertyValue, propDescription);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }
            }
        }

        public Transform2DProperty<LengthProperty> Position
        {
            get
            {
                return this.GetPosition();
            }
            set
            {
                // The null check runs before SetPosition, so a null value is rejected without
                // reaching the position logic.
                Validations.ValidateNonNullArguments(() => new { value });
                this.SetPosition(value);
            }
        }

        public DecimalProperty Size
        {
            get
            {
                return this.GetSize();
            }
            set
            {
                // The null check runs before SetSize, so a null value is rejected without reaching
                // the size logic.
                Validations.ValidateNonNullArguments(() => new { value });
                this.SetSize(value);
            }
        }

        internal OccNbPoint(string id) : base(id)
        {
        }

        /// <summary>
        /// Resolves the live core point for this wrapper's ID. It throws if the API is not
        /// initialized or no OccNPoint has that ID. It also throws if the object is no longer
        /// registered with its parent organizer.
        /// </summary>
        internal OccNPoint HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.", null);
            }
            OccNPoint result;
            // The lookup uses the `as` cast, so an occurrence that exists under this ID but is not
            // an OccNPoint is reported as not existing.
            if ((result = (SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccNPoint)) == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.", null);
            }
            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence baseOccurrence = result;
            // Static nails (OccBaseNailStatic) are exempt from the registration check and stay
            // accessible even when their organizer does not list them.
            if (result != null && !baseOccurrence.ParentOrganizer.IsOccRegistered(baseOccurrence) && !(baseOccurrence is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.", null);
            }
            return result;
        }

        /// <summary>
        /// Copies the core object's ID back into this wrapper so later lookups use the object's
        /// current ID; a null argument leaves the stored ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccNPoint hpdObject)
        {
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
    }
}
