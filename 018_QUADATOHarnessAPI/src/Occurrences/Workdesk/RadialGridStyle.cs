/*
 * Exposes the style settings of one radial grid occurrence, found by its ID string, as API
 * properties. Each getter and setter first calls HpdAccessBegin, which checks that the API is
 * initialized and resolves the ID to a registered OccGridRadial. It then reads or writes one field
 * of that object and ends with HpdAccessEnd, which copies the object's ID back into _ID. Setters
 * keep the old value, write the new one through reflection, and pass the property name with both
 * values to InvokePropertyStorageCommand. Every failure goes through
 * ExceptionResolver.ResolveAllExceptions before it is rethrown, and both directions of
 * UserDefinedProperties throw without touching the occurrence.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq.Expressions;
using System.Reflection;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;

using QUADATO.Harness.MathLib.Styling;

using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.API;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Occurrence type for radial grid style settings.
    /// </summary>
    public class RadialGridStyle : BaseWdOccurrence, IEnvironmentOccurrence
    {
        /// <summary>
        /// User defined properties are not supported for this occurrence type.
        /// </summary>
        /// <remarks>
        /// Throws always: <see cref="PropertyDoesNotExistException" />.
        /// </remarks>
        public override System.Collections.Generic.IList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            // Neither accessor calls HpdAccessBegin, so this throws even when the API is not
            // initialized or the ID no longer resolves; PropertyDoesNotExistException is built
            // here and handed to the resolver together with its own type.
            get { throw ExceptionResolver.ResolveAllExceptions(new PropertyDoesNotExistException("Property does not exist for this occurrence."), new[] { typeof(PropertyDoesNotExistException)}); }
            set { throw ExceptionResolver.ResolveAllExceptions(new PropertyDoesNotExistException("Property does not exist for this occurrence."), new[] { typeof(PropertyDoesNotExistException)}); }
        }

        /// <summary>
        /// Defines the type of steeping in the grid.
        /// </summary>
        public ApiGridSteppingOption SteppingOption
        {
            get
            {
                ApiGridSteppingOption ret;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The enum cast works on the underlying integer, so a Mode value with no
                    // matching ApiGridSteppingOption member comes back as an unnamed enum value
                    // rather than raising an exception.
                    ret = (QUADATO.Harness.API.Common.Enums.ApiGridSteppingOption)hpdObject.Mode;

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    // The stepping, pattern and thickness members pass
                    // HpdApiNotInitializedException as an extra type to the resolver, while the
                    // segment, circle, color and distance members call it with the exception
                    // alone.
                    throw ExceptionResolver.ResolveAllExceptions(ex, new[] { typeof(HpdApiNotInitializedException) });
                }

                return ret;
            }
            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value is read before the reflection write so that
                    // InvokePropertyStorageCommand receives both the previous and the new Mode.
                    var oldProp = hpdObject.Mode;
                    // Converted by underlying integer as well; an undefined ApiGridSteppingOption
                    // value is not rejected here and is written to Mode unchanged.
                    WdskRadialGridMode newProp = (QUADATO.Harness.Core.Settings.WdskRadialGridMode)value;
                    // The property is looked up by name at run time; if no public property named
                    // Mode exists, pi is null and the next line throws, which the catch block
                    // hands to the resolver.
                    var pi = hpdObject.GetType().GetProperty("Mode");
                    pi.SetValue(hpdObject, newProp, null);
                    // This four-argument call passes no editor attribute name, unlike the color
                    // and distance setters, which pass one as a fifth argument.
                    InvokePropertyStorageCommand(hpdObject, pi.Name, oldProp, newProp);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, new[] { typeof(HpdApiNotInitializedException) });
                }
            }
        }

        /// <summary>
        /// Defines the type of line pattern in the grid.
        /// </summary>
        public ApiGridLinePattern LinePattern
        {
            get
            {
                ApiGridLinePattern ret;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Only PatternX is read and written, so the line pattern reported and set here
                    // is the X pattern of the grid.
                    ret = (QUADATO.Harness.API.Common.Enums.ApiGridLinePattern)hpdObject.PatternX;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, new[] { typeof(HpdApiNotInitializedException) });
                }
                return ret;
            }
            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldProp = hpdObject.PatternX;
                    // The API pattern enum is cast to EPattern by its integer value, with no check
                    // that the value is a defined EPattern member.
                    EPattern newProp = (QUADATO.Harness.MathLib.Styling.EPattern)value;
                    var pi = hpdObject.GetType().GetProperty("PatternX");
                    pi.SetValue(hpdObject, newProp, null);
                    InvokePropertyStorageCommand(hpdObject, pi.Name, oldProp, newProp);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, new[] { typeof(HpdApiNotInitializedException) });
                }
            }
        }

        /// <summary>
        /// Defines the thickness of line rendering.
        /// </summary>
        public UnsignedIntegerProperty LineThickness
        {
            get
            {
                UnsignedIntegerProperty ret;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Width_VH is an int on the occurrence; the getter wraps it as it stands,
                    // without any range check.
                    ret = new UnsignedIntegerProperty(hpdObject.Width_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, new[] { typeof(HpdApiNotInitializedException) });
                }
                return ret;
            }
            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    int oldProp = hpdObject.Width_VH;
                    // This setter has no ValidateNonNullArguments call, so a null value fails here
                    // when value.Value is read, after the occurrence has been looked up; the
                    // exception is still resolved in the catch block.
                    int newProp = (int)value.Value;
                    var pi = hpdObject.GetType().GetProperty("Width_VH");
                    pi.SetValue(hpdObject, newProp, null);
                    // Old and new widths are passed as ints, matching the declared type of
                    // Width_VH that the reflection write targets.
                    InvokePropertyStorageCommand(hpdObject, pi.Name, oldProp, newProp);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, new[] { typeof(HpdApiNotInitializedException) });
                }
            }
        }

        /// <summary>
        /// Defines the number of segments depending on the grid type
        /// <para>Possible Variant values: Radial, Rectangular, Polar</para>
        /// </summary>
        public IntegerProperty NumberOfSegments
        {
            get
            {
                IntegerProperty ret;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // NumberOfSegments maps to WedgeCount; the value is wrapped unchanged,
                    // whatever grid variant is active.
                    ret = new IntegerProperty(hpdObject.WedgeCount);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    // No extra exception types are passed here, so this getter is resolved
                    // differently from the stepping, pattern and thickness members.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return ret;
            }
            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    int oldProp = hpdObject.WedgeCount;
                    // As in LineThickness, a null value is not checked first and fails when Value
                    // is read; no lower or upper bound is enforced on the count before it is
                    // written.
                    int newProp = (int)value.Value;
                    var pi = hpdObject.GetType().GetProperty("WedgeCount");
                    pi.SetValue(hpdObject, newProp, null);
                    InvokePropertyStorageCommand(hpdObject, pi.Name, oldProp, newProp);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Defines the number of circles in Rectangular/Polar grids
        /// <para>Possible Variant values: Rectangular, Polar, Radial</para>
        /// </summary>
        public IntegerProperty NumberOfCircles
        {
            get
            {
                IntegerProperty ret;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // NumberOfCircles maps to CircsCount and returns it unchanged.
                    ret = new IntegerProperty(hpdObject.CircsCount);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return ret;
            }
            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    int oldProp = hpdObject.CircsCount;
                    // The new count is written as given, so zero or negative values reach
                    // CircsCount without a check in this setter.
                    int newProp = (int)value.Value;
                    var pi = hpdObject.GetType().GetProperty("CircsCount");
                    pi.SetValue(hpdObject, newProp, null);
                    InvokePropertyStorageCommand(hpdObject, pi.Name, oldProp, newProp);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Defines the line render color.
        /// </summary>
        public ColorProperty LineColor
        {
            get
            {
                ColorProperty ret;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // LineColor on the occurrence holds a FlexColor, which is wrapped into the API
                    // ColorProperty here.
                    ret = new ColorProperty(hpdObject.LineColor);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return ret;
            }
            set
            {
                try
                {
                    // Validating first means a null value fails before the API state is checked or
                    // the occurrence is looked up.
                    Validations.ValidateNonNullArguments(() => new[] { value });
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldProp = hpdObject.LineColor;
                    // The API value is cast to System.Drawing.Color and converted to FlexColor,
                    // the type the occurrence's LineColor property expects for the reflection
                    // write.
                    var newProp = new FlexColor((System.Drawing.Color)value.Value);
                    var pi = hpdObject.GetType().GetProperty("LineColor");
                    pi.SetValue(hpdObject, newProp, null);
                    // GetCustomAttributes with inherit true also finds an EditorAttribute declared
                    // on a base type's LineColor property.
                    var attr = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var attrName = pi.Name;
                    // For example, if LineColor carries an EditorAttribute, attrName stays
                    // "LineColor"; if it carries none, attrName becomes an empty string before
                    // being passed on.
                    if (attr == null || attr.Length == 0)
                    {
                        attrName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, pi.Name, oldProp, newProp, attrName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Defines the surface color of rendering.
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                ColorProperty ret;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The surface color exposed as Color is stored on the occurrence as FaceColor.
                    ret = new ColorProperty(hpdObject.FaceColor);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return ret;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new[] { value });
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldProp = hpdObject.FaceColor;
                    // Same conversion as LineColor: the value is cast to System.Drawing.Color and
                    // wrapped in FlexColor before the write.
                    var newProp = new FlexColor((System.Drawing.Color)value.Value);
                    var pi = hpdObject.GetType().GetProperty("FaceColor");
                    pi.SetValue(hpdObject, newProp, null);
                    // The attribute lookup decides whether "FaceColor" or an empty string is
                    // handed to InvokePropertyStorageCommand as the fifth argument.
                    var attr = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var attrName = pi.Name;
                    if (attr == null || attr.Length == 0)
                    {
                        attrName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, pi.Name, oldProp, newProp, attrName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the distance between two consecutive concentric circles.
        /// </summary>
        public LengthProperty FixedNumberOfCircles
        {
            get
            {
                LengthProperty ret;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Although this member is named FixedNumberOfCircles, it reads CircsDistance,
                    // the spacing between circles, and returns it as a length.
                    ret = new LengthProperty(hpdObject.CircsDistance);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return ret;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new[] { value });
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldProp = hpdObject.CircsDistance;
                    // The value holder from the LengthProperty is passed on as it is, rather than
                    // a bare number, so CircsDistance receives the type it declares.
                    var newProp = value.GetValueHolder();
                    var pi = hpdObject.GetType().GetProperty("CircsDistance");
                    pi.SetValue(hpdObject, newProp, null);
                    // As with the colors, the fifth argument is "CircsDistance" only when that
                    // property carries an EditorAttribute, otherwise an empty string.
                    var attr = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var attrName = pi.Name;
                    if (attr == null || attr.Length == 0)
                    {
                        attrName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, pi.Name, oldProp, newProp, attrName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #region INTERNAL & PRIVATE METHODS AND OBJECTS

        ///<summary>
        /// Create a new instance of the RadialGridStyle.
        ///</summary>
        internal RadialGridStyle(string id)
            : base(id) { }

        /// <summary>
        /// Start method for HPD interface version of the API object.
        /// </summary>
        /// <param name="dataRequest">Parameter from which the data are required.</param>
        internal OccGridRadial HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // This check comes first, so no lookup of the ID is attempted while the API is in any
            // state other than Initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The as cast yields null both when no instance has this ID and when the instance
            // found is not an OccGridRadial, so both cases raise ObjectInvalidException.
            var hpdObject = OccGridRadial.FindInstance(_ID) as OccGridRadial;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // An object that still exists but is no longer registered with its parent organizer
            // counts as deleted from the document; no occurrence type is exempted from this check.
            if (hpdObject.ParentOrganizer.IsOccRegistered(hpdObject) == false)
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            // Callers use the returned object directly and finish with HpdAccessEnd on the same
            // object.
            return hpdObject;
        }

        /// <summary>
        /// Stop method for HPD interface version of the API object.
        /// </summary>
        /// <param name="hpdObject">HPD object for releasing.</param>
        internal void HpdAccessEnd(OccGridRadial hpdObject)
        {
            if (hpdObject != null)
            {
                // After each access _ID is refreshed from the object, so the next lookup uses
                // whatever ID the object reports now; a null argument leaves _ID unchanged.
                _ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
