using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures.Appearance;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props.Collections;
using HpdBundle = QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNBundle;
using HpdBaseOcc = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence;
using HpdNailStatic = QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailStatic;
using QUADATO.Harness.API.Occurrences.Interfaces;
using System;
using LPattern = QUADATO.Harness.MathLib.Styling.LPattern;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Represents the API occurrence object of a nail-board object .
    /// </summary>
    /// <remarks>
    /// <see cref="HpdAccessBegin(ApiDataReaderRequest)"/>,<see cref="HpdAccessEnd(HpdBundle)"/>.
    /// </remarks>
    public class OccNbBundle : BaseNbDrawableOccurrence , I2DStyleableOccurrence ,IReadOnlyElectricalOptionsMember , INbControlPath
    {
        /// <summary>
        /// Gets or sets the linepattern of Bundle.
        /// </summary>
        /// <value>
        /// The <see langword="LinePattern"/> property value specifies the linepattern of the Bundle.
        /// </value>
        public ApiLinePattern LinePattern
        {
            get
            {
                var hpdBundle = HpdAccessBegin(ApiDataReaderRequest.Common);
                ApiLinePattern linePattern = (QUADATO.Harness.API.Common.Enums.ApiLinePattern)hpdBundle.LinePattern;
                HpdAccessEnd(hpdBundle);
                return linePattern;
            }
            set
            {
                try
                {
                    // The old pattern is read before the new one is assigned, so the recorded undo
                    // step can restore it.
                    var hpdBundle = HpdAccessBegin(ApiDataReaderRequest.Common);
                    LPattern hpdLinePattern = hpdBundle.LinePattern;
                    LPattern apiLinePattern = (QUADATO.Harness.MathLib.Styling.LPattern)value;
                    hpdBundle.LinePattern = apiLinePattern;
                    // The change is recorded only after the core object has been updated. If
                    // assignment throws, no undo step is recorded.
                    InvokePropertyStorageCommand(hpdBundle, "LinePattern", hpdLinePattern, apiLinePattern);
                    HpdAccessEnd(hpdBundle);
                }
                catch (Exception exc)
                {
                    // Every failure is passed through the resolver, so callers see API exceptions
                    // instead of core ones. The same pattern is used in every accessor below.
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }
        /// <summary>
        /// Gets or sets the color of the Bundle.
        /// </summary>
        /// <value>
        /// The <see langword="Color"/> property value specifies the color of the Bundle.
        /// </value>
        public ColorProperty Color
        {
            get
            {
                return this.GetColor();
            }
            set
            {
                this.SetColor(value);
            }
        }

        /// <summary>
        /// Gets the 2D control points of the Bundle.
        /// </summary>
        /// <returns>
        /// The 2D control points of the Bundle.
        /// </returns>
        public IReadOnlyList<BaseNbControlPoint> GetControlPoints()
        {
            // The control points are built on each call by the shared control path helper for
            // nailboard occurrences.
            return ControlPath2DExtension.GetControlPointsNb(this);
        }

        /// <summary>
        /// Lists the user defined property objects attached to the occurrence.
        /// </summary>
        /// <value>
        /// The <see langword="List&lt;UserDefinedProperty&gt;"/> property value specifies the user defined property objects attached to the occurrence.
        /// </value>
        /// <remarks>
        /// The Key of the object is the Property Name that should be used to ensure the name is not duplicated and when accessing specific properties.
        /// </remarks>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // If the lookup below throws, the exception propagates, and this empty list is
                // never returned.
                var udp = new BindingList<UserDefinedProperty>();
                try
                {
                    var hpdBundle= HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The list is rebuilt from the core properties on each read. It is a snapshot,
                    // not a live view of the core collection.
                    udp = new BindingList<UserDefinedProperty>((from p in hpdBundle.Properties
                                                                select new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    udp.RaiseListChangedEvents = true;
                    // Edits made to the returned list are pushed back through this handler. Each
                    // read attaches a handler to its own new list only.
                    udp.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdBundle);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
                return udp;
            }
            set
            {
                try
                {
                    // A duplicate is the same name with the same property type. Two entries with
                    // the same name but different types are allowed. The check is quadratic in the
                    // list size, and an empty list passes.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    var hpdBundle = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var propertyList = new PropertyList();
                    propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    HpdBaseOcc hpdOcc = hpdBundle;
                    // The whole property list is replaced. Entries not in the new value are
                    // dropped.
                    hpdOcc.Properties = propertyList;
                    // The setter raises the change event itself, with the parent organizer,
                    // instead of recording a storage command. No undo step is recorded for this
                    // replacement.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[]
                    {
                        hpdOcc?.ParentOrganizer,
                        "Properties"
                    });

                    HpdAccessEnd(hpdBundle);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }

        /// <summary>
        /// Gets or sets the selectable of the Bundle.
        /// </summary>
        /// <value>
        /// The <see langword="Selectable"/> property value specifies the selectable of the Bundle.
        /// </value>
        public BooleanProperty Selectable
        {
            get
            {
                try
                {
                    var hpdBundle = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var uiSelectable = new BooleanProperty(hpdBundle.Selectable);
                    HpdAccessEnd(hpdBundle);
                    return uiSelectable;
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
            set
            {
                try
                {
                    // A null value is rejected before the core object is touched, so nothing is
                    // half changed.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdBundle = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var initialSelectable = hpdBundle.Selectable;
                    // The cast throws if the property holds no boolean. This happens before any
                    // change is made.
                    var apiSelectable = (bool)value.Value;
                    // The value is set through reflection so that the same PropertyInfo also
                    // supplies the name and the editor attribute used for the undo record.
                    var prop = hpdBundle.GetType().GetProperty("Selectable");
                    prop.SetValue(hpdBundle, apiSelectable);

                    var editorAttr = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string langTranslationToken = prop.Name;
                    // The property name is passed as the translation token only when the core
                    // property has an editor attribute. Otherwise an empty token is passed.
                    if (editorAttr == null || editorAttr.Length == 0)
                    {
                        langTranslationToken = string.Empty;
                    }
                    else
                    {
                        langTranslationToken = prop.Name;
                    }
                    // The initial value was captured before SetValue, so undo returns to the state
                    // before this call.
                    InvokePropertyStorageCommand(hpdBundle, prop.Name, initialSelectable, apiSelectable,langTranslationToken);
                    HpdAccessEnd(hpdBundle);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }

        /// <summary>
        /// Gets or sets the LineThickness of the Bundle.
        /// </summary>
        /// <value>
        /// The <see langword="LineThickness"/> property value specifies the linethickness of the Bundle.
        /// </value>
        public LengthProperty LineThickness
        {
            get
            {
                try
                {
                    var hpdBundle = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // LineThickness maps to the core Width_VH value.
                    var uiLineThickness = new LengthProperty(hpdBundle.Width_VH);
                    HpdAccessEnd(hpdBundle);
                    return uiLineThickness;
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdBundle = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var initialLineThickness = hpdBundle.Width_VH;
                    // The value holder itself is stored and recorded, not a number taken from it.
                    var apiLineThickness = value.GetValueHolder();
                    // The reflected name must match the core property that is read above, or the
                    // old and new values in the undo record will refer to different properties.
                    var prop = hpdBundle.GetType().GetProperty("Width_VH");
                    prop.SetValue(hpdBundle, apiLineThickness);

                    var editorAttr = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string langTranslationToken = prop.Name;
                    if (editorAttr == null || editorAttr.Length == 0)
                    {
                        langTranslationToken = string.Empty;
                    }
                    else
                    {
                        langTranslationToken = prop.Name;
                    }
                    InvokePropertyStorageCommand(hpdBundle, prop.Name, initialLineThickness, apiLineThickness, langTranslationToken);
                    HpdAccessEnd(hpdBundle);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }

        /// <summary>
        /// Gets the electrical options for the Bundle.
        /// </summary>
        /// <value>
        /// The <see langword="List&lt;ElectricalOption&gt;"/> property value specifies the electrical options in the form of key value pair for the Bundle.
        /// </value>
        /// <remarks>
        /// Key property of the ElectricalOption is the Number : Name .
        /// Electrical Options can be set only on the Variant, FamilyAssignment and Device Path which means that ConnectionObject cannot have
        /// its own ElectricalOptions,rather derive these ElectricalOptions from its OccurrenceElectricalOptions Property .
        /// </remarks>
        public IList<ElectricalOption> ElectricalOptions => this.GetElectricalOptions();

        /// <summary>
        /// Gets or sets the avoid display configuration of the Bundle.
        /// </summary>
        /// <value>
        /// The <see langword="AvoidDisplayConfiguration"/> property value specifies the avoid display configuration of the Bundle.
        /// </value>
        public BooleanProperty AvoidDisplayConfiguration
        {
            get
            {
                try
                {
                    var hpdBundle = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var uiAvoidDisplayConfiguration = new BooleanProperty(hpdBundle.AvoidApplyDisplayConfiguration);
                    HpdAccessEnd(hpdBundle);
                    return uiAvoidDisplayConfiguration;
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdBundle = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var initialAvoidDisplayConfiguration = hpdBundle.AvoidApplyDisplayConfiguration;
                    var apiAvoidDisplayConfiguration = (bool)value.Value;
                    // The public name AvoidDisplayConfiguration maps to the core property
                    // AvoidApplyDisplayConfiguration. The string here must use the core name.
                    var prop = hpdBundle.GetType().GetProperty("AvoidApplyDisplayConfiguration");
                    prop.SetValue(hpdBundle, apiAvoidDisplayConfiguration);

                    var editorAttr = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string langTranslationToken = prop.Name;
                    if (editorAttr == null || editorAttr.Length == 0)
                    {
                        langTranslationToken = string.Empty;
                    }
                    else
                    {
                        langTranslationToken = prop.Name;
                    }
                    InvokePropertyStorageCommand(hpdBundle, prop.Name, initialAvoidDisplayConfiguration, apiAvoidDisplayConfiguration, langTranslationToken);
                    HpdAccessEnd(hpdBundle);
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }

        /// <summary>
        /// Gets the Length of Control Path .
        /// </summary>
        /// <value>
        /// The <see langword="Length"/> property value specifies the Length of the Control Path of the Bundle.
        /// </value>
        public LengthProperty Length
        {
            get
            {
                try
                {
                    var hpdBundle = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // This is read only. It comes from the core length value of the control path,
                    // and there is no setter.
                    var length = new LengthProperty(hpdBundle.Length_VH);
                    HpdAccessEnd(hpdBundle);
                    return length;
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }

        /// <summary>
        /// Gets the outside diameter of Bundle.
        /// </summary>
        /// <value>
        /// The <see langword="OutsideDiameter"/> property value specifies the Outside Diameter of the Bundle.
        /// </value>
        public LengthProperty OutsideDiameter
        {
            get
            {
                try
                {
                    var hpdBundle = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // This is read only, taken from the core outside diameter value.
                    var outsideDiameter = new LengthProperty(hpdBundle.OutsideDiameter_VH);
                    HpdAccessEnd(hpdBundle);
                    return outsideDiameter;
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }

        /// <summary>
        /// Gets or sets the hatch of Bundle.
        /// </summary>
        /// <value>
        /// The <see langword="Hatch"/> property value specifies the Hatch of the Bundle.
        /// </value>
        public HatchInfo Hatch
        {
            get
            {
                return this.GetHatch();
            }
            set
            {
                this.SetHatch(value);
            }
        }

        /// <summary>
        /// Gets the ElClass.
        /// </summary>
        /// <value>
        /// The <see langword="ElClass"/> property value specifies the elClass of the Bundle.
        /// </value>
        public TextProperty ElClass
        {
            get
            {
                try
                {
                    var hpdBundle = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // This reads the core UI form of the electrical class, not a raw value.
                    var apiElClass = new TextProperty(hpdBundle.ElClassUI);
                    HpdAccessEnd(hpdBundle);
                    return apiElClass;
                }
                catch (Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }

        internal OccNbBundle(string id) : base(id)
        {
        }

        // @cond PRIVATE

        #region Object Access Helper Methods

        internal HpdBundle HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Every member goes through here first, so an API that is not initialized fails before
            // any lookup by ID is tried.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The lookup is by the stored ID alone. An ID that resolves to some other occurrence
            // type gives null from the cast and is reported as not existing.
            var hpdBundle = ProjectCore.SelfControler<HpdBaseOcc>.FindInstance(_ID) as HpdBundle;

            if (hpdBundle is null)
            {
                throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.");
            }

            // An occurrence can still be found by ID after it has been removed from its organizer,
            // so registration is checked separately. Nail statics skip this check and stay usable
            // even when not registered.
            var hpdOcc = hpdBundle as HpdBaseOcc;
            if (!(hpdBundle is null) && !hpdOcc.ParentOrganizer.IsOccRegistered(hpdOcc) && !(hpdOcc is HpdNailStatic))
            {
                throw new OccurrenceDeletedException($"Occurrence ({_ID}) is deleted from this document. It is no more valid.");
            }

            return hpdBundle;
        }

        /// <summary>
        /// This runs only on the success path. An exception thrown between begin and end skips it,
        /// and the stored ID is then left as it was.
        /// </summary>
        internal void HpdAccessEnd(HpdBundle hpdObject)
        {
            if (!(hpdObject is null))
            {
                // The ID is re-read from the live object after each access. This keeps this
                // wrapper pointing at the same core object if its ID changes during the access.
                _ID = hpdObject.ID;
            }
        }

        #endregion
    }
}
