/*
 * Exposes a gap on a nailboard through the API, backed by the document's OccNShrinkChannel object,
 * which is looked up again by _ID on every property access. Each getter and setter runs
 * HpdAccessBegin to validate and fetch the object, reads or writes it, and then calls HpdAccessEnd
 * to copy its ID back into _ID. Setters read the old value first, assign the new one, then pass
 * both to InvokePropertyStorageCommand, so that call always sees the object already changed.
 * Exceptions raised inside these blocks go through ExceptionResolver.ResolveAllExceptions before
 * being rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System.Linq;
using QUADATO.Harness.API.Internal;
using System.Reflection;
using System.ComponentModel;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    public class OccNbGap : BaseNbDrawableOccurrence
    {
        #region Properties

        public override TextProperty Name
        {
            get => base.Name;
            // Null is rejected before any lookup; this validation sits outside a try block, so its
            // exception is not passed through ExceptionResolver, unlike those of the other
            // setters.
            set
            {
                Validations.ValidateNonNullArguments(() => new TextProperty[] { value });
                OccurrencePropertyExtension.SetName(this, value);
            }
        }

        /// <summary>
        /// Get and set the line pattern of a Gap.
        /// </summary>
        public ApiLinePattern LinePattern
        {
            get
            {
                try
                {
                    OccNShrinkChannel hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // The document value is turned into the API type with a plain cast, so the two
                    // types must stay aligned value for value.
                    ApiLinePattern retValue = (QUADATO.Harness.API.Common.Enums.ApiLinePattern)hpdObject.LinePattern;
                    HpdAccessEnd(hpdObject);
                    return retValue;
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    OccNShrinkChannel hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // The old value is read before the assignment, because the object holds only
                    // the new value afterwards.
                    LPattern oldValue = hpdObject.LinePattern;
                    LPattern newValue = (QUADATO.Harness.MathLib.Styling.LPattern)value;
                    hpdObject.LinePattern = newValue;
                    // The property name passed here must match the document property just set, in
                    // this case LinePattern.
                    InvokePropertyStorageCommand(hpdObject, "LinePattern", oldValue, newValue);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Get and set the text font settings for the label.
        /// </summary>
        public ApiFont Font
        {
            get
            {
                try
                {
                    OccNShrinkChannel hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // A new ApiFont is built on each read from FontUI.GetFont().
                    ApiFont font = new ApiFont(hpdObject.FontUI.GetFont());
                    // Changing any setting on the returned font raises PropertyChanged, which
                    // writes that whole font back through the internal setter; two fonts from
                    // separate reads each write back independently.
                    font.PropertyChanged += (sender, e) => { Font = sender as ApiFont; };
                    HpdAccessEnd(hpdObject);
                    return font;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            // Internal, so outside code changes the font only by editing an ApiFont returned by
            // the getter.
            internal set
            {
                try
                {
                    OccNShrinkChannel hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    FlexFont oldValue = hpdObject.FontUI;
                    // ToHpd converts the API font into the document's FlexFont; a null value fails
                    // here and the error goes through ExceptionResolver like any other.
                    FlexFont newValue = value.ToHpd();
                    hpdObject.FontUI = newValue;
                    // The name passed is FontUI, the document property, not Font.
                    InvokePropertyStorageCommand(hpdObject, "FontUI", oldValue, newValue);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of the label.
        /// </summary>
        /// <value>
        /// The type of the label.
        /// </value>
        public ApiGapLabelType LabelType
        {
            get
            {
                ApiGapLabelType result;
                try
                {
                    OccNShrinkChannel hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The document's ShrinkLabelType is cast to ApiGapLabelType, so both must list
                    // their values in matching order.
                    result = (QUADATO.Harness.API.Common.Enums.ApiGapLabelType)hpdObject.ShrinkLblType;
                    HpdAccessEnd(hpdObject);
                } 
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return result;
            }
            set
            {
                try
                {
                    OccNShrinkChannel hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ShrinkLabelType oldValue = hpdObject.ShrinkLblType;
                    ShrinkLabelType newValue = (QUADATO.Harness.Graphics.Renderables.Nailboard.ShrinkLabelType)value;
                    hpdObject.ShrinkLblType = newValue;
                    // ShrinkLblType is the document property name, paired here with the previous
                    // and new label types.
                    InvokePropertyStorageCommand(hpdObject, "ShrinkLblType", oldValue, newValue);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Get user defined properties.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                BindingList<UserDefinedProperty> properties = new BindingList<UserDefinedProperty>();
                try
                {
                    OccNShrinkChannel hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // The list is rebuilt on each read; changes to it reach the occurrence only
                    // through ChangeUserDefinedProperties, which is called on ListChanged.
                    properties = new BindingList<UserDefinedProperty>(
                                    hpdObject.Properties.Select(p =>
                                    new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    properties.RaiseListChangedEvents = true;
                    // Any add, remove or item change on the returned list raises ListChanged and
                    // calls ChangeUserDefinedProperties.
                    properties.ListChanged += new ListChangedEventHandler(ChangeUserDefinedProperties);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return properties;
            }
            set
            {
                try
                {
                    // An entry counts as a duplicate when another has the same Name and a Property
                    // of the same runtime type, so one name may appear with different property
                    // types.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    // The object is fetched only after the duplicate check, so a rejected list
                    // changes nothing.
                    OccNShrinkChannel hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    PropertyList newValue = new PropertyList();
                    newValue.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    // The occurrence's property list is replaced as a whole, then PropGrid_Update
                    // is raised with the ParentOrganizer and the name Properties.
                    hpdObject.Properties = newValue;
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdObject.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the line thickness.
        /// </summary>
        public LengthProperty LineThickness
        {
            get
            {
                LengthProperty propValue;
                try
                {
                    OccNShrinkChannel hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // Width_VH is the document's value holder, wrapped into a LengthProperty.
                    propValue = new LengthProperty(hpdObject.Width_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return propValue;
            }
            set
            {
                try
                {
                    // Validation sits inside the try block, so a null value surfaces through
                    // ExceptionResolver.
                    Validations.ValidateNonNullArguments(() => new[] { value });
                    OccNShrinkChannel hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.Width_VH;
                    // GetValueHolder gives the document form of the length, the same kind of value
                    // Width_VH returns.
                    var newValue = value.GetValueHolder();
                    // The property is set by reflection on the runtime type; if no public property
                    // named Width_VH existed, GetProperty would return null and SetValue would
                    // throw.
                    var property = hpdObject.GetType().GetProperty("Width_VH");
                    property.SetValue(hpdObject, newValue);
                    // The inherited EditorAttribute is looked up on the property; only then is its
                    // name passed as the last argument, so for Width_VH with the attribute the
                    // argument is Width_VH, and without it an empty string.
                    var attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propertyStr = property.Name;
                    if (attributes == null || attributes.Length == 0)
                        propertyStr = string.Empty;
                    // The name and both values go to InvokePropertyStorageCommand after the object
                    // already holds the new width.
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, propertyStr);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets and sets the line color of the Gap.
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                ColorProperty propValue;
                try
                {
                    OccNShrinkChannel hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    propValue = new ColorProperty(hpdObject.Color);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return propValue;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new[] { value });
                    OccNShrinkChannel hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.Color;
                    // value.Value is cast to System.Drawing.Color and wrapped in a new FlexColor,
                    // the type Color holds on the document object.
                    var newValue = new FlexColor((System.Drawing.Color)value.Value);
                    // Set through reflection like LineThickness, so the EditorAttribute check
                    // below decides whether Color or an empty string is passed as the last
                    // argument.
                    var property = hpdObject.GetType().GetProperty("Color");
                    property.SetValue(hpdObject, newValue);
                    var attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propertyStr = property.Name;
                    if (attributes == null || attributes.Length == 0)
                        propertyStr = string.Empty;
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, propertyStr);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets actual length(before rounding)
        /// </summary>
        public LengthProperty ActualLength
        {
            get
            {
                LengthProperty propValue;
                try
                {
                    OccNShrinkChannel hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // Built from RealLengthStr, a string on the document object, and read-only
                    // here.
                    propValue = new LengthProperty(hpdObject.RealLengthStr);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return propValue;
            }
        }

        /// <summary>
        /// Gets label content if label type is "Shrink"
        /// </summary>
        public LengthProperty Shrinking
        {
            get
            {
                LengthProperty propValue;
                try
                {
                    OccNShrinkChannel hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // Built from ShrinkLengthStr; the value is returned whatever LabelType is
                    // currently set.
                    propValue = new LengthProperty(hpdObject.ShrinkLengthStr);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return propValue;
            }
        }

        /// <summary>
        /// Gets label content if label type is "Cut length"
        /// </summary>
        public LengthProperty GapLength
        {
            get
            {
                LengthProperty propValue;
                try
                {
                    OccNShrinkChannel hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // Built from CutLengthStr, read-only, and returned whatever label type is set.
                    propValue = new LengthProperty(hpdObject.CutLengthStr);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return propValue;
            }
        }

        /// <summary>
        /// Gets label content if label type is "Ratio"
        /// </summary>
        public PercentProperty ResidualLengthRatio
        {
            get
            {
                PercentProperty propValue;
                try
                {
                    OccNShrinkChannel hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // Built from RatioStr as a PercentProperty; there is no setter.
                    propValue = new PercentProperty(hpdObject.RatioStr);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return propValue;
            }
        }
        #endregion
        #region Constructor
        internal OccNbGap(String id) : base(id) { }
        #endregion
        #region HPDAccess
        /// <summary>
        /// Fails with HpdApiNotInitializedException, ObjectInvalidException or
        /// OccurrenceDeletedException, in that order of checks, before returning the live object;
        /// dataRequest plays no part in the lookup.
        /// </summary>
        internal OccNShrinkChannel HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // The as-cast makes an object with this ID but another type look like a missing one.
            OccNShrinkChannel retval = OccNShrinkChannel.FindInstance(_ID) as OccNShrinkChannel;

            if (retval == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            BaseOccurrence iPlacementLine = retval;
            // An unregistered occurrence is treated as deleted, but a static nail is returned even
            // when its organizer does not list it.
            if (retval != null && (!iPlacementLine.ParentOrganizer.IsOccRegistered(iPlacementLine)) && !(iPlacementLine is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return retval;
        }
        internal void HpdAccessEnd(OccNShrinkChannel hpdObject)
        {
            if (hpdObject != null)
            {
                // Copies the object's ID into _ID so later lookups use it; when an exception skips
                // this call, _ID is left as it was.
                _ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
