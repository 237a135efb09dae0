/*
 * Exposes one nailboard plot frame occurrence to API users by wrapping an OccNPrintFrame that is
 * looked up again by its ID on each access. Name, landscape, paper size, position, printer, print
 * scale, margins, the two alignments and printing are handed to extension helper classes. The
 * user-defined properties, the selectable flag and the multipage, page numbering and show-scale
 * settings read or change the underlying object directly between HpdAccessBegin and HpdAccessEnd.
 * Each direct setter captures the old value, assigns the new one by reflection and then records
 * the change with InvokePropertyStorageCommand. Any exception raised inside these try blocks is
 * passed through ExceptionResolver.ResolveAllExceptions before being rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using System.ComponentModel;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Represents a single occurrence of the Plot frame in the document in a QUADATO nailboard.
    /// </summary>
    /// <sdk_internal_tags>
    /// <tag content="contentupdate" value="true" />
    /// </sdk_internal_tags>
    public class OccNbPlotFrame : BaseNbOccurrence, IOccPlotFrame
    {
        /// <summary>
        /// Name of the Plot Frame
        /// </summary>
        /// <sdk_internal_tags>
        /// <tag content="preview_ver" value="true" />
        /// </sdk_internal_tags>
        public override TextProperty Name
        {
            get
            {
                // Reading and writing the name both go to OccTableExtension helpers, which get
                // this occurrence as the object to work on.
                return OccTableExtension.GetNameBody(this);
            }
            set
            {
                OccTableExtension.SetNameBody(this, value);
            }
        }

        /// <summary>
        /// Landscape format
        /// </summary>
        /// <sdk_internal_tags>
        /// <tag content="preview_ver" value="true" />
        /// </sdk_internal_tags>
        public BooleanProperty Landscape
        {
            get { return OccNbPropertyExtension.GetLandscape(this); }
            set { OccNbPropertyExtension.SetLandscape(this, value); }
        }

        /// <summary>
        /// Paper format/size
        /// </summary>
        /// <sdk_internal_tags>
        /// <tag content="preview_ver" value="true" />
        /// </sdk_internal_tags>
        public Transform2DProperty<LengthProperty> PaperSize
        {
            get { return OccNbPropertyExtension.GetPaperSize(this); }
            set { OccNbPropertyExtension.SetPaperSize(this, value); }
        }

        /// <inheritdoc cref="IOccPlotFrame.Print(string)"/>
        public void Print(string outputFileFullPath = null)
        {
            // The path defaults to null and is passed on unchanged, so what a null path selects is
            // decided inside PrintPlotFrame.
            Occ2DUtilsExtension.PrintPlotFrame(this, outputFileFullPath);
        }

        /// <summary>
        /// A collection containing all user-defined properties of the occurrence
        /// </summary>
        /// <sdk_internal_tags>
        /// <tag content="preview_ver" value="true" />
        /// </sdk_internal_tags>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                BindingList<UserDefinedProperty> udps = new BindingList<UserDefinedProperty>();

                try
                {
                    // Opening the frame throws if the API is not initialized, no object has this
                    // ID, or the occurrence has been removed from its organizer.
                    OccNPrintFrame hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each stored property becomes a UserDefinedProperty carrying the stored name
                    // and an API property built by ApiObjectFactory, in the same order as
                    // hpdObj.Properties.
                    udps = new BindingList<UserDefinedProperty>(hpdObj.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());

                    // List change events are switched on and routed to
                    // ChangeUserDefinedProperties. Edits made to the returned list therefore go
                    // through that handler and do not need to be assigned back through the setter.
                    udps.RaiseListChangedEvents = true;
                    udps.ListChanged += ChangeUserDefinedProperties;

                    // HpdAccessEnd runs only when every earlier step succeeded; after an exception
                    // the catch rethrows and _ID is left as it was.
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                // Each read builds a fresh list with its own handler attached, so two reads give
                // two independent lists.
                return udps;
            }
            set
            {
                try
                {
                    #region Check for duplicates
                    // An entry is a duplicate only when another entry has the same Name and the
                    // same runtime type of Property. For example, ("Len", LengthProperty) together
                    // with ("Len", TextProperty) is accepted, while two ("Len", LengthProperty)
                    // entries throw. The check counts matches for every element, so its cost grows
                    // with the square of the list length.
                    if(value.ToList().Exists(p => value.Count(r => ((r.Name == p.Name) && (r.Property.GetType() == p.Property.GetType()))) > 1))
                    {
                        // This exception is thrown inside the try, so it also passes through the
                        // resolver before reaching the caller.
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    #endregion Check for duplicates

                    // The duplicate check runs before the frame is opened, so rejected input
                    // leaves the stored properties untouched.
                    OccNPrintFrame hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // A new PropertyList replaces the stored one as a whole rather than being
                    // merged with it, so an empty input list clears every user-defined property.
                    PropertyList udps = new PropertyList();
                    udps.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    hpdObj.Properties = udps;
                    // After the assignment, the property grid update event is raised with the
                    // frame's parent organizer and the member name "Properties".
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdObj?.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        /// <summary>
        /// Defines whether an occurrence can be selected by mouse click or by invoking a selection Operation.
        /// </summary>
        /// <sdk_internal_tags>
        /// <tag content="preview_ver" value="true" />
        /// </sdk_internal_tags>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty output;
                try
                {
                    OccNPrintFrame hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    output = new BooleanProperty(hpdObj.Selectable);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return output;
            }

            set
            {
                try
                {
                    // A null value is rejected before the frame is opened, so nothing is read or
                    // changed in that case.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNPrintFrame hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value is read before the assignment so the storage command can
                    // receive both the before and after states.
                    var oldValue = hpdObj.Selectable;
                    // The cast throws if Value does not hold a bool; that exception is caught and
                    // resolved like the rest.
                    var newValue = (bool)value.Value;
                    // Reflection supplies the member's name and its attributes for the storage
                    // command, and nameof keeps the lookup tied to the real property name.
                    var pInfo = hpdObj.GetType().GetProperty(nameof(hpdObj.Selectable));
                    // The value is written on the underlying object first; the storage command
                    // that follows only records the change.
                    pInfo.SetValue(hpdObj, newValue);
                    // Attributes are searched including inherited ones (the true argument).
                    Object[] attributeArray = pInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    // The property path is the member name only when an EditorAttribute is
                    // present; otherwise it is an empty string. For example, a member without such
                    // an attribute is recorded with path "".
                    string propertyPath = pInfo.Name;
                    if (attributeArray == null || attributeArray.Length == 0)
                        propertyPath = string.Empty;
                    // The member name, old value, new value and path are handed over together so
                    // the change can be stored.
                    InvokePropertyStorageCommand(hpdObj, pInfo.Name, oldValue, newValue, propertyPath);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        #region PlotFrame implementation

        /// <summary>
        /// Provides more detailed access to the Position of the plot frame occurrence.
        /// </summary>
        /// <sdk_internal_tags>
        /// <tag content="preview_ver" value="true" />
        /// </sdk_internal_tags>
        public Transform2DProperty<LengthProperty> Position
        {
            get
            {
                return TranslatableExtensions.GetPosition(this);
            }
            set
            {
                // Position validates outside any try block, so a null argument error here reaches
                // the caller without going through the resolver.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                TranslatableExtensions.SetPosition(this, value);
            }
        }

        /// <summary>
        /// Printer
        /// </summary>
        /// <sdk_internal_tags>
        /// <tag content="preview_ver" value="true" />
        /// </sdk_internal_tags>
        public TextProperty PrinterName
        {
            get { return OccNbPropertyExtension.GetPrinterName(this); }
            set
            {
                // Only the argument itself is checked for null; what the value contains is left
                // for SetPrinterName to handle.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                OccNbPropertyExtension.SetPrinterName(this, value);
            }
        }

        /// <inheritdoc cref="IOccPlotFrame.PrintScale"/>
        public DecimalProperty PrintScale
        {
            get { return OccNbPropertyExtension.GetPrintScale(this); }
            set
            {
                // A null scale is rejected here before SetPrintScale is reached.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                OccNbPropertyExtension.SetPrintScale(this, value);
            }
        }
        /// <summary>
        /// Multipage printing
        /// </summary>
        /// <sdk_internal_tags>
        /// <tag content="preview_ver" value="true" />
        /// </sdk_internal_tags>
        public BooleanProperty MultiPage
        {
            get
            {
                BooleanProperty output;
                try
                {
                    OccNPrintFrame hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The multipage flag follows the same open, copy, close pattern as Selectable.
                    output = new BooleanProperty(hpdObj.Multipage);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return output;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNPrintFrame hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Same capture, assign and record sequence as Selectable.
                    var oldValue = hpdObj.Multipage;
                    var newValue = (bool)value.Value;
                    // The member is looked up by a string literal that must match the underlying
                    // property name. If the name differs, GetProperty returns null and the next
                    // call throws.
                    var pInfo = hpdObj.GetType().GetProperty("Multipage");
                    pInfo.SetValue(hpdObj, newValue);
                    Object[] attributeArray = pInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyPath = pInfo.Name;
                    if (attributeArray == null || attributeArray.Length == 0)
                        propertyPath = string.Empty;
                    InvokePropertyStorageCommand(hpdObj, pInfo.Name, oldValue, newValue, propertyPath);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Multipage printing - Rows
        /// </summary>
        /// <sdk_internal_tags>
        /// <tag content="preview_ver" value="true" />
        /// </sdk_internal_tags>
        public IntegerProperty MultiPageRows
        {
            get
            {
                IntegerProperty output;
                try
                {
                    OccNPrintFrame hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The row count is copied into a new IntegerProperty, so later changes to the
                    // returned object do not affect the frame.
                    output = new IntegerProperty(hpdObj.MultipageRows);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return output;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNPrintFrame hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObj.MultipageRows;
                    // The cast throws if Value does not hold an int.
                    var newValue = (int)value.Value;
                    // The literal "MultipageRows" must match the underlying member name for the
                    // reflection lookup to succeed.
                    var pInfo = hpdObj.GetType().GetProperty("MultipageRows");
                    pInfo.SetValue(hpdObj, newValue);
                    Object[] attributeArray = pInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyPath = pInfo.Name;
                    if (attributeArray == null || attributeArray.Length == 0)
                        propertyPath = string.Empty;
                    InvokePropertyStorageCommand(hpdObj, pInfo.Name, oldValue, newValue, propertyPath);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Multipage printing - Columns
        /// </summary>
        /// <sdk_internal_tags>
        /// <tag content="preview_ver" value="true" />
        /// </sdk_internal_tags>
        public IntegerProperty MultiPageColumns
        {
            get
            {
                IntegerProperty output;
                try
                {
                    OccNPrintFrame hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The column count is read the same way as the row count.
                    output = new IntegerProperty(hpdObj.MultipageColumns);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return output;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNPrintFrame hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObj.MultipageColumns;
                    var newValue = (int)value.Value;
                    // The literal "MultipageColumns" ties this setter to the underlying member by
                    // name.
                    var pInfo = hpdObj.GetType().GetProperty("MultipageColumns");
                    pInfo.SetValue(hpdObj, newValue);
                    Object[] attributeArray = pInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyPath = pInfo.Name;
                    if (attributeArray == null || attributeArray.Length == 0)
                        propertyPath = string.Empty;
                    InvokePropertyStorageCommand(hpdObj, pInfo.Name, oldValue, newValue, propertyPath);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Defines the page margins of the paper
        /// </summary>
        /// <sdk_internal_tags>
        /// <tag content="preview_ver" value="true" />
        /// </sdk_internal_tags>
        public LengthProperty[] Margins
        {
            get { return OccNbPropertyExtension.GetMargins(this); }
            set
            {
                // Only the array reference is checked for null; its elements and length are not
                // checked here.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                OccNbPropertyExtension.SetMargins(this, value);
            }
        }

        /// <summary>
        /// Indicates whether or not to display page numbering in multipage mode
        /// </summary>
        /// <sdk_internal_tags>
        /// <tag content="preview_ver" value="true" />
        /// </sdk_internal_tags>
        public BooleanProperty ShowPageNumbering
        {
            get
            {
                BooleanProperty output;
                try
                {
                    OccNPrintFrame hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The value comes from the underlying PageNumbering member.
                    output = new BooleanProperty(hpdObj.PageNumbering);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return output;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNPrintFrame hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObj.PageNumbering;
                    var newValue = (bool)value.Value;
                    // The literal "PageNumbering" must match the underlying member name.
                    var pInfo = hpdObj.GetType().GetProperty("PageNumbering");
                    pInfo.SetValue(hpdObj, newValue);
                    Object[] attributeArray = pInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyPath = pInfo.Name;
                    if (attributeArray == null || attributeArray.Length == 0)
                        propertyPath = string.Empty;
                    InvokePropertyStorageCommand(hpdObj, pInfo.Name, oldValue, newValue, propertyPath);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Horizontal and vertical alignment on the print page - Page numbering
        /// </summary>
        /// <sdk_internal_tags>
        /// <tag content="preview_ver" value="true" />
        /// </sdk_internal_tags>
        public ApiHorizontalVerticalAlignment AlignPageNumbering
        {
            get { return OccNbPropertyExtension.GetAlignPageNumbering(this); }
            set
            {
                // The value is validated before it is passed to SetAlignPageNumbering.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                OccNbPropertyExtension.SetAlignPageNumbering(this, value);
            }
        }

        /// <summary>
        /// Defines whether ot not to display the print scale
        /// </summary>
        /// <sdk_internal_tags>
        /// <tag content="preview_ver" value="true" />
        /// </sdk_internal_tags>
        public BooleanProperty ShowPrintScale
        {
            get
            {
                BooleanProperty output;
                try
                {
                    OccNPrintFrame hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // ShowPrintScale reads the underlying ShowScale member.
                    output = new BooleanProperty(hpdObj.ShowScale);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return output;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNPrintFrame hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObj.ShowScale;
                    var newValue = (bool)value.Value;
                    // Here the reflection lookup uses "ShowScale", not the API member name, so the
                    // storage command records it under that name.
                    var pInfo = hpdObj.GetType().GetProperty("ShowScale");
                    pInfo.SetValue(hpdObj, newValue);
                    Object[] attributeArray = pInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyPath = pInfo.Name;
                    if (attributeArray == null || attributeArray.Length == 0)
                        propertyPath = string.Empty;
                    InvokePropertyStorageCommand(hpdObj, pInfo.Name, oldValue, newValue, propertyPath);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        /// <summary>
        /// Specifies the position of the PrintScale.
        /// </summary>
        /// <sdk_internal_tags>
        /// <tag content="preview_ver" value="true" />
        /// </sdk_internal_tags>
        public ApiHorizontalVerticalAlignment ScaleAlignment
        {
            get { return OccNbPropertyExtension.GetScaleAlignment(this); }
            set
            {
                // The same null check and delegation as AlignPageNumbering, applied to the scale
                // alignment.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                OccNbPropertyExtension.SetScaleAlignment(this, value);
            }
        }
        #endregion PlotFrame implementation

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <remarks>
        /// The constructor is not for public usage.
        /// Just for Api framework usage, not available for API user.
        /// </remarks>
        /// <param name="id">Globally unique ID of the nail board occurrence.
        /// </param>
        internal OccNbPlotFrame(string id) : base(id)
        {
        }

        /// <summary>
        /// Every direct member access in this class opens the frame here, and the checks run in a
        /// fixed order: API state, then existence, then registration.
        /// </summary>
        internal OccNPrintFrame HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Nothing else is looked up until the API singleton reports the Initialized state.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // The lookup uses the stored _ID. Because of the as-cast, an object of another type
            // found under this ID also becomes null and is reported as not existing.
            OccNPrintFrame hpdObject = OccNPrintFrame.FindInstance(_ID) as OccNPrintFrame;
            if (hpdObject == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            if (hpdObject != null)
            {
                // An object that is no longer registered with its parent organizer is treated as
                // deleted, unless it is an OccBaseNailStatic.
                if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject) && (!(hpdObject is OccBaseNailStatic)))
                    throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// This is the closing partner of HpdAccessBegin and is called after a successful access.
        /// </summary>
        internal void HpdAccessEnd(OccNPrintFrame hpdObject)
        {
            if (hpdObject != null)
            {
                // The wrapper takes over the underlying object's current ID, so later lookups use
                // that value; a null object leaves _ID unchanged.
                _ID = hpdObject.ID;
            }
        }
    }
}
