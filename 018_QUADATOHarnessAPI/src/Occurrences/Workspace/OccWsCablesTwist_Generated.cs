/*
 * Exposes the twist's design values through API property wrappers, reading and writing them on the
 * project-core graph object that HpdAccessBegin looks up by _ID. Each accessor first calls
 * HpdAccessBegin, which throws if the API is not initialized, the ID resolves to no graph object,
 * or the object is no longer registered with its organizer. It then reads or writes the value and
 * finally calls HpdAccessEnd to copy the graph object's ID back into _ID. Setters change the graph
 * value through reflection and then pass the old and new values to InvokePropertyStorageCommand.
 * Caught exceptions are rethrown as whatever ExceptionResolver.ResolveAllExceptions returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    public partial class OccWsCablesTwist
    {
        /// <summary>
        /// Gets or sets the value of user defined properties on this occurrence
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // Both accessors delegate to extension methods, so this property has no
            // HpdAccessBegin/HpdAccessEnd pair of its own.
            get => this.GetUserDefinedProperties();
            set => this.SetUserDefinedProperties(value);
        }

        /// <summary>
        /// Defines if object is selectable in GUI (valid from version 2.9.0)
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty ret;
                try
                {
                    // A fresh BooleanProperty is built from the current graph value on every read,
                    // so the returned object holds a snapshot and does not track later changes.
                    OccCablesTwistGraph propertyValue = HpdAccessBegin();
                    ret = new BooleanProperty(propertyValue.Selectable);
                    HpdAccessEnd(propertyValue);
                }
                catch (Exception e)
                {
                    // This also covers the not-initialized, invalid-ID and deleted-occurrence
                    // exceptions thrown by HpdAccessBegin.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return ret;
            }

            set
            {
                try
                {
                    // A null argument is rejected before the graph object is fetched, so nothing
                    // is changed or recorded in that case.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccCablesTwistGraph propertyValue = HpdAccessBegin();
                    // The previous value must be read before SetValue overwrites it, because
                    // InvokePropertyStorageCommand needs both the old and the new value.
                    bool oldValue = propertyValue.Selectable;
                    // Unboxing throws if value.Value is null or not a bool; the catch below then
                    // passes that exception to ExceptionResolver.
                    bool newValue = (bool)value.Value;
                    // The lookup uses the object's runtime type, and nameof keeps the string tied
                    // to the OccCablesTwistGraph member name.
                    PropertyInfo propertyInfo = propertyValue.GetType().GetProperty(nameof(OccCablesTwistGraph.Selectable));
                    propertyInfo.SetValue(propertyValue, newValue);
                    var PCEditorAttributes = propertyInfo.GetCustomAttributes(
                        typeof(EditorAttribute), true);
                    // The description is the property name only when the property carries an
                    // EditorAttribute, including inherited ones because the second argument is
                    // true. For example, a property without one gets an empty string.
                    string description = propertyInfo.Name;
                    if (!(PCEditorAttributes?.Length > 0))
                    {
                        description = string.Empty;
                    }

                    // The new value is already applied when this runs, so the command receives the
                    // change after the fact together with the value it replaced.
                    InvokePropertyStorageCommand(propertyValue, propertyInfo.Name, oldValue, newValue, description);
                    HpdAccessEnd(propertyValue);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// The electric cable length.
        /// </summary>
        public LengthProperty Length
        {
            get
            {
                LengthProperty ret;
                try
                {
                    OccCablesTwistGraph propertyValue = HpdAccessBegin();
                    // Length is read-only here and wraps Length_VH rather than a plain number.
                    ret = new LengthProperty(propertyValue.Length_VH);
                    HpdAccessEnd(propertyValue);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return ret;
            }
        }

        /// <summary>
        /// The raw length is the length of the spline through the center of the cable bodies. This includes
        /// any deviation at the input and output pins.
        /// </summary>
        public LengthProperty RawLength
        {
            get
            {
                LengthProperty ret;
                try
                {
                    OccCablesTwistGraph propertyValue = HpdAccessBegin();
                    // Same read pattern as Length, but taken from RawLength_VH, which the summary
                    // describes as including deviation at the pins.
                    ret = new LengthProperty(propertyValue.RawLength_VH);
                    HpdAccessEnd(propertyValue);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return ret;
            }
        }

        /// <summary>
        /// Property controls marking of bending radii violations directly in the drawing.
        /// </summary>
        public BooleanProperty BendingRadiiCheck
        {
            get
            {
                BooleanProperty ret;
                try
                {
                    OccCablesTwistGraph propertyValue = HpdAccessBegin();
                    // The API name BendingRadiiCheck is backed by the graph property
                    // BendHighlighting, in both the getter and the setter.
                    ret = new BooleanProperty(propertyValue.BendHighlighting);
                    HpdAccessEnd(propertyValue);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return ret;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccCablesTwistGraph propertyValue = HpdAccessBegin();
                    // Same setter sequence as Selectable: capture the old value, set it by
                    // reflection, derive the description, record the change, then refresh the ID.
                    bool oldValue = propertyValue.BendHighlighting;
                    bool newValue = (bool)value.Value;
                    PropertyInfo propertyInfo = propertyValue.GetType().GetProperty(nameof(OccCablesTwistGraph.BendHighlighting));
                    propertyInfo.SetValue(propertyValue, newValue);
                    var PCEditorAttributes = propertyInfo.GetCustomAttributes(
                        typeof(EditorAttribute), true);
                    string description = propertyInfo.Name;
                    if (!(PCEditorAttributes?.Length > 0))
                    {
                        description = string.Empty;
                    }

                    InvokePropertyStorageCommand(propertyValue, propertyInfo.Name, oldValue, newValue, description);
                    HpdAccessEnd(propertyValue);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Outside diameter of the cables or the external dimension enveloping all the cables if the subpart contains more cables with different outer diameters.
        /// </summary>
        public LengthProperty OutsideDiameter
        {
            get
            {
                LengthProperty ret;
                try
                {
                    OccCablesTwistGraph propertyValue = HpdAccessBegin();
                    // Unlike the other length properties, this wraps OutsideDiameter directly
                    // rather than a _VH member.
                    ret = new LengthProperty(propertyValue.OutsideDiameter);
                    HpdAccessEnd(propertyValue);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return ret;
            }
        }

        /// <summary>
        /// The ApiPathInterpolationAlgorithm for this path
        /// </summary>
        public ApiPathInterpolationAlgorithm Interpolation
        {
            // Interpolation is read and written through extension methods, not through the
            // graph-access pattern used by the surrounding properties.
            get => this.GetInterpolation();
            set
            {
                // Null is checked here before SetInterpolation is called, so a null value never
                // reaches it.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetInterpolation(value);
            }
        }

        /// <summary>
        /// Bending radius of the path.             
        /// </summary>
        public LengthProperty BendingRadius
        {
            get
            {
                LengthProperty ret;
                try
                {
                    OccCablesTwistGraph propertyValue = HpdAccessBegin();
                    // BendingRadius is backed by the graph's PathInterpolationRadius_VH.
                    ret = new LengthProperty(propertyValue.PathInterpolationRadius_VH);
                    HpdAccessEnd(propertyValue);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return ret;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccCablesTwistGraph propertyValue = HpdAccessBegin();
                    // This setter stores ValueHolder objects rather than bools, so the storage
                    // command receives the full held values for old and new.
                    ValueHolder oldValue = propertyValue.PathInterpolationRadius_VH;
                    // GetValueHolder converts the API LengthProperty into the representation the
                    // graph property accepts via SetValue.
                    ValueHolder newValue = value.GetValueHolder();
                    PropertyInfo propertyInfo =
                        propertyValue.GetType().GetProperty(nameof(OccCablesTwistGraph.PathInterpolationRadius_VH));
                    propertyInfo.SetValue(propertyValue, newValue);
                    var PCEditorAttributes = propertyInfo.GetCustomAttributes(
                        typeof(EditorAttribute), true);
                    string description = propertyInfo.Name;
                    if (!(PCEditorAttributes?.Length > 0))
                    {
                        description = string.Empty;
                    }

                    InvokePropertyStorageCommand(propertyValue, propertyInfo.Name, oldValue, newValue, description);
                    HpdAccessEnd(propertyValue);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Calculated sum of cable lengths including geometrical length.
        /// </summary>
        public LengthProperty CableLength
        {
            get
            {
                LengthProperty ret;
                try
                {
                    OccCablesTwistGraph propertyValue = HpdAccessBegin();
                    // CableLength_VH is wrapped read-only, and the API exposes no setter for it.
                    ret = new LengthProperty(propertyValue.CableLength_VH);
                    HpdAccessEnd(propertyValue);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return ret;
            }
        }

        /// <summary>
        /// Get the twist factor of this subpart. The twist factor describes for every twist area over how many circular angle range it spans. The twist factor (max/average) determines the twisting (max/average).
        /// </summary>
        public DecimalProperty TwistFactor
        {
            get
            {
                DecimalProperty ret;
                try
                {
                    OccCablesTwistGraph propertyValue = HpdAccessBegin();
                    // TwistFactor is exposed as a DecimalProperty built from TwistFactor_VH, and
                    // the API exposes no setter for it.
                    ret = new DecimalProperty(propertyValue.TwistFactor_VH);
                    HpdAccessEnd(propertyValue);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return ret;
            }
        }
    }
}
