/*
 * Exposes the grid's look and placement (line thickness, pattern, color, position, rotation,
 * scale, corner points, row and column counts) as API property objects backed by the core grid
 * occurrence. Each getter written out here calls HpdAccessBegin to fetch and check the core
 * occurrence, wraps its current value in a new API property, then calls HpdAccessEnd. The matching
 * setters reject a null argument, capture the old core value, write the new one through reflection
 * by property name, and pass both values to InvokePropertyStorageCommand. Any exception inside
 * those try blocks is rethrown as whatever ExceptionResolver.ResolveAllExceptions returns, while
 * the remaining properties hand their work to OccGeometricObjectsExtension or to GetPosition and
 * SetPosition.
 */
using System;
using System.ComponentModel;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Common.Enums;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    public partial class OccNbGrid
    {
        /// <summary>
        /// Gets or sets the line thickness of the grid.
        /// </summary>
        public LengthProperty LineThickness
        {
            // The line thickness lives in the core property Width_VH, and each read wraps it in a
            // new LengthProperty.
            get
            {
                // Declared outside the try so it can be returned after it; every path out of the
                // catch throws, so the return only runs once value has been assigned.
                LengthProperty value;
                try
                {
                    // Get HPD object.
                    OccNGrid occNGrid = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Get Property.
                    value = new LengthProperty(occNGrid.Width_VH);

                    // Runs only when no exception was thrown, and copies the core occurrence's ID
                    // back into _ID.
                    this.HpdAccessEnd(occNGrid);
                }
                catch (Exception ex)
                {
                    // Exceptions from HpdAccessBegin (API not initialized, occurrence missing or
                    // deleted) and from the read itself all leave through the resolver, and the
                    // exception it returns is the one the caller sees.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return value;
            }
            set
            {
                try
                {
                    // Validate.
                    Validations.ValidateNonNullArguments(() => value);

                    // Get HPD object.
                    OccNGrid occNGrid = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Get current value.
                    ValueHolder oldValue = occNGrid.Width_VH;

                    // Set Property.
                    ValueHolder newValue = value.GetValueHolder();
                    // The core property is found by its string name on the runtime type; if no
                    // property of that name exists, GetProperty returns null, the next line
                    // throws, and the catch passes that exception to the resolver.
                    System.Reflection.PropertyInfo propertyInfo = occNGrid.GetType().GetProperty("Width_VH");
                    // Writing through PropertyInfo runs the core property's setter just as a
                    // direct assignment would.
                    propertyInfo.SetValue(occNGrid, newValue);

                    // Update storage.
                    object[] customAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    // The command text is the property name only when the property carries an
                    // EditorAttribute, inherited ones included; for example, Width_VH with such an
                    // attribute gives "Width_VH", and without one gives an empty string.
                    string commandText = propertyInfo.Name;
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        commandText = string.Empty;
                    }
                    // oldValue was read before SetValue, so the storage command receives both the
                    // prior and the new holder; reading it after the write would pass the new
                    // value twice.
                    this.InvokePropertyStorageCommand(occNGrid, propertyInfo.Name, oldValue, newValue, commandText);

                    // Skipped when any earlier step throws, so _ID is only refreshed after a
                    // completed write.
                    this.HpdAccessEnd(occNGrid);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the pattern of lines drawn for this grid.
        /// </summary>
        public ApiLinePattern LinePattern
        {
            get
            {
                // Line pattern reads and writes go entirely through OccGeometricObjectsExtension,
                // and this setter does no null check of its own before delegating.
                return OccGeometricObjectsExtension.GetLinePattern(this);
            }
            set
            {
                OccGeometricObjectsExtension.SetLinePattern(this, value);
            }
        }

        /// <summary>
        /// Gets or sets the grid color.
        /// </summary>
        public ColorProperty Color
        {
            // Reads the core Color, a FlexColor, and wraps it in a new ColorProperty.
            get
            {
                ColorProperty value;
                try
                {
                    // Get HPD object.
                    OccNGrid occNGrid = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Get Property.
                    value = new ColorProperty(occNGrid.Color);

                    this.HpdAccessEnd(occNGrid);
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
                    // Validate.
                    Validations.ValidateNonNullArguments(() => value);

                    // Get HPD object.
                    OccNGrid occNGrid = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Get current value.
                    FlexColor oldValue = occNGrid.Color;

                    // Set Property.
                    FlexColor newValue = new FlexColor((System.Drawing.Color)value.Value);
                    // "Color" is looked up by name just as Width_VH is above, so the same rule
                    // holds: the string must match the core property name exactly.
                    System.Reflection.PropertyInfo propertyInfo = occNGrid.GetType().GetProperty("Color");
                    propertyInfo.SetValue(occNGrid, newValue);

                    // Update storage.
                    object[] customAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string commandText = propertyInfo.Name;
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        commandText = string.Empty;
                    }
                    // Receives the two FlexColor values, the old one taken before SetValue
                    // replaced it.
                    this.InvokePropertyStorageCommand(occNGrid, propertyInfo.Name, oldValue, newValue, commandText);

                    this.HpdAccessEnd(occNGrid);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the position of this object in the defined coordinate system.
        /// </summary>
        public Transform2DProperty<LengthProperty> Position
        {
            get
            {
                // Position reads and writes are handled by GetPosition and SetPosition rather than
                // by the core access pattern used for Rotation and Scale.
                return this.GetPosition();
            }
            set
            {
                // This null check runs outside any try block, so its exception reaches the caller
                // without passing through ExceptionResolver, unlike the checks in the setters that
                // have try blocks.
                Validations.ValidateNonNullArguments(() => value);
                this.SetPosition(value);
            }
        }

        /// <summary>
        /// Gets or sets the rotation angle of the grid.
        /// </summary>
        public AngleProperty Rotation
        {
            // Rotation is stored in the core property Rotation_VH and read back as a new
            // AngleProperty on each call.
            get
            {
                AngleProperty value;
                try
                {
                    // Get HPD object.
                    OccNGrid occNGrid = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Get Property.
                    value = new AngleProperty(occNGrid.Rotation_VH);

                    this.HpdAccessEnd(occNGrid);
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
                    // Validate.
                    Validations.ValidateNonNullArguments(() => value);

                    // Get HPD object.
                    OccNGrid occNGrid = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Get current value.
                    ValueHolder oldValue = occNGrid.Rotation_VH;

                    // Set Property.
                    ValueHolder newValue = value.GetValueHolder();
                    // Looked up by the name "Rotation_VH"; a mismatch with the core property name
                    // makes the write fail with an exception that the catch resolves.
                    System.Reflection.PropertyInfo propertyInfo = occNGrid.GetType().GetProperty("Rotation_VH");
                    propertyInfo.SetValue(occNGrid, newValue);

                    // Update storage.
                    object[] customAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string commandText = propertyInfo.Name;
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        commandText = string.Empty;
                    }
                    this.InvokePropertyStorageCommand(occNGrid, propertyInfo.Name, oldValue, newValue, commandText);

                    this.HpdAccessEnd(occNGrid);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the scaling factor of the object.
        /// </summary>
        public DecimalProperty Scale
        {
            // Scale is kept in the core Scale_VH holder and returned as a new DecimalProperty on
            // every read.
            get
            {
                DecimalProperty value;
                try
                {
                    // Get HPD object.
                    OccNGrid occNGrid = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Get Property.
                    value = new DecimalProperty(occNGrid.Scale_VH);

                    this.HpdAccessEnd(occNGrid);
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
                    // Validate.
                    Validations.ValidateNonNullArguments(() => value);

                    // Get HPD object.
                    OccNGrid occNGrid = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Get current value.
                    ValueHolder oldValue = occNGrid.Scale_VH;

                    // Set Property.
                    ValueHolder newValue = value.GetValueHolder();
                    // Same name-based reflection write as the other setters, so "Scale_VH" must
                    // name an existing property on the core occurrence's runtime type.
                    System.Reflection.PropertyInfo propertyInfo = occNGrid.GetType().GetProperty("Scale_VH");
                    propertyInfo.SetValue(occNGrid, newValue);

                    // Update storage.
                    object[] customAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string commandText = propertyInfo.Name;
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        commandText = string.Empty;
                    }
                    // The storage command gets the Scale_VH name, the holder captured before the
                    // write, the new holder, and a command text that is empty unless an
                    // EditorAttribute is present.
                    this.InvokePropertyStorageCommand(occNGrid, propertyInfo.Name, oldValue, newValue, commandText);

                    this.HpdAccessEnd(occNGrid);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the bottom left position of this grid in the defined coordinate system.
        /// </summary>
        public Transform2DProperty<LengthProperty> Point1Position
        {
            // Reading this corner and the three below is done entirely by
            // OccGeometricObjectsExtension, which receives this wrapper rather than the core
            // occurrence.
            get
            {
                return OccGeometricObjectsExtension.GetPoint1Position(this);
            }
            set
            {
                // The null check runs before delegation and outside any try, so a null corner
                // throws straight to the caller.
                Validations.ValidateNonNullArguments(() => value);
                OccGeometricObjectsExtension.SetPoint1Position(this, value);
            }
        }

        /// <summary>
        /// Gets or sets the bottom right position of this grid in the defined coordinate system.
        /// </summary>
        public Transform2DProperty<LengthProperty> Point2Position
        {
            get
            {
                return OccGeometricObjectsExtension.GetPoint2Position(this);
            }
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                OccGeometricObjectsExtension.SetPoint2Position(this, value);
            }
        }

        /// <summary>
        /// Gets or sets the top right position of this grid in the defined coordinate system.
        /// </summary>
        public Transform2DProperty<LengthProperty> Point3Position
        {
            get
            {
                return OccGeometricObjectsExtension.GetPoint3Position(this);
            }
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                OccGeometricObjectsExtension.SetPoint3Position(this, value);
            }
        }

        /// <summary>
        /// Gets or sets the top left position of this grid in the defined coordinate system.
        /// </summary>
        public Transform2DProperty<LengthProperty> Point4Position
        {
            get
            {
                return OccGeometricObjectsExtension.GetPoint4Position(this);
            }
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                OccGeometricObjectsExtension.SetPoint4Position(this, value);
            }
        }

        /// <summary>
        /// Gets or sets the number of columns in this grid.
        /// </summary>
        public UnsignedIntegerProperty Columns
        {
            // Columns and Rows hand both reading and writing to OccGeometricObjectsExtension,
            // adding only a null check on set.
            get
            {
                return OccGeometricObjectsExtension.GetColumns(this);
            }
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                OccGeometricObjectsExtension.SetColumns(this, value);
            }
        }

        /// <summary>
        /// Gets or sets the number of rows in this grid.
        /// </summary>
        public UnsignedIntegerProperty Rows
        {
            get
            {
                return OccGeometricObjectsExtension.GetRows(this);
            }
            set
            {
                // A null Rows value is rejected here, before OccGeometricObjectsExtension.SetRows
                // is reached.
                Validations.ValidateNonNullArguments(() => value);
                OccGeometricObjectsExtension.SetRows(this, value);
            }
        }
    }
}
