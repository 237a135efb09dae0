/*
 * Exposes a nailboard spider diagram to API callers by reading and writing an underlying
 * OccNSpliceSpider that is looked up by ID on every access. Each accessor opens with
 * HpdAccessBegin, which checks the API state and resolves _ID to the live core object, and closes
 * with HpdAccessEnd, which copies that object's ID back into _ID. Scalar setters write the core
 * property by reflection and then pass the old and new values to InvokePropertyStorageCommand.
 * Exceptions inside the try blocks are rethrown through ExceptionResolver.ResolveAllExceptions.
 * LegText1 and LegText2 share one column collection and rearrange a clone of it so the chosen leg
 * texts sit at indexes 0 and 1.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.API.DataStructures;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// API class for Spider Diagram occurrence.
    /// </summary>
    /// <remarks>Supported since version 2.9.</remarks>
    /// <since>2.9</since>
    public class OccNbSpiderDiagram : BaseNbDrawableOccurrence, IOcc2DSpiderDiagram
    {
        /// <summary>
        /// Assess or alter a list of UserDefinedProperty property values of the Occurence. When modifying the list, all Occurances of List<UserDefinedProperty> collection can be changed.
        /// </summary>
        /// <value>
        /// Occurance of a list of User defined properties.
        /// </value>
        /// <exception cref="ExceptionResolver.ResolveAllExceptions(System.Exception, List{string})">Thrown when exception occurs in internal method.</exception>
        /// <exception cref="DuplicateUserDefinedPropertyException">Thrown when the list already contains multiple occurnces of UserDefinedProperty with the same name and type.</exception>
        /// <remarks>Supported since version 2.6.
        /// Changed in version 2.8: Added invalid occurance exception.
        /// Changed in version 2.9: Added DuplicateUserDefinedPropertyException.</remarks>
        /// <since>2.6</since>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // Each read builds a new list from the core Properties collection, wrapping each
            // entry's name and an API property made by ApiObjectFactory. The result is a copy, so
            // later core changes do not appear in a list already handed out.
            get
            {
                // The empty list is assigned first, but the try block either replaces it or
                // throws, so callers never receive this empty instance after a failure.
                var properties = new BindingList<UserDefinedProperty>();
                try
                {
                    var hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    properties = new BindingList<UserDefinedProperty>(hpdOcc.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    // With events enabled and ChangeUserDefinedProperties subscribed, adding,
                    // removing or replacing items on the returned list is reported to that
                    // handler; edits made without it would only change the local copy.
                    properties.RaiseListChangedEvents = true;
                    properties.ListChanged += ChangeUserDefinedProperties;
                    // HpdAccessEnd is reached only on success; if any earlier step throws, _ID
                    // keeps its previous value.
                    HpdAccessEnd(hpdOcc);
                }
                catch (Exception ex)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions((ex));
                }
                return properties;
            }
            // Replaces the whole core property list with the given items, so any property not in
            // value is dropped from the occurrence.
            set
            {
                try
                {
                    // An item counts as a duplicate when another item has the same Name and the
                    // same runtime type of Property. For example, two "Color" entries that both
                    // hold a TextProperty give a count of 2 and are rejected, while "Color" as
                    // TextProperty plus "Color" as BooleanProperty give 1 each and pass. The check
                    // runs before HpdAccessBegin, so a rejected list changes nothing.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    var hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var newPropers = new PropertyList();
                    // Each API item is turned into its core form by CreateHpDUserDefinedProperty,
                    // keeping the caller's order.
                    newPropers.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList().ToList());
                    // The new list is assigned as a whole rather than merged, which is why
                    // duplicates are screened beforehand.
                    hpdOcc.Properties = newPropers;
                    // The PropGrid_Update event is raised with the parent organizer so
                    // listeners can refresh the "Properties" view.
                    QUADATO.Harness.Common.Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update,
                        null, new object[] { hpdOcc?.ParentOrganizer, "Properties" });
                    HpdAccessEnd(hpdOcc);
                }
                catch (Exception ex)
                {
                    // The DuplicateUserDefinedPropertyException thrown above also lands in this
                    // catch and passes through the resolver.
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions((ex));
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the diagram can be selected.
        /// </summary>
        /// <value>
        /// False, if diagram is not selectable; otherwise, true.
        /// </value>
        /// <exception cref="ExceptionResolver.ResolveAllExceptions(System.Exception, List{string})">Thrown when exception occurs in internal method.</exception>
        /// <since>2.9</since>
        public BooleanProperty Selectable
        {
            // Returns a new BooleanProperty holding the current flag, so changing the returned
            // object does not write back; assign the property to change it.
            get
            {
                try
                {
                    var hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var value = new BooleanProperty(hpdOcc.Selectable);
                    HpdAccessEnd(hpdOcc);
                    return value;
                }
                catch (System.Exception ex)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions((ex));
                }
            }
            set
            {
                try
                {
                    // The null check runs before any core access, so a null value leaves the
                    // occurrence untouched.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value is read before writing because InvokePropertyStorageCommand
                    // needs both states.
                    var oldValue = hpdOcc.Selectable;
                    // The core property is found by the same name as this API property, so
                    // renaming either side breaks the lookup.
                    var propInfo = hpdOcc.GetType().GetProperty(nameof(Selectable));
                    propInfo.SetValue(hpdOcc, (bool)value.Value);
                    // The editor attribute is searched with inheritance on. Only when the core
                    // property carries one is its name passed as the last argument; otherwise an
                    // empty string is passed. For example, without an EditorAttribute the call
                    // becomes ("Selectable", old, new, "").
                    object[] customEditorAttribute = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyName = propInfo.Name;
                    if (customEditorAttribute == null || customEditorAttribute.Length == 0)
                    {
                        propertyName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdOcc, propInfo.Name, oldValue, (bool)value.Value, propertyName);
                    HpdAccessEnd(hpdOcc);
                }
                catch (Exception exception)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Gets or sets the thickness of lines used to draw spider diagram elements.
        /// </summary>
        /// <value>
        /// Diagram thickness.
        /// </value>
        /// <exception cref="ExceptionResolver.ResolveAllExceptions(System.Exception, List{string})">Thrown when exception occurs in internal method.</exception>
        /// <since>2.9</since>
        public LengthProperty LineThickness
        {
            // Wraps the core Width_VH value, so the API name LineThickness and the core name
            // differ.
            get
            {
                try
                {
                    var hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var value = new LengthProperty(hpdOcc.Width_VH);
                    HpdAccessEnd(hpdOcc);
                    return value;
                }
                catch (System.Exception ex)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions((ex));
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdOcc.Width_VH;
                    // GetValueHolder converts the API length into the core value holder; the same
                    // object is stored and handed to the storage command, so the recorded new
                    // state matches what was written.
                    var newValue = value.GetValueHolder();
                    // A string literal is used because the core property name differs from the API
                    // property name and nameof cannot reach it here.
                    var propInfo = hpdOcc.GetType().GetProperty("Width_VH");
                    propInfo.SetValue(hpdOcc, newValue);
                    object[] customEditorAttribute = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyName = propInfo.Name;
                    if (customEditorAttribute == null || customEditorAttribute.Length == 0)
                    {
                        propertyName = string.Empty;
                    }
                    // The name from propInfo, "Width_VH", is passed as the property name, and the
                    // editor-attribute name or an empty string follows it.
                    InvokePropertyStorageCommand(hpdOcc, propInfo.Name, oldValue, newValue, propertyName);
                    HpdAccessEnd(hpdOcc);
                }
                catch (System.Exception ex)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions((ex));
                }
            }
        }

        /// <summary>
        /// Gets or sets the color used to draw spider diagram occurrence.
        /// </summary>
        /// <value>
        /// Diagram color.
        /// </value>
        /// <exception cref="ExceptionResolver.ResolveAllExceptions(System.Exception, List{string})">Thrown when exception occurs in internal method.</exception>
        /// <since>2.9</since>
        public ColorProperty Color
        {
            get
            {
                try
                {
                    // Each read yields a new ColorProperty built from the core color, not a
                    // reference to it.
                    var hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var value = new ColorProperty(hpdOcc.Color);
                    HpdAccessEnd(hpdOcc);
                    return value;
                }
                catch (System.Exception ex)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions((ex));
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdOcc.Color;
                    // value.Value is cast to System.Drawing.Color and wrapped in a FlexColor; a
                    // value of any other type fails the cast and the error goes through the
                    // resolver.
                    var newValue = new MathLib.Styling.FlexColor(((System.Drawing.Color)value.Value));
                    // Lookup by nameof(Color) requires the core type to expose a property named
                    // Color.
                    var propInfo = hpdOcc.GetType().GetProperty(nameof(Color));
                    propInfo.SetValue(hpdOcc, newValue);
                    object[] customEditorAttribute = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyName = propInfo.Name;
                    if (customEditorAttribute == null || customEditorAttribute.Length == 0)
                    {
                        propertyName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdOcc, propInfo.Name, oldValue, newValue, propertyName);
                    HpdAccessEnd(hpdOcc);
                }
                catch (System.Exception ex)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions((ex));
                }
            }
        }

        /// <summary>
        /// Gets or sets a scale of elements in spider diagram.
        /// </summary>
        /// <value>
        /// The nail board scale factor.
        /// </value>
        /// <exception cref="ExceptionResolver.ResolveAllExceptions(System.Exception, List{string})">Thrown when exception occurs in internal method.</exception>
        /// <since>2.9</since>
        public DecimalProperty Scale
        {
            get
            {
                try
                {
                    var hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Wraps the core Scale_VH holder; the API name Scale maps to that core name.
                    var value = new DecimalProperty(hpdOcc.Scale_VH);
                    HpdAccessEnd(hpdOcc);
                    return value;
                }
                catch (System.Exception ex)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions((ex));
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdOcc.Scale_VH;
                    // Converted to the core value holder once, and that instance is both stored
                    // and recorded.
                    var newValue = value.GetValueHolder();
                    // The literal must match the core property name Scale_VH exactly, or propInfo
                    // is null and SetValue fails.
                    var propInfo = hpdOcc.GetType().GetProperty("Scale_VH");
                    propInfo.SetValue(hpdOcc, newValue);
                    object[] customEditorAttribute = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyName = propInfo.Name;
                    if (customEditorAttribute == null || customEditorAttribute.Length == 0)
                    {
                        propertyName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdOcc, propInfo.Name, oldValue, newValue, propertyName);
                    HpdAccessEnd(hpdOcc);
                }
                catch (System.Exception ex)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions((ex));
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to avoid applying the display configuration.
        /// </summary>
        /// <value>
        /// True, if display configurations should not be applied; otherwise, false.
        /// </value>
        /// <exception cref="ExceptionResolver.ResolveAllExceptions(System.Exception, List{string})">Thrown when exception occurs in internal method.</exception>
        /// <since>2.9</since>
        public BooleanProperty AvoidDisplayConfiguration
        {
            get
            {
                try
                {
                    var hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Maps to the core flag AvoidApplyDisplayConfiguration, whose name differs
                    // from this API property.
                    var value = new BooleanProperty(hpdOcc.AvoidApplyDisplayConfiguration);
                    HpdAccessEnd(hpdOcc);
                    return value;
                }
                catch (System.Exception ex)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions((ex));
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdOcc.AvoidApplyDisplayConfiguration;
                    var propInfo = hpdOcc.GetType().GetProperty("AvoidApplyDisplayConfiguration");
                    // The bool is unboxed from value.Value; a BooleanProperty holding a non-bool
                    // value fails here before anything is written.
                    propInfo.SetValue(hpdOcc, (bool)value.Value);
                    object[] customEditorAttribute = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyName = propInfo.Name;
                    if (customEditorAttribute == null || customEditorAttribute.Length == 0)
                    {
                        propertyName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdOcc, propInfo.Name, oldValue, (bool)value.Value, propertyName);
                    HpdAccessEnd(hpdOcc);
                }
                catch (System.Exception ex)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions((ex));
                }
            }
        }

        /// <summary>
        /// Gets or sets the length of lines connecting splices with the diagram.
        /// </summary>
        /// <value>
        /// Connecting line length.
        /// </value>
        /// <exception cref="ExceptionResolver.ResolveAllExceptions(System.Exception, List{string})">Thrown when exception occurs in internal method.</exception>
        /// <since>2.9</since>
        public LengthProperty LegLength
        {
            get
            {
                try
                {
                    var hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Wraps the core LegLength_VH holder, read fresh on each access.
                    var value = new LengthProperty(hpdOcc.LegLength_VH);
                    HpdAccessEnd(hpdOcc);
                    return value;
                }
                catch (System.Exception ex)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions((ex));
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdOcc.LegLength_VH;
                    // Same pattern as LineThickness: convert once, write by reflection, then
                    // record old and new.
                    var newValue = value.GetValueHolder();
                    var propInfo = hpdOcc.GetType().GetProperty("LegLength_VH");
                    propInfo.SetValue(hpdOcc, newValue);
                    object[] customEditorAttribute = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyName = propInfo.Name;
                    if (customEditorAttribute == null || customEditorAttribute.Length == 0)
                    {
                        propertyName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdOcc, propInfo.Name, oldValue, newValue, propertyName);
                    HpdAccessEnd(hpdOcc);
                }
                catch (System.Exception ex)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions((ex));
                }
            }
        }

        /// <summary>
        /// Only the ID is kept; every property access resolves the core object again through
        /// HpdAccessBegin.
        /// </summary>
        internal OccNbSpiderDiagram(string id) : base(id) { }

        /// <summary>
        /// Checks run in a fixed order: the API must be initialized, the ID must resolve to an
        /// OccNSpliceSpider, and that occurrence must still be registered with its parent
        /// organizer. Every accessor here depends on this order to report the most basic failure
        /// first.
        /// </summary>
        internal OccNSpliceSpider HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The `as` cast yields null when the ID belongs to an occurrence of another type, so a
            // wrong-type ID gets the same ObjectInvalidException as a missing one.
            var occ = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNSpliceSpider;

            if (occ == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // An occurrence that still exists but is no longer registered with its organizer
            // counts as deleted; OccBaseNailStatic instances skip this registration check.
            if (occ != null && !occ.ParentOrganizer.IsOccRegistered(occ) && !(occ is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return occ;
        }

        /// <summary>
        /// Copies the core object's current ID back into _ID so the next HpdAccessBegin looks up
        /// the same object; a null argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccNSpliceSpider hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }

        /// <summary>
        /// Gets or sets additional Diagram text.
        /// </summary>
        /// <value>
        /// The diagram label.
        /// </value>
        /// <exception cref="ArgumentNullException">Thrown when parameter is null.</exception>
        /// <exception cref="ExceptionResolver.ResolveAllExceptions(System.Exception, List{string})">Thrown when exception occurs in internal method.</exception>
        /// <since>2.9</since>
        public override TextProperty Name
        {
            // Reading goes through the base class; only writing is overridden here.
            get => base.Name;
            set
            {
                // This null check sits outside any try block, so its exception reaches the caller
                // directly rather than through ExceptionResolver.
                Validations.ValidateNonNullArguments(() => new[] { value });
                OccurrencePropertyExtension.SetName(this, value);
            }
        }

        /// <summary>
        /// Gets or sets spider diagram line pattern.
        /// </summary>
        /// <value>
        /// The diagram style.
        /// </value>
        /// <exception cref="ExceptionResolver.ResolveAllExceptions(System.Exception, List{string})">Thrown when exception occurs in internal method.</exception>
        /// <since>2.9</since>
        public ApiLinePattern LinePattern
        {
            // Both directions delegate to OccNbPropertyExtension, which receives this instance and
            // does the core access itself.
            get => OccNbPropertyExtension.GetLinePattern(this);
            set => OccNbPropertyExtension.SetLinePattern(this, value);
        }

        /// <summary>
        /// Gets or sets text font used in a diagram.
        /// </summary>
        /// <value>
        /// The diagram font.
        /// </value>
        /// <exception cref="ExceptionResolver.ResolveAllExceptions(System.Exception, List{string})">Thrown when exception occurs in internal method.</exception>
        /// <since>2.9</since>
        public ApiFont Font
        {
            // Each read creates a new ApiFont from the core FontUI and subscribes to its
            // PropertyChanged. Changing a property on the returned font then assigns the whole
            // font back through the internal setter, which is how public callers change the font.
            get
            {
                try
                {
                    var hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var value = new ApiFont((hpdOcc).FontUI.GetFont());
                    // The handler casts sender to ApiFont, so the font written back is the
                    // instance that raised the event.
                    value.PropertyChanged += (sender, e) => { Font = sender as ApiFont; };
                    HpdAccessEnd(hpdOcc);

                    return value;
                }
                catch (System.Exception ex)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions((ex));
                }
            }

            // Internal because public edits arrive through the PropertyChanged handler above;
            // there is no null check, so a null value fails at ToHpd and goes through the
            // resolver.
            internal set
            {
                try
                {
                    var hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdOcc.FontUI;
                    var newValue = value.ToHpd();
                    hpdOcc.FontUI = newValue;
                    // Unlike the reflection-based setters, this call passes no editor-attribute
                    // name, only the core name "FontUI" and the two values.
                    InvokePropertyStorageCommand(hpdOcc, "FontUI", oldValue, newValue);
                    HpdAccessEnd(hpdOcc);
                }
                catch (System.Exception ex)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions((ex));
                }
            }
        }

        /// <summary>
        /// Gets or sets diagram text description under a leg.
        /// </summary>
        /// <value>
        /// The leg text 1.
        /// </value>
        /// <exception cref="ExceptionResolver.ResolveAllExceptions(System.Exception, List{string})">Thrown when exception occurs in internal method.</exception>
        /// <remarks>Changed in version 2.9: Unsaved changes marker now works.</remarks>
        /// <since>2.9</since>
        public TextProperty LegText1
        {
            get
            {
                try
                {
                    var hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Returns the name of the first column only when it is visible, otherwise
                    // null, so a hidden first column reads as no leg text.
                    var value = (TextProperty)(hpdOcc.SpliceTableColsUI.First().Visible ?
                        hpdOcc.SpliceTableColsUI.First().Name : null);
                    HpdAccessEnd(hpdOcc);
                    return value;
                }
                catch (System.Exception ex)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions((ex));
                }
            }
            // A null value, or one whose Value is null, hides the first leg text; any other value
            // must equal the name of an existing column.
            set
            {
                try
                {
                    var hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var hpdSpliceCols = hpdOcc.SpliceTableColsUI;
                    // When the core column collection is null, the setter does nothing, and
                    // HpdAccessEnd is not called.
                    if (hpdSpliceCols != null)
                    {
                        // The changes are made on a clone so that hpdSpliceCols stays intact and
                        // can be recorded as the old state.
                        var oldValue = (Graphics.Renderables.Nailboard.SpliceSpiderCols)hpdSpliceCols.Clone();
                        // The name is checked before any column is changed, so an unknown name
                        // throws and leaves the clone unused.
                        if (value?.Value != null && !oldValue.Any(c => c.Name == (string)value.Value))
                        {
                            throw new Exceptions.ArgumentException("Invalid leg text value.");
                        }
                        // The column now at index 1 is remembered only if it is visible, meaning
                        // it is the current second leg text and must survive ClearCols.
                        Graphics.Renderables.Lib2D.TableColumnSetting col2OldSpot = null;
                        if (oldValue[1].Visible)
                        {
                            col2OldSpot = oldValue[1];
                        }
                        // ClearCols is called on the clone before the remembered and chosen
                        // columns are made visible again.
                        oldValue.ClearCols();
                        // The old second column is first moved to index 0, then the chosen column
                        // is inserted at 0 in front of it, so the chosen column ends at index 0
                        // and the old second one at index 1. For example, with A and B visible at
                        // 0 and 1 and the value C, B moves to 0, then C moves in front, giving C,
                        // B, A.
                        if (col2OldSpot != null)
                        {
                            col2OldSpot.Visible = true;
                            if (value?.Value != null)
                            {
                                oldValue.Remove(col2OldSpot);
                                oldValue.Insert(0, col2OldSpot);
                            }
                        }
                        // The chosen column is looked up again by name; the earlier Any check
                        // guarantees First finds it.
                        if (value?.Value != null)
                        {
                            var col = oldValue.First(c => c.Name == (string)value.Value);
                            col.Visible = true;
                            oldValue.Remove(col);
                            oldValue.Insert(0, col);
                        }

                        // The rearranged clone replaces the whole collection by reflection rather
                        // than being edited in place.
                        var propInfo2 = hpdOcc.GetType().GetProperty("SpliceTableColsUI");
                        propInfo2.SetValue(hpdOcc, oldValue);
                        // The original instance is recorded as the old state and the clone as the
                        // new one, which is why the clone was taken before editing.
                        InvokePropertyStorageCommand(hpdOcc, propInfo2.Name, hpdSpliceCols, oldValue);

                        HpdAccessEnd(hpdOcc);
                    }
                }
                catch (System.Exception ex)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions((ex));
                }
            }
        }

        /// <summary>
        /// Gets or sets second diagram text description under a leg.
        /// </summary>
        /// <value>
        /// The leg text 2.
        /// </value>
        /// <exception cref="ExceptionResolver.ResolveAllExceptions(System.Exception, List{string})">Thrown when exception occurs in internal method.</exception>
        /// <remarks>Changed in version 2.9: Unsaved changes marker now works.</remarks>
        /// <since>2.9</since>
        public TextProperty LegText2
        {
            get
            {
                try
                {
                    var hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Reads the column at index 1, the slot LegText1's setter fills with the
                    // previous second leg text.
                    var value = (TextProperty)(hpdOcc.SpliceTableColsUI[1].Visible ?
                        hpdOcc.SpliceTableColsUI[1].Name : null);
                    HpdAccessEnd(hpdOcc);
                    return value;
                }
                catch (System.Exception ex)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions((ex));
                }
            }
            // Mirrors the LegText1 setter, but the chosen column goes to index 1 and the visible
            // first column is kept at index 0.
            set
            {
                try
                {
                    var hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var hpdSpliceCols = hpdOcc.SpliceTableColsUI;
                    if (hpdSpliceCols != null)
                    {
                        // Edits are made on a clone so hpdSpliceCols can be recorded as the old
                        // state.
                        var oldValue = (Graphics.Renderables.Nailboard.SpliceSpiderCols)hpdSpliceCols.Clone();
                        if (value?.Value != null && !oldValue.Any(c => c.Name == (string)value.Value))
                        {
                            throw new Exceptions.ArgumentException("Invalid leg text value.");
                        }
                        // The column at index 0 is remembered only when visible, so the current
                        // first leg text stays in place after ClearCols.
                        Graphics.Renderables.Lib2D.TableColumnSetting col1OldSpot = null;
                        if (oldValue[0].Visible)
                        {
                            col1OldSpot = oldValue[0];
                        }
                        oldValue.ClearCols();
                        // For example, if the cleared clone holds A, B, C in that order with A
                        // remembered and the value is C, C is moved to give A, C, B, and A is then
                        // removed and put back at 0, leaving A, C, B.
                        if (value?.Value != null)
                        {
                            var col = oldValue.First(c => c.Name == (string)value.Value);
                            col.Visible = true;
                            oldValue.Remove(col);
                            // The chosen column goes to index 1, the slot the LegText2 getter
                            // reads; the old first column, if any, is put back at index 0 below.
                            oldValue.Insert(1, col);
                        }
                        // With a null value, the old first column is made visible again but not
                        // moved, and no column is placed at index 1 by this setter.
                        if (col1OldSpot != null)
                        {
                            col1OldSpot.Visible = true;
                            if (value?.Value != null)
                            {
                                oldValue.Remove(col1OldSpot);
                                oldValue.Insert(0, col1OldSpot);
                            }
                        }

                        var propInfo2 = hpdOcc.GetType().GetProperty("SpliceTableColsUI");
                        propInfo2.SetValue(hpdOcc, oldValue);
                        // Records the untouched original and the rearranged clone as the old and
                        // new states of SpliceTableColsUI.
                        InvokePropertyStorageCommand(hpdOcc, propInfo2.Name, hpdSpliceCols, oldValue);

                        HpdAccessEnd(hpdOcc);
                    }
                }
                catch (System.Exception ex)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions((ex));
                }
            }
        }

        /// <summary>
        /// Gets or sets position of the diagram geometric center.
        /// </summary>
        /// <value>
        /// Element transformation.
        /// </value>
        /// <exception cref="ArgumentNullException">Thrown when parameter is null.</exception>
        /// <exception cref="ExceptionResolver.ResolveAllExceptions(System.Exception, List{string})">Thrown when exception occurs in internal method.</exception>
        /// <since>2.9</since>
        public Transform2DProperty<LengthProperty> Position
        {
            // Reading and writing are delegated to TranslatableExtensions, which does its own core
            // access for this instance.
            get => TranslatableExtensions.GetPosition(this);
            set
            {
                // Null is rejected before SetPosition runs; with no try block here, that exception
                // is not passed through the resolver.
                Validations.ValidateNonNullArguments(() => new[] { value });
                TranslatableExtensions.SetPosition(this, value);
            }
        }

        /// <summary>
        /// Gets the symbol decoration.
        /// </summary>
        /// <value>
        /// The decoration items.
        /// </value>
        /// <exception cref="ExceptionResolver.ResolveAllExceptions(System.Exception, List{string})">Thrown when exception occurs in internal method.</exception>
        /// <since>2.9</since>
        public IEnumerable<DecorationItem> Decorations => Occ2DUtilsExtension.GetDecorations(this);
    }
}
