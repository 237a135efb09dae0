/*
 * Exposes a sub-part occurrence from the designer model through the public API. The object stores
 * only its ID and looks up the model OccSubPart on every access. Selectable is read and written
 * directly between HpdAccessBegin and HpdAccessEnd. Its setter applies the new value by reflection
 * and then passes the old and new values to InvokePropertyStorageCommand. Transparency, Material,
 * electrical options and user-defined properties go through extension helpers, and Position and
 * Rotation use the same OccPartExtension methods that parts use.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.LibraryParts;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// SubPart occurrence.
    /// </summary>
    public partial class OccWsSubPart : BaseWsOccurrence, IOccSubPart, IPartGeneral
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
                this.SetUserDefinedProperties(value);
            }
        }

        /// <inheritdoc />
        public BooleanProperty Selectable
        {
            get
            {
                try
                {
                    // Looks up the sub-part, throwing if the API is uninitialized or the
                    // occurrence is missing or deleted.
                    OccSubPart part = HpdAccessBegin(ApiDataReaderRequest.Common);

                    BooleanProperty value = new BooleanProperty(part.Selectable);

                    // Reached only when the read succeeded, and brings _ID back in line with the
                    // model.
                    HpdAccessEnd(part);

                    return value;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new[] { value });
                    OccSubPart part = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Get current data
                    bool oldValue = part.Selectable;
                    // The cast requires value.Value to hold a bool. For example, making a
                    // selectable sub-part unselectable yields oldValue true and newValue false.
                    bool newValue = (bool)value.Value;

                    // Modify
                    System.Reflection.PropertyInfo propertyInfo = part.GetType().GetProperty("Selectable");
                    // The model is already updated when the storage command runs, so only oldValue
                    // still carries the previous state.
                    propertyInfo.SetValue(part, newValue);

                    object[] propertyAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string propertyCategory = propertyInfo.Name;
                    // With no EditorAttribute on Selectable, inherited ones included, the category
                    // passed on is empty; otherwise it is "Selectable".
                    if ((null == propertyAttributes) || (0 == propertyAttributes.Length))
                    {
                        propertyCategory = string.Empty;
                    }
                    InvokePropertyStorageCommand(part, propertyInfo.Name, oldValue, newValue, propertyCategory);

                    HpdAccessEnd(part);
                }
                catch (Exception ex)
                {
                    // Null arguments, failed lookups and reflection errors all reach the caller
                    // through ExceptionResolver.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <inheritdoc />
        public DecimalProperty Transparency
        {
            get
            {
                return this.GetTransparency();
            }
            set
            {
                // Validation here runs outside a try, so it is not routed through
                // ExceptionResolver.
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetTransparency(value);
            }
        }

        /// <inheritdoc />
        public DataStructures.Appearance.MaterialInfo Material
        {
            get
            {
                return this.GetMaterial();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetMaterial(value);
            }
        }

        /// <inheritdoc />
        public TransformProperty<LengthProperty> Position
        {
            get
            {
                // Placement is shared with OccWsPart through OccPartExtension, which is called by
                // its full name.
                return QUADATO.Harness.API.Common.OccPartExtension.GetPosition(this);
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                QUADATO.Harness.API.Common.OccPartExtension.SetPosition(this, value);
            }
        }
        /// <inheritdoc />
        public TransformProperty<AngleProperty> Rotation
        {
            get
            {
                return QUADATO.Harness.API.Common.OccPartExtension.GetRotation(this);
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                QUADATO.Harness.API.Common.OccPartExtension.SetRotation(this, value);
            }
        }

        /// <inheritdoc />
        public IList<ElectricalOption> ElectricalOptions
        {
            get
            {
                return this.GetElectricalOptions();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetElectricalOptions(value);
            }
        }

        /// <summary>
        /// Only the ID is held, and nothing from the model is cached.
        /// </summary>
        internal OccWsSubPart(string id) :
            base(id)
        { }
    }
}
