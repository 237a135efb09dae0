/*
 * Exposes a Workdesk 3D subpart to API callers as a thin wrapper that keeps only an occurrence ID
 * and resolves the live OccSubPart core object on each access. Selectable reads and writes the
 * core object directly, bracketed by HpdAccessBegin and HpdAccessEnd. Transparency, material,
 * position, rotation and electrical options are handed to OccPartExtension after a null check.
 * HpdAccessBegin fails unless the API is initialized and the occurrence exists and is registered,
 * and HpdAccessEnd copies the core ID back into the wrapper.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.DataStructures.Appearance;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Occurrences.Workdesk;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Collections.Generic;
using System.Reflection;
using Constants = QUADATO.Harness.API.Common.Constants;
using PropertyInfo = System.Reflection.PropertyInfo;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Represents a subpart for an existing 3D VAU occurrence stored in the components library in the user-created 3D visualization in the Workdesk.
    /// </summary>
    public class OccWdSubPart : BaseWdOccurrence, IOccSubPart, IPartGeneral
    {
        /// <summary>
        /// Gets or sets the collection of user-defined properties.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // Both directions delegate to UserDefinedPropertiesExtension with this wrapper;
            // nothing is stored in this class.
            get { return Common.UserDefinedPropertiesExtension.GetUserDefinedProperties(this); }
            set { Common.UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value); }
        }

        /// <summary>
        /// Gets or sets whether the occurrence is selectable in 3D.
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty apiObject;

                try
                {
                    // The bool is copied into a new BooleanProperty, so changing the returned
                    // object does not touch the core flag; only assigning Selectable does.
                    OccSubPart hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    apiObject = new BooleanProperty(hpdObject.Selectable);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    // Any failure inside the try, including the guard exceptions from
                    // HpdAccessBegin, is converted by ExceptionResolver, and the converted
                    // exception is thrown in its place.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return apiObject;
            }
            set
            {
                try
                {
                    // Validation comes before the lookup, so a null value fails without touching
                    // the core object.
                    Validations.ValidateNonNullArguments(() => value);

                    OccSubPart hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value must be read before SetValue below; otherwise both values
                    // handed to InvokePropertyStorageCommand would be the same.
                    bool oldValue = hpdObject.Selectable;
                    bool newValue = (Boolean)value.Value;
                    PropertyInfo property = hpdObject.GetType().GetProperty(nameof(OccSubPart.Selectable));
                    property.SetValue(hpdObject, newValue);
                    // The fifth argument is the property name only when the core property carries
                    // an EditorAttribute, inherited ones included. Without one it is an empty
                    // string, while the second argument always carries the name: for example
                    // ("Selectable", old, new, "").
                    object[] attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyName = property.Name;
                    if (attributes == null || attributes.Length == 0)
                        propertyName = String.Empty;
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, propertyName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets, fixes the transparency of the 3D part. The value range is 0-100, where 100 corresponds to opacity.
        /// </summary>
        public DecimalProperty Transparency
        {
            // From here on the getters and setters delegate to OccPartExtension, and each setter
            // only adds the null check.
            get { return OccPartExtension.GetTransparency(this); }
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                OccPartExtension.SetTransparency(this, value);
            }
        }

        /// <summary>
        /// Gets or sets the material.
        /// </summary>
        public MaterialInfo Material
        {
            get { return OccPartExtension.GetMaterial(this); }
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                OccPartExtension.SetMaterial(this, value);
            }
        }

        /// <summary>
        /// Gets or sets the position of the part.
        /// </summary>
        public TransformProperty<LengthProperty> Position
        {
            get { return OccPartExtension.GetPosition(this); }
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                OccPartExtension.SetPosition(this, value);
            }
        }

        /// <summary>
        /// Gets or sets the rotation of the part.
        /// </summary>
        public TransformProperty<AngleProperty> Rotation
        {
            get { return OccPartExtension.GetRotation(this); }
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                OccPartExtension.SetRotation(this, value);
            }
        }

        /// <summary>
        /// Gets or sets the electrical options collection.
        /// </summary>
        public IList<ElectricalOption> ElectricalOptions
        {
            // Reads through an extension method on this wrapper, while the setter calls
            // OccPartExtension directly.
            get { return this.GetElectricalOptions(); }
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                OccPartExtension.SetElectricalOptions(this, value);
            }
        }

        /// <summary>
        /// Only the ID is kept; every member looks the core object up again by it.
        /// </summary>
        internal OccWdSubPart(string id) :
            base(id)
        {

        }

        /// <summary>
        /// Checks run in a fixed order: API state, then existence, then registration. The as cast
        /// turns an occurrence of another core type into null, which is reported as
        /// ObjectInvalidException. The null check must come before ParentOrganizer is used.
        /// </summary>
        internal OccSubPart HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            OccSubPart hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccSubPart;
            if (hpdObject == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");

            // Being found by ID is not enough: the object must also be registered with its
            // ParentOrganizer, otherwise OccurrenceDeletedException is thrown.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");


            return hpdObject;
        }

        /// <summary>
        /// Writes the core object's current ID back into _ID so later lookups use it; a null
        /// argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccSubPart hpdObject)
        {
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }
    }
}
