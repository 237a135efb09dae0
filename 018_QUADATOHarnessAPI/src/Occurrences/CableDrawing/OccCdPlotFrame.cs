/*
 * Exposes a cable-drawing plot frame occurrence, found by its ID string, as API property objects
 * for print settings such as paper size, scale, margins, multi-page layout and page numbering. The
 * explicitly written accessors share one pattern. HpdAccessBegin checks the API state and resolves
 * the live core OccNPrintFrame. A getter wraps the core value in a new property object, while a
 * setter writes the core property through reflection and passes the old and new values to
 * InvokePropertyStorageCommand. HpdAccessEnd then copies the core object's ID back into _ID. Every
 * exception in those accessors is passed through ExceptionResolver.ResolveAllExceptions and
 * rethrown, and when a step throws, HpdAccessEnd is skipped.
 */
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using ApiEnums = QUADATO.Harness.API.Common.Enums;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Plot frame in cable drawing.
    /// </summary>
    public class OccCdPlotFrame : BaseCdOccurrence, IOccPlotFrame
    {
        /// <inheritdoc cref="IOccPlotFrame.Name"/>
        public override ApiProperties.TextProperty Name
        {
            get => this.GetNameBody();
            set => this.SetNameBody(value);
        }

        /// <inheritdoc cref="IOccPlotFrame.Landscape"/>
        public ApiProperties.BooleanProperty Landscape
        {
            get => this.GetLandscape();
            set => this.SetLandscape(value);
        }

        /// <inheritdoc cref="IOccPlotFrame.PaperSize"/>
        public ApiProperties.Transform2DProperty<ApiProperties.LengthProperty> PaperSize
        {
            get => this.GetPaperSize();
            set => this.SetPaperSize(value);
        }

        /// <inheritdoc cref="IOccPlotFrame.Print(string)"/>
        public void Print(string outputFileFullPath = null)
        {
            // The optional output path is forwarded unchanged, including null when the caller
            // omits it.
            this.PrintPlotFrame(outputFileFullPath);
        }

        /// <inheritdoc cref="IOccPlotFrame.UserDefinedProperties"/>
        public override IList<ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Assigned up front so the variable is definitely assigned; on success it is
                // replaced by the populated list, and on failure the catch rethrows, so this empty
                // list is never returned.
                BindingList<ApiProperties.UserDefinedProperty> ret = new BindingList<ApiProperties.UserDefinedProperty>();
                try
                {
                    var hpd = this.HpdAccessBegin(ApiEnums.ApiDataReaderRequest.Common);
                    // Each core property becomes a UserDefinedProperty with the same PropertyName
                    // and an API property built by ApiObjectFactory from it. The result is a new
                    // list built on every get, not the core collection itself.
                    ret = new BindingList<ApiProperties.UserDefinedProperty>(hpd.Properties.Select(p => new ApiProperties.UserDefinedProperty(p.PropertyName, API.Internal.ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    ret.RaiseListChangedEvents = true;
                    // Subscribing here means add, remove or item-change edits the caller makes to
                    // the returned list reach ChangeUserDefinedProperties. Without the handler
                    // such edits would stay in this freshly built list and never reach the frame.
                    ret.ListChanged += new ListChangedEventHandler(ChangeUserDefinedProperties);
                    this.HpdAccessEnd(hpd);
                }
                catch (Exception e)
                {
                    // HpdAccessEnd is not reached on this path, so _ID keeps its earlier value.
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e, null);
                }

                return ret;
            }
            set
            {
                try
                {
                    // An entry counts as a duplicate when another entry has the same Name and the
                    // same runtime Property type. For example, two "Length" entries that are both
                    // TextProperty give a count of 2 and throw, while a TextProperty and an
                    // IntegerProperty both named "Length" each give a count of 1 and pass. The
                    // check runs before any core access. A null value fails inside ToList and is
                    // mapped by the catch below.
                    if (value.ToList().Exists((p) => value.Count((r) => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    var hpd = this.HpdAccessBegin(ApiEnums.ApiDataReaderRequest.Common);
                    // The core list is replaced as a whole, not merged, so properties missing from
                    // value are dropped, and an empty value clears them all.
                    var prList = new QUADATO.Harness.Core.Props.Collections.PropertyList();
                    prList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList().ToList());
                    hpd.Properties = prList;
                    // Raises the PropGrid_Update event with the frame's parent organizer and the
                    // name "Properties" so that listeners know the property collection changed.
                    // This happens after the new list has been assigned.
                    QUADATO.Harness.Common.Singleton<QUADATO.Harness.Core.Events.EventProvider>.Instance.Invoke(QUADATO.Harness.Core.Events.NamedEvents.PropGrid_Update, null, hpd?.ParentOrganizer, nameof(hpd.Properties));
                    this.HpdAccessEnd(hpd);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e, null);
                }
            }
        }

        /// <inheritdoc cref="IOccPlotFrame.Selectable"/>
        public ApiProperties.BooleanProperty Selectable
        {
            get
            {
                ApiProperties.BooleanProperty ret;
                try
                {
                    var hpd = this.HpdAccessBegin(ApiEnums.ApiDataReaderRequest.Common);
                    // The core value is read on every call, so the result reflects the frame at
                    // the time of the get.
                    ret = new ApiProperties.BooleanProperty(hpd.Selectable);
                    this.HpdAccessEnd(hpd);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e, null);
                }

                return ret;
            }
            set
            {
                try
                {
                    // A null argument is rejected before the core object is resolved, so nothing
                    // is touched on failure.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpd = this.HpdAccessBegin(ApiEnums.ApiDataReaderRequest.Common);
                    // The old value is captured before the write because the storage command needs
                    // both the old and the new value.
                    var oldValue = hpd.Selectable;
                    var newValue = value.Value;
                    // Backing field use for auto generated properties in interface is not available
                    PropertyInfo pi = hpd.GetType().GetProperty(nameof(Selectable));
                    pi.SetValue(hpd, newValue);
                    object[] attrs;
                    // Attributes are searched including inherited ones (second argument true).
                    attrs = pi.GetCustomAttributes(typeof(EditorAttribute), true);
                    string commandText = pi.Name;
                    // The command text is the property name only when the property carries an
                    // EditorAttribute; otherwise it is empty. For example, a "Selectable" property
                    // without the attribute yields "".
                    if (attrs == null || attrs.Length == 0) commandText = string.Empty;
                    // The core property already holds newValue at this point; the command receives
                    // the name, both values and the command text.
                    this.InvokePropertyStorageCommand(hpd, pi.Name, oldValue, newValue, commandText);
                    this.HpdAccessEnd(hpd);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e, null);
                }
            }
        }

        /// <inheritdoc cref="IOccPlotFrame.Position"/>
        public ApiProperties.Transform2DProperty<ApiProperties.LengthProperty> Position
        {
            get => this.GetPosition();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetPosition(value);
            }
        }

        /// <inheritdoc cref="IOccPlotFrame.PrinterName"/>
        public ApiProperties.TextProperty PrinterName
        {
            get => this.GetPrinterName();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetPrinterName(value);
            }
        }

        /// <inheritdoc cref="IOccPlotFrame.PrintScale"/>
        public ApiProperties.DecimalProperty PrintScale
        {
            get => this.GetPrintScale();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetPrintScale(value);
            }
        }

        /// <inheritdoc cref="IOccPlotFrame.MultiPage"/>
        public ApiProperties.BooleanProperty MultiPage
        {
            get
            {
                ApiProperties.BooleanProperty ret;
                try
                {
                    var hpd = this.HpdAccessBegin(ApiEnums.ApiDataReaderRequest.Common);
                    // MultiPage maps to the core property Multipage (lower-case p).
                    ret = new ApiProperties.BooleanProperty(hpd.Multipage);
                    this.HpdAccessEnd(hpd);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e, null);
                }

                return ret;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpd = this.HpdAccessBegin(ApiEnums.ApiDataReaderRequest.Common);
                    // Same reflective write and storage-command sequence as Selectable, applied to
                    // the core Multipage property.
                    var oldValue = hpd.Multipage;
                    var newValue = value.Value;
                    // Backing field use for auto generated properties in interface is not available
                    PropertyInfo pi = hpd.GetType().GetProperty(nameof(hpd.Multipage));
                    pi.SetValue(hpd, newValue);
                    object[] attrs;
                    attrs = pi.GetCustomAttributes(typeof(EditorAttribute), true);
                    string commandText = pi.Name;
                    if (attrs == null || attrs.Length == 0) commandText = string.Empty;
                    this.InvokePropertyStorageCommand(hpd, pi.Name, oldValue, newValue, commandText);
                    this.HpdAccessEnd(hpd);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e, null);
                }
            }
        }

        /// <inheritdoc cref="IOccPlotFrame.MultiPageRows"/>
        public ApiProperties.IntegerProperty MultiPageRows
        {
            get
            {
                ApiProperties.IntegerProperty ret;
                try
                {
                    var hpd = this.HpdAccessBegin(ApiEnums.ApiDataReaderRequest.Common);
                    // Maps to the core MultipageRows value.
                    ret = new ApiProperties.IntegerProperty(hpd.MultipageRows);
                    this.HpdAccessEnd(hpd);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e, null);
                }

                return ret;
            }
            set
            {
                try
                {
                    // Only null is rejected here; no range check on the row count is made in this
                    // setter.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpd = this.HpdAccessBegin(ApiEnums.ApiDataReaderRequest.Common);
                    var oldValue = hpd.MultipageRows;
                    var newValue = value.Value;
                    // Backing field use for auto generated properties in interface is not available
                    PropertyInfo pi = hpd.GetType().GetProperty(nameof(hpd.MultipageRows));
                    pi.SetValue(hpd, newValue);
                    object[] attrs;
                    attrs = pi.GetCustomAttributes(typeof(EditorAttribute), true);
                    string commandText = pi.Name;
                    if (attrs == null || attrs.Length == 0) commandText = string.Empty;
                    this.InvokePropertyStorageCommand(hpd, pi.Name, oldValue, newValue, commandText);
                    this.HpdAccessEnd(hpd);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e, null);
                }
            }
        }

        /// <inheritdoc cref="IOccPlotFrame.MultiPageColumns"/>
        public ApiProperties.IntegerProperty MultiPageColumns
        {
            get
            {
                ApiProperties.IntegerProperty ret;
                try
                {
                    var hpd = this.HpdAccessBegin(ApiEnums.ApiDataReaderRequest.Common);
                    // Maps to the core MultipageColumns value.
                    ret = new ApiProperties.IntegerProperty(hpd.MultipageColumns);
                    this.HpdAccessEnd(hpd);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e, null);
                }

                return ret;
            }
            set
            {
                try
                {
                    // Same sequence as MultiPageRows, with no range check on the column count in
                    // this setter.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpd = this.HpdAccessBegin(ApiEnums.ApiDataReaderRequest.Common);
                    var oldValue = hpd.MultipageColumns;
                    var newValue = value.Value;
                    // Backing field use for auto generated properties in interface is not available
                    PropertyInfo pi = hpd.GetType().GetProperty(nameof(hpd.MultipageColumns));
                    pi.SetValue(hpd, newValue);
                    object[] attrs;
                    attrs = pi.GetCustomAttributes(typeof(EditorAttribute), true);
                    string commandText = pi.Name;
                    if (attrs == null || attrs.Length == 0) commandText = string.Empty;
                    this.InvokePropertyStorageCommand(hpd, pi.Name, oldValue, newValue, commandText);
                    this.HpdAccessEnd(hpd);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e, null);
                }
            }
        }

        /// <inheritdoc cref="IOccPlotFrame.Margins"/>
        public ApiProperties.LengthProperty[] Margins
        {
            // Margins are handled by helper methods, as are Position, PrinterName and PrintScale.
            get => this.GetMargins();
            set
            {
                // Only the array reference is checked for null; its elements are passed to
                // SetMargins without checks here.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetMargins(value);
            }
        }

        /// <inheritdoc cref="IOccPlotFrame.ShowPageNumbering"/>
        public ApiProperties.BooleanProperty ShowPageNumbering
        {
            get
            {
                ApiProperties.BooleanProperty ret;
                try
                {
                    var hpd = this.HpdAccessBegin(ApiEnums.ApiDataReaderRequest.Common);
                    // ShowPageNumbering maps to the core property PageNumbering, so the names
                    // differ between API and core.
                    ret = new ApiProperties.BooleanProperty(hpd.PageNumbering);
                    this.HpdAccessEnd(hpd);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e, null);
                }

                return ret;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpd = this.HpdAccessBegin(ApiEnums.ApiDataReaderRequest.Common);
                    var oldValue = hpd.PageNumbering;
                    var newValue = value.Value;
                    // Backing field use for auto generated properties in interface is not available
                    PropertyInfo pi = hpd.GetType().GetProperty(nameof(hpd.PageNumbering));
                    pi.SetValue(hpd, newValue);
                    object[] attrs;
                    attrs = pi.GetCustomAttributes(typeof(EditorAttribute), true);
                    string commandText = pi.Name;
                    if (attrs == null || attrs.Length == 0) commandText = string.Empty;
                    this.InvokePropertyStorageCommand(hpd, pi.Name, oldValue, newValue, commandText);
                    this.HpdAccessEnd(hpd);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e, null);
                }
            }
        }

        /// <inheritdoc cref="IOccPlotFrame.AlignPageNumbering"/>
        public ApiEnums.ApiHorizontalVerticalAlignment AlignPageNumbering
        {
            get => this.GetAlignPageNumbering();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetAlignPageNumbering(value);
            }
        }

        /// <inheritdoc cref="IOccPlotFrame.ShowPrintScale"/>
        public ApiProperties.BooleanProperty ShowPrintScale
        {
            get
            {
                ApiProperties.BooleanProperty ret;
                try
                {
                    var hpd = this.HpdAccessBegin(ApiEnums.ApiDataReaderRequest.Common);
                    // ShowPrintScale maps to the core property ShowScale.
                    ret = new ApiProperties.BooleanProperty(hpd.ShowScale);
                    this.HpdAccessEnd(hpd);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e, null);
                }

                return ret;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpd = this.HpdAccessBegin(ApiEnums.ApiDataReaderRequest.Common);
                    var oldValue = hpd.ShowScale;
                    var newValue = value.Value;
                    // Backing field use for auto generated properties in interface is not available
                    PropertyInfo pi = hpd.GetType().GetProperty(nameof(hpd.ShowScale));
                    pi.SetValue(hpd, newValue);
                    object[] attrs;
                    attrs = pi.GetCustomAttributes(typeof(EditorAttribute), true);
                    string commandText = pi.Name;
                    if (attrs == null || attrs.Length == 0) commandText = string.Empty;
                    this.InvokePropertyStorageCommand(hpd, pi.Name, oldValue, newValue, commandText);
                    this.HpdAccessEnd(hpd);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e, null);
                }
            }
        }

        /// <inheritdoc cref="IOccPlotFrame.ScaleAlignment"/>
        public ApiEnums.ApiHorizontalVerticalAlignment ScaleAlignment
        {
            get => this.GetScaleAlignment();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetScaleAlignment(value);
            }
        }

        /// <summary>
        /// Instances can only be created inside this assembly. The id goes to the base constructor,
        /// and HpdAccessBegin later looks the occurrence up by _ID.
        /// </summary>
        internal OccCdPlotFrame(string id) : base(id)
        {
        }

        /// <summary>
        /// Every explicit accessor must call this before touching core data, and it throws rather
        /// than returning null.
        /// </summary>
        internal ProjectCore.Occurrences.Nailboard.OccNPrintFrame HpdAccessBegin(ApiEnums.ApiDataReaderRequest dataRequest)
        {
            // Any API status other than Initialized stops access before the lookup.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // The 'as' cast means an ID that belongs to an occurrence of another type gives null
            // as well, so it gets the same ObjectInvalidException as an unknown ID.
            var hpd = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as ProjectCore.Occurrences.Nailboard.OccNPrintFrame;

            if (hpd == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");

            // An occurrence that its parent organizer no longer registers is treated as deleted,
            // except for OccBaseNailStatic instances, which pass even when unregistered.
            var baseOcc = hpd as ProjectCore.Occurrences.BaseOccurrence;
            if (hpd != null && 
                !baseOcc.ParentOrganizer.IsOccRegistered(baseOcc) && 
                !(baseOcc is ProjectCore.Occurrences.Nailboard.OccBaseNailStatic)
                )
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");

            // The live core object is returned, so callers read and write it directly, and the
            // setters above mutate it in place.
            return hpd;
        }

        /// <summary>
        /// Must follow a successful HpdAccessBegin to keep _ID in step with the core object's ID.
        /// </summary>
        internal void HpdAccessEnd(ProjectCore.Occurrences.Nailboard.OccNPrintFrame hpdObject)
        {
            // A null argument leaves _ID unchanged.
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }
    }
}
