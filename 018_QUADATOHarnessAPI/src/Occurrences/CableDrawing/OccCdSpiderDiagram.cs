/*
 * Exposes one splice-spider occurrence of a nailboard drawing through API property objects, while
 * the live internal object is found again by its stored ID on every access. Each accessor first
 * calls HpdAccessBegin, which checks the API state and that the occurrence still exists and is
 * registered. It then reads or writes the internal value and ends with HpdAccessEnd, which copies
 * the object's ID back into _ID. Most setters write the new value by reflection and then report
 * the property name, old value and new value to InvokePropertyStorageCommand. Every accessor with
 * a try block passes caught exceptions through ExceptionResolver.ResolveAllExceptions before
 * rethrowing them. The two leg-text properties edit a cloned column collection, so that the chosen
 * columns sit at index 0 and 1 and are marked visible.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Collections.Generic;

using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;

using HpdOccNailboard = QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using HpdOccNSpliceSpider = QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNSpliceSpider;
using HpdFlexColor = QUADATO.Harness.MathLib.Styling.FlexColor;
using HpdOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence;
using HpdSpliceSpiderCols = QUADATO.Harness.Graphics.Renderables.Nailboard.SpliceSpiderCols;
using HpdTableColumnSetting = QUADATO.Harness.Graphics.Renderables.Lib2D.TableColumnSetting;

using HpdApiObject = QUADATO.Harness.API.Internal.ApiObjectFactory;
using ApiFont = QUADATO.Harness.API.Settings.Common.ApiFont;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Represents a spider diagram for representing individual legs between one or more splice objects in a nailboard layout.
    /// </summary>
    public class OccCdSpiderDiagram : BaseCdDrawableOccurrence, IOcc2DSpiderDiagram
    {
        #region Api Properties

        /// <summary>
        /// A list of custom, user-defined properties for this occurrence, provided for your own use.
        /// </summary>
        /// <remarks>
        /// Property names combined with their property type must be unique within the occurrence; otherwise an exception is thrown.
        /// Setting this property replaces the occurrence's user-defined properties with the given list.
        /// </remarks>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // Each read builds a new BindingList from the occurrence's current properties. Edits
            // made to the returned list reach the occurrence only through the ListChanged
            // subscription below.
            get
            {
                // The list is created empty only so that it is definitely assigned. If anything
                // fails, the catch rethrows, so an empty list is never returned as the result of a
                // failure.
                BindingList<UserDefinedProperty> userdefinedProperty = new();
                try
                {
                    HpdOccNSpliceSpider _occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    userdefinedProperty = new BindingList<UserDefinedProperty>(
                            _occurrence.Properties.Select(p =>
                                    new UserDefinedProperty(p.PropertyName, HpdApiObject.CreateApiProperty(p))).ToList<UserDefinedProperty>().
                                ToList<UserDefinedProperty>());
                    // ListChanged must be raised for adds, removes and item changes on the
                    // returned list, because that event is the only path by which caller edits are
                    // written back.
                    userdefinedProperty.RaiseListChangedEvents = true;
                    // The handler is attached only after the list has been filled from the
                    // occurrence. It therefore reacts only to later edits made by the caller.
                    userdefinedProperty.ListChanged += new ListChangedEventHandler(ChangeUserDefinedProperties);
                    HpdAccessEnd(_occurrence);
                }
                catch (Exception ex)
                {
                    // Any failure, including a missing or deleted occurrence, is rethrown as the
                    // exception returned by ResolveAllExceptions.
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return userdefinedProperty;
            }

            // The whole property set is replaced, in this order: duplicate check, occurrence
            // lookup, conversion of the entries, assignment, then a grid-update notification.
            set
            {
                try
                {
                    // Two entries count as duplicates only when both the name and the runtime type
                    // of Property match. For example, two text properties named "Batch" give a
                    // count of 2 and throw, while a text "Batch" next to a decimal "Batch" is
                    // allowed. A null list makes ToList throw, and that exception goes through the
                    // catch.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        // This is thrown before the occurrence is looked up, so a list with
                        // duplicates leaves the existing properties untouched.
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    HpdOccNSpliceSpider _occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    QUADATO.Harness.Core.Props.Collections.PropertyList?
                        propertyList = new QUADATO.Harness.Core.Props.Collections.PropertyList();
                    // Each entry is converted with CreateHpDUserDefinedProperty. An empty input
                    // list produces an empty PropertyList, which removes all user-defined
                    // properties.
                    propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    HpdOccurrence? occurrence = _occurrence;
                    // This setter assigns the list directly and does not call
                    // InvokePropertyStorageCommand, unlike the scalar setters below.
                    occurrence.Properties = propertyList;
                    // Raising PropGrid_Update with the "Properties" tag notifies the parent
                    // organizer that the property set changed.
                    QUADATO.Harness.Common.Singleton<QUADATO.Harness.Core.Events.EventProvider>.Instance.Invoke(
                        QUADATO.Harness.Core.Events.NamedEvents.PropGrid_Update,
                        null!, occurrence?.ParentOrganizer, "Properties");
                    HpdAccessEnd(_occurrence);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// A true-or-false value that indicates whether the spider diagram can be selected in the cable drawing.
        /// </summary>
        public BooleanProperty Selectable
        {
            // Returns a new BooleanProperty that holds a snapshot of the current flag. Changing
            // that object later does not write back; only the setter does.
            get
            {
                ApiProperties.BooleanProperty lblSelectable;
                try
                {
                    HpdOccNSpliceSpider _occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    lblSelectable = new ApiProperties.BooleanProperty(_occurrence.Selectable);
                    HpdAccessEnd(_occurrence);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return lblSelectable;
            }

            set
            {
                try
                {
                    // A null argument is rejected here, before the occurrence is looked up.
                    Validations.ValidateNonNullArguments(() => new object?[] { value });

                    HpdOccNSpliceSpider _occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value is captured before the write so that the storage command
                    // receives both states.
                    bool oldValue = _occurrence.Selectable;
                    // The cast requires Value to hold a bool. Any other content throws
                    // InvalidCastException, which the catch converts.
                    bool newValue = (Boolean)value!.Value!;

                    // The property is found by its name string. If the internal property were
                    // missing, GetProperty would return null and the SetValue call would throw.
                    var property = _occurrence.GetType().GetProperty("Selectable");
                    property!.SetValue(_occurrence, newValue);

                    // The undo description is the property name only when the property carries
                    // EditorAttribute, searching inherited attributes too. Otherwise it is an
                    // empty string.
                    object[] attr = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string undoDescription = property.Name;
                    if (attr == null || 0 == attr.Length)
                        undoDescription = string.Empty;


                    // The storage command is issued after SetValue, so the occurrence already
                    // holds newValue when the command receives the old and new values.
                    InvokePropertyStorageCommand(_occurrence, property.Name, oldValue, newValue, undoDescription);


                    HpdAccessEnd(_occurrence);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Represents the thickness of the diagram lines used to connect splices and legs.
        /// </summary>
        public LengthProperty LineThickness
        {
            // LineThickness is backed by the internal Width_VH value holder and is wrapped as a
            // LengthProperty.
            get
            {
                LengthProperty Width_VH;
                try
                {
                    HpdOccNSpliceSpider _occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    Width_VH = new LengthProperty(_occurrence.Width_VH!);
                    HpdAccessEnd(_occurrence);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return Width_VH;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object?[] { value });

                    HpdOccNSpliceSpider _occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The current value holder is kept as the old value, while GetValueHolder
                    // supplies the holder that is assigned.
                    QUADATO.Harness.Core.Props.ValueHolder oldValue = _occurrence.Width_VH!;
                    QUADATO.Harness.Core.Props.ValueHolder newValue = value!.GetValueHolder();

                    // This follows the same reflection-and-storage-command pattern as Selectable,
                    // with the internal name "Width_VH".
                    var property = _occurrence.GetType().GetProperty("Width_VH");
                    property!.SetValue(_occurrence, newValue);

                    object[] attr = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string undoDescription = property.Name;
                    if (attr == null || 0 == attr.Length)
                        undoDescription = string.Empty;


                    InvokePropertyStorageCommand(_occurrence, property.Name, oldValue, newValue, undoDescription);


                    HpdAccessEnd(_occurrence);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Represents the color of lines used for this spider diagram.
        /// </summary>
        public ColorProperty Color
        {
            // Wraps the internal FlexColor in a new ColorProperty on each read.
            get
            {
                ColorProperty Color;
                try
                {
                    HpdOccNSpliceSpider _occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    Color = new ColorProperty(_occurrence.Color!);
                    HpdAccessEnd(_occurrence);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return Color;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object?[] { value });

                    HpdOccNSpliceSpider _occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    HpdFlexColor oldValue = _occurrence.Color!;
                    // The API value is cast to System.Drawing.Color and wrapped in a new
                    // FlexColor, which is then stored by reflection.
                    HpdFlexColor newValue = new((System.Drawing.Color)value!.Value);

                    var property = _occurrence.GetType().GetProperty("Color");
                    property!.SetValue(_occurrence, newValue);

                    object[] attr = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string undoDescription = property.Name;
                    if (attr == null || 0 == attr.Length)
                        undoDescription = string.Empty;


                    InvokePropertyStorageCommand(_occurrence, property.Name, oldValue, newValue, undoDescription);


                    HpdAccessEnd(_occurrence);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        ///  Represents the scale of the spider diagram when it is displayed.
        /// </summary>
        /// <remarks>
        /// The value associated with this property is a dimensionless value.
        /// </remarks>
        public DecimalProperty Scale
        {
            // Scale is read from the internal Scale_VH holder and wrapped as a DecimalProperty.
            get
            {
                DecimalProperty Scale_VH;
                try
                {
                    HpdOccNSpliceSpider _occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    Scale_VH = new DecimalProperty(_occurrence.Scale_VH!);
                    HpdAccessEnd(_occurrence);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return Scale_VH;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object?[] { value });

                    HpdOccNSpliceSpider _occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The value holder is replaced as a whole, and the old holder is passed on to
                    // the storage command.
                    QUADATO.Harness.Core.Props.ValueHolder oldValue = _occurrence.Scale_VH!;
                    QUADATO.Harness.Core.Props.ValueHolder newValue = value!.GetValueHolder();

                    var property = _occurrence.GetType().GetProperty("Scale_VH");
                    property!.SetValue(_occurrence, newValue);

                    object[] attr = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string undoDescription = property.Name;
                    if (attr == null || 0 == attr.Length)
                        undoDescription = string.Empty;


                    InvokePropertyStorageCommand(_occurrence, property.Name, oldValue, newValue, undoDescription);

                    HpdAccessEnd(_occurrence);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// A value indicating whether this spider diagram ignores the active display configuration of the drawing.
        /// </summary>
        public BooleanProperty AvoidDisplayConfiguration
        {
            // The public name AvoidDisplayConfiguration maps to the internal flag
            // AvoidApplyDisplayConfiguration.
            get
            {
                BooleanProperty AvoidApplyDisplayConfiguration;
                try
                {
                    HpdOccNSpliceSpider _occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    AvoidApplyDisplayConfiguration = new BooleanProperty(_occurrence.AvoidApplyDisplayConfiguration);
                    HpdAccessEnd(_occurrence);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return AvoidApplyDisplayConfiguration;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object?[] { value });

                    HpdOccNSpliceSpider _occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    bool oldValue = _occurrence.AvoidApplyDisplayConfiguration;
                    // As in Selectable, Value must hold a bool, otherwise the cast throws inside
                    // the try.
                    bool newValue = (Boolean)value!.Value!;

                    var property = _occurrence.GetType().GetProperty("AvoidApplyDisplayConfiguration");
                    property!.SetValue(_occurrence, newValue);

                    object[] attr = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string undoDescription = property.Name;
                    if (attr == null || 0 == attr.Length)
                        undoDescription = string.Empty;


                    InvokePropertyStorageCommand(_occurrence, property.Name, oldValue, newValue, undoDescription);


                    HpdAccessEnd(_occurrence);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Represents the length of the diagram lines drawn from the splice in the drawing
        /// </summary>
        public LengthProperty LegLength
        {
            // LegLength is read from the internal LegLength_VH holder and wrapped as a
            // LengthProperty.
            get
            {
                LengthProperty LegLength_VH;
                try
                {
                    HpdOccNSpliceSpider _occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    LegLength_VH = new LengthProperty(_occurrence.LegLength_VH!);
                    HpdAccessEnd(_occurrence);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return LegLength_VH;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object?[] { value });

                    HpdOccNSpliceSpider _occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // This follows the same pattern as LineThickness, with the internal name
                    // "LegLength_VH".
                    QUADATO.Harness.Core.Props.ValueHolder oldValue = _occurrence.LegLength_VH!;
                    QUADATO.Harness.Core.Props.ValueHolder newValue = value!.GetValueHolder();

                    var property = _occurrence.GetType().GetProperty("LegLength_VH");
                    property!.SetValue(_occurrence, newValue);

                    object[] attr = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string undoDescription = property.Name;
                    if (attr == null || 0 == attr.Length)
                        undoDescription = string.Empty;


                    InvokePropertyStorageCommand(_occurrence, property.Name, oldValue, newValue, undoDescription);


                    HpdAccessEnd(_occurrence);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Only the ID is stored. Nothing is looked up here, so an unknown ID first appears as
        /// ObjectInvalidException on the first property access.
        /// </summary>
        internal OccCdSpiderDiagram(string id) : base(id) { }

        #endregion

        #region Private & internal methods

        /// <summary>
        /// Three checks run in order: the API must be in the Initialized state, an object of the
        /// spider type must be found under _ID, and that object must still be registered with its
        /// parent organizer.
        /// </summary>
        internal HpdOccNSpliceSpider HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // Because of the "as" cast, an object of another type found under this ID also yields
            // null and leads to the same "does not exist" exception.
            HpdOccNSpliceSpider? _occurrence = HpdOccNSpliceSpider.FindInstance(_ID) as HpdOccNSpliceSpider;

            if (_occurrence == null)
                throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.");
            // If deleted...
            HpdOccurrence? alias = _occurrence;
            // An occurrence that is no longer registered with its parent organizer counts as
            // deleted, unless it is an OccBaseNailStatic, which skips this check.
            if (_occurrence != null && !alias.ParentOrganizer.IsOccRegistered(alias)
                && !(alias is HpdOccNailboard.OccBaseNailStatic))
                throw new OccurrenceDeletedException($"Occurrence ({_ID}) is deleted from this document. It is no more valid.");

            return _occurrence;
        }

        /// <summary>
        /// Called after a successful access to copy the object's current ID into _ID. A null
        /// argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(HpdOccNSpliceSpider hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }

        #endregion

        /// <summary>
        /// Represents the name of the spider diagram.
        /// </summary>
        public override TextProperty Name
        {
            // Reading delegates to the base class. Writing rejects null and then hands the value
            // to SetName, outside any try block.
            get => base.Name;
            set
            {
                Validations.ValidateNonNullArguments(() => new TextProperty?[] { value });
                this.SetName(value);
            }
        }

        #region  Api Methods

        /// <summary>
        /// Represents the line pattern of the spider diagram's lines.
        /// </summary>
        public ApiLinePattern LinePattern
        {
            // Both directions delegate to GetLinePattern and SetLinePattern, and no null check is
            // done here.
            get => this.GetLinePattern();
            set => this.SetLinePattern(value);
        }

        /// <summary>
        /// Represents the font properties, such as font family, color and size, of all texts in the spider diagram.
        /// </summary>
        public ApiFont Font
        {
            // Each read returns a new ApiFont built from FontUI.GetFont(). The PropertyChanged
            // handler attached to it makes edits on that object write back.
            get
            {
                try
                {
                    HpdOccNSpliceSpider _occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var apiFont = new Settings.Common.ApiFont(_occurrence.FontUI.GetFont());

                    apiFont.PropertyChanged += (sender, e) =>
                    {
                        // Every change event on the returned font assigns the whole font through
                        // the internal setter. That setter looks up the occurrence again and
                        // issues a storage command.
                        Font = sender as ApiFont;
                    };

                    HpdAccessEnd(_occurrence);

                    return apiFont;
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }

            // The setter is internal, so from outside the library the font is changed only by
            // editing the ApiFont returned by the getter.
            internal set
            {
                try
                {
                    HpdOccNSpliceSpider _occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    QUADATO.Harness.MathLib.Styling.FlexFont oldValue = _occurrence.FontUI;
                    QUADATO.Harness.MathLib.Styling.FlexFont newValue = value!.ToHpd();

                    // FontUI is assigned directly rather than by reflection, and the storage
                    // command below receives a null undo description.
                    _occurrence.FontUI = newValue;

                    InvokePropertyStorageCommand(_occurrence, "FontUI", oldValue, newValue, null);

                    HpdAccessEnd(_occurrence);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Represents the first text displayed on the legs of the spider diagram.
        /// </summary>
        /// <remarks>
        /// Specify this value as the name of one of the leg text columns available for the spider diagram.
        /// Otherwise, an exception will be thrown.
        /// </remarks>
        public TextProperty? LegText1
        {
            // The first leg text is the name of the column at the front of SpliceTableColsUI, or
            // null when that column is not visible.
            get
            {
                TextProperty? result;
                try
                {
                    HpdOccNSpliceSpider _occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // An empty column collection makes First() throw InvalidOperationException,
                    // which the catch converts.
                    result = (TextProperty?)(_occurrence.SpliceTableColsUI.First().Visible ? _occurrence.SpliceTableColsUI.First().Name : null);
                    HpdAccessEnd(_occurrence);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }

            // Works on a clone of the column collection. The original is kept as the old value for
            // the storage command and is replaced only after the reordering.
            set
            {
                try
                {
                    HpdOccNSpliceSpider _occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    HpdSpliceSpiderCols? spliceSpiderCols = _occurrence.SpliceTableColsUI;
                    // When the occurrence has no column collection, nothing is changed and no
                    // error is raised.
                    if (spliceSpiderCols != null)
                    {
                        HpdSpliceSpiderCols oldValue = (HpdSpliceSpiderCols)spliceSpiderCols.Clone();
                        // A non-null name must match an existing column. The check runs before any
                        // change, so an unknown name leaves the columns as they were.
                        if (value?.Value != null && !oldValue.Any(c => c.Name == (string)value.Value))
                            throw new Exceptions.ArgumentException("Invalid leg text value.");

                        HpdTableColumnSetting? selectedColumnSetting = null;
                        // The column at index 1 holds the current second text. It is remembered so
                        // that it stays visible after ClearCols. This indexing needs at least two
                        // columns.
                        if (oldValue[1].Visible)
                            selectedColumnSetting = oldValue[1];
                        // After ClearCols, visibility is set here only on the remembered column
                        // and on the chosen column.
                        oldValue.ClearCols();

                        if (selectedColumnSetting != null)
                        {
                            selectedColumnSetting.Visible = true;
                            // Example: with columns [A, B, C] where B at index 1 is visible,
                            // setting "C" first moves B to index 0. The block below then moves C
                            // to index 0 ahead of it, so C becomes the first text and B the
                            // second. With a null value no column is moved.
                            if (value?.Value != null)
                            {
                                oldValue.Remove(selectedColumnSetting);
                                oldValue.Insert(0, selectedColumnSetting);
                            }
                        }

                        if (value?.Value != null)
                        {
                            var updatedColumnSetting = oldValue.First(c => c.Name == (string)value.Value);
                            updatedColumnSetting.Visible = true;
                            oldValue.Remove(updatedColumnSetting);
                            oldValue.Insert(0, updatedColumnSetting);
                        }
                        var property = _occurrence.GetType().GetProperty("SpliceTableColsUI");
                        property!.SetValue(_occurrence, oldValue);
                        // The original collection is passed as the old value and the reordered
                        // clone as the new value, with a null undo description.
                        InvokePropertyStorageCommand(_occurrence, property.Name, spliceSpiderCols, oldValue, null);
                    }
                    HpdAccessEnd(_occurrence);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Represents the second text displayed on the legs of the spider diagram.
        /// </summary>
        /// <remarks>
        /// Specify this value as the name of one of the leg text columns available for the spider diagram.
        /// Otherwise, an exception will be thrown.
        /// </remarks>
        public TextProperty? LegText2
        {
            get
            {
                TextProperty? result;
                try
                {
                    HpdOccNSpliceSpider _occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The second leg text is read from index 1, so fewer than two columns throw
                    // inside the try.
                    result = (TextProperty?)(_occurrence.SpliceTableColsUI[1].Visible ? _occurrence.SpliceTableColsUI[1].Name : null);
                    HpdAccessEnd(_occurrence);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }

            set
            {
                try
                {
                    HpdOccNSpliceSpider _occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    HpdSpliceSpiderCols? spliceSpiderCols = _occurrence.SpliceTableColsUI;
                    if (spliceSpiderCols != null)
                    {
                        HpdSpliceSpiderCols oldValue = (HpdSpliceSpiderCols)spliceSpiderCols.Clone();
                        if (value?.Value != null && !oldValue.Any(c => c.Name == (string)value.Value))
                            throw new Exceptions.ArgumentException("Invalid leg text value.");

                        HpdTableColumnSetting? selectedColumnSetting = null;
                        // The mirror case of LegText1: the column at index 0 holds the current
                        // first text and is remembered so that it is shown again after ClearCols.
                        if (oldValue[0].Visible)
                            selectedColumnSetting = oldValue[0];
                        oldValue.ClearCols();

                        if (value?.Value != null)
                        {
                            var updatedColumnSetting = oldValue.First(c => c.Name == (string)value.Value);
                            updatedColumnSetting.Visible = true;
                            oldValue.Remove(updatedColumnSetting);
                            // The chosen column goes to index 1 when the column now at index 0 is
                            // visible, otherwise to index 0. The remembered first column is then
                            // moved to index 0, which pushes a chosen column at index 0 to index
                            // 1.
                            oldValue.Insert(oldValue[0].Visible ? 1 : 0, updatedColumnSetting);
                        }

                        if (selectedColumnSetting != null)
                        {
                            selectedColumnSetting.Visible = true;
                            // Example: with [A, B, C] and A visible, setting "C" ends with A moved
                            // to the front and C placed directly after it. With a null value, A is
                            // only marked visible and not moved.
                            if (value?.Value != null)
                            {
                                oldValue.Remove(selectedColumnSetting);
                                oldValue.Insert(0, selectedColumnSetting);
                            }
                        }

                        var property = _occurrence.GetType().GetProperty("SpliceTableColsUI");
                        property!.SetValue(_occurrence, oldValue);
                        // As in LegText1, the original and reordered collections are passed to the
                        // storage command with a null undo description.
                        InvokePropertyStorageCommand(_occurrence, property.Name, spliceSpiderCols, oldValue, null);
                    }
                    HpdAccessEnd(_occurrence);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Represents the position of the occurrence in the plane of the drawing.
        /// </summary>
        public Transform2DProperty<LengthProperty> Position
        {
            // Reading delegates to GetPosition. Writing rejects null before SetPosition is called.
            get => this.GetPosition();
            set
            {
                Validations.ValidateNonNullArguments(() => new Transform2DProperty<LengthProperty>?[] { value });
                this.SetPosition(value);
            }
        }

        /// <summary>
        /// Returns all decorations on this splice spider.
        /// </summary>
        public IEnumerable<DecorationItem> Decorations => this.GetDecorations();

        #endregion Api Methods
    }
}
