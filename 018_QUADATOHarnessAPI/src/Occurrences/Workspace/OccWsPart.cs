/*
 * Exposes a part occurrence from the designer model through the public API. The object holds only
 * its ID and looks up the model OccPart on every access. Most properties delegate to extension
 * helpers, while InBom, QuadatoExport and Selectable read and write the model directly between
 * HpdAccessBegin and HpdAccessEnd. Their setters follow one sequence: validate, read the old
 * value, set the new one through reflection, derive a category from EditorAttribute, then call
 * InvokePropertyStorageCommand. Exceptions inside these direct accessors pass through
 * ExceptionResolver before being rethrown, while the delegating setters validate outside any try.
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
    /// Part occurrence.
    /// </summary>
    public partial class OccWsPart : BaseWsOccurrence, IOccPart
    {
        /// <summary>
        /// User-defined properties are read and written as a whole list through the shared helpers.
        /// </summary>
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
        public IOccWireHarness WireHarness
        {
            get
            {
                return this.GetWireHarness();
            }
            set
            {
                this.SetWireHarness(value);
            }
        }

        /// <inheritdoc />
        public LibraryPartNumber Supplier
        {
            get
            {
                return this.GetSupplier();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetSupplier(value);
            }
        }

        /// <inheritdoc />
        public LibraryPartNumber Manufacturer
        {
            get
            {
                return this.GetManufacturer();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetManufacturer(value);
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
                // Parts pass the list straight to SetElectricalOptions, with none of the parent
                // lookup that inline ribbon pins perform.
                this.SetElectricalOptions(value);
            }
        }

        /// <inheritdoc />
        public BooleanProperty InBom
        {
            get
            {
                try
                {
                    // Fails with a resolved exception if the API is not initialized or the part is
                    // missing or deleted.
                    OccPart part = HpdAccessBegin(ApiDataReaderRequest.Common);

                    BooleanProperty value = new BooleanProperty(part.InBom);

                    // Runs only when the read succeeded, and refreshes _ID from the model part.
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
                    OccPart part = HpdAccessBegin(ApiDataReaderRequest.Common);

                    bool oldValue = part.InBom;
                    // value.Value must hold a bool. For example, taking a part out of the BOM
                    // gives oldValue true and newValue false.
                    bool newValue = (bool)value.Value;

                    System.Reflection.PropertyInfo propertyInfo = part.GetType().GetProperty("InBom");
                    // The reflected set happens before the storage command, so the command sees
                    // the updated part alongside the captured old value.
                    propertyInfo.SetValue(part, newValue);

                    object[] propertyAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    // The category becomes empty when InBom has no EditorAttribute, inherited ones
                    // included; when one is present, the category is "InBom".
                    string propertyCategory = propertyInfo.Name;
                    if ((null == propertyAttributes) || (0 == propertyAttributes.Length))
                    {
                        propertyCategory = string.Empty;
                    }
                    InvokePropertyStorageCommand(part, propertyInfo.Name, oldValue, newValue, propertyCategory);

                    HpdAccessEnd(part);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <inheritdoc />
        public BooleanProperty QuadatoExport
        {
            get
            {
                try
                {
                    // P8Exportable is the model property behind the public QuadatoExport name.
                    OccPart part = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // A new BooleanProperty is built from the bool on each get, so the returned
                    // object does not follow later model changes.
                    BooleanProperty value = new BooleanProperty(part.P8Exportable);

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
                    OccPart part = HpdAccessBegin(ApiDataReaderRequest.Common);

                    bool oldValue = part.P8Exportable;
                    bool newValue = (bool)value.Value;

                    // Reflection uses the model name, so both the property name and any category
                    // passed to the storage command are "P8Exportable", not "QuadatoExport".
                    System.Reflection.PropertyInfo propertyInfo = part.GetType().GetProperty("P8Exportable");
                    propertyInfo.SetValue(part, newValue);

                    object[] propertyAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string propertyCategory = propertyInfo.Name;
                    if ((null == propertyAttributes) || (0 == propertyAttributes.Length))
                    {
                        propertyCategory = string.Empty;
                    }
                    InvokePropertyStorageCommand(part, propertyInfo.Name, oldValue, newValue, propertyCategory);

                    HpdAccessEnd(part);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <inheritdoc />
        public BooleanProperty Selectable
        {
            get
            {
                try
                {
                    OccPart part = HpdAccessBegin(ApiDataReaderRequest.Common);

                    BooleanProperty value = new BooleanProperty(part.Selectable);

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
                    OccPart part = HpdAccessBegin(ApiDataReaderRequest.Common);

                    bool oldValue = part.Selectable;
                    bool newValue = (bool)value.Value;

                    // Same sequence as InBom. If the model type had no public Selectable,
                    // GetProperty would return null and SetValue would throw, and that exception
                    // would surface via ExceptionResolver.
                    System.Reflection.PropertyInfo propertyInfo = part.GetType().GetProperty("Selectable");
                    propertyInfo.SetValue(part, newValue);

                    object[] propertyAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string propertyCategory = propertyInfo.Name;
                    if ((null == propertyAttributes) || (0 == propertyAttributes.Length))
                    {
                        propertyCategory = string.Empty;
                    }
                    InvokePropertyStorageCommand(part, propertyInfo.Name, oldValue, newValue, propertyCategory);

                    HpdAccessEnd(part);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <inheritdoc />
        public BooleanProperty Anchored
        {
            get
            {
                // Anchored, Exportable3D, Transparency and Material delegate to extension helpers.
                // Their setters validate outside a try, so validation errors are not passed
                // through ExceptionResolver here.
                return this.GetAnchored();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetAnchored(value);
            }
        }

        /// <inheritdoc />
        public BooleanProperty Exportable3D
        {
            get
            {
                return this.GetExportable3D();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetExportable3D(value);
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
                // Position and Rotation call OccPartExtension by full name, the same helpers
                // OccWsSubPart uses, so placement logic is shared between parts and sub-parts.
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
        /// <summary>
        /// Only the ID is kept, and the model part is looked up again on every access.
        /// </summary>
        internal OccWsPart(string id) :
            base(id)
        { }
    }
}
