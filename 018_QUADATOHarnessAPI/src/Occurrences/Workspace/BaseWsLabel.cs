/*
 * Wraps a core label occurrence (OccLabel), found by its ID, behind API properties for label text,
 * customization, BOM and export flags, width, color, position, supplier, manufacturer, electrical
 * options and wire harness. The properties written out here share one cycle: HpdAccessBegin checks
 * the API state and resolves _ID to a registered OccLabel, then the value is read or written, then
 * HpdAccessEnd copies the core ID back into _ID. Writes use reflection so that the property name,
 * old value, new value and an editor type can be passed to InvokePropertyStorageCommand. The other
 * properties delegate to shared helpers. Text can only be set while Customized is true.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using static QUADATO.Harness.ProjectCore.Extensions;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// Represent list with different types of controls on a wire harness and terminals and contacts of a device.
    /// </summary>
    /// <seealso cref="QUADATO.Harness.API.Occurrences.Interfaces.IGraphicalOccurrence" />
    /// <seealso cref="QUADATO.Harness.API.Occurrences.Interfaces.I3DOccurrence" />
    public abstract class BaseWsLabel : BaseWsOccurrence, ILabelBase, IWireHarnessAddable, IExportable3D
    {
        #region Properties

        /// <summary>
        /// Gets/Sets the the label text of this label.
        /// </summary>
        public TextProperty Text
        {
            get
            {
                TextProperty retVal;
                try
                {
                    // Returns the stored LabelText whether or not it is customized; the
                    // customization flag is read separately through Customized.
                    var occHandleBase = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new TextProperty(occHandleBase.LabelText);
                    HpdAccessEnd(occHandleBase);
                }
                catch (System.Exception exception)
                {
                    // Any failure, including those raised by HpdAccessBegin, goes to
                    // ExceptionResolver with no extra types. HpdAccessEnd is skipped on that path.
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return retVal;
            }
            set
            {
                try
                {
                    // Customized is read first, in its own Begin/End cycle, so the write is
                    // rejected before anything changes unless the text is customized. To change
                    // the text, set Customized to true and then set Text.
                    if (!(bool)Customized.Value)
                    {
                        throw new PropertyIsNotEnabledException(
                            "Property is not enabled for editing at this moment.");
                    }

                    var occHandleBase = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = occHandleBase.LabelText;
                    // A cast from object to string accepts a string or null and throws for any
                    // other type.
                    var newValue = (string)value.Value;

                    var propInfo = occHandleBase.GetType().GetProperty("LabelText");
                    propInfo.SetValue(occHandleBase, newValue);

                    // Unlike the flag setters, this passes LabelTextPG as the editor type every
                    // time, with no attribute lookup.
                    InvokePropertyStorageCommand(occHandleBase, propInfo.Name, oldValue, newValue,
                                       "LabelTextPG");

                    HpdAccessEnd(occHandleBase);
                }
                catch (System.Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }
        /// <summary>
        /// Gets or sets the list of user-defined properties (UDPs).
        /// Use <see cref="UserDefinedProperty"/>
        /// </summary>
        public override System.Collections.Generic.IList<UserDefinedProperty> UserDefinedProperties
        {
            get => this.GetUserDefinedProperties();
            set => this.SetUserDefinedProperties(value);
        }

        /// <summary>
        /// Gets or sets the wire harness.
        /// </summary>
        public IOccWireHarness WireHarness
        {
            get => this.GetWireHarness();
            // Both directions are delegated to the shared wire harness helpers.
            set => this.SetWireHarness(value);
        }

        /// <summary>
        /// Gets/Sets the supplier
        /// </summary>
        public LibraryPartNumber Supplier
        {
            get => this.GetSupplier();
            set
            {
                // Null is checked before the shared helper changes the supplier; Manufacturer
                // follows the same order.
                Validations.ValidateNonNullArguments(() => value);
                this.SetSupplier(value);
            }
        }

        /// <summary>
        /// Gets/Sets the manufacturer
        /// </summary>
        public LibraryPartNumber Manufacturer
        {
            get => this.GetManufacturer();
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                this.SetManufacturer(value);
            }
        }

        /// <summary>
        /// Gets/Sets the electrical options
        /// </summary>
        public System.Collections.Generic.IList<ElectricalOption> ElectricalOptions
        {
            get => this.GetElectricalOptions();
            set
            {
                // Only the list reference is checked; its elements are passed on as they are.
                Validations.ValidateNonNullArguments(() => value);
                this.SetElectricalOptions(value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ILabelBase"/> is InBom.
        /// </summary>
        public BooleanProperty InBom
        {
            get
            {
                BooleanProperty retVal;
                try
                {
                    var occHandleBase = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // A new BooleanProperty is built from the core flag on each read.
                    retVal = new BooleanProperty(occHandleBase.InBom);
                    HpdAccessEnd(occHandleBase);
                }
                catch (System.Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return retVal;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);
                    var occHandleBase = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = occHandleBase.InBom;
                    // Unboxing requires value.Value to hold a bool; null or another type throws,
                    // and the exception goes to the resolver.
                    var newValue = (bool)value.Value;

                    var propInfo = occHandleBase.GetType().GetProperty("InBom");
                    propInfo.SetValue(occHandleBase, newValue);

                    // The editor type depends on an EditorAttribute on InBom or its inherited
                    // declarations. Without one an empty string is passed; with one, "InBom" is
                    // passed.
                    var attributes = propInfo.GetCustomAttributes(
                        typeof(System.ComponentModel.EditorAttribute), true);

                    string editorType = propInfo.Name;

                    if (attributes == null || attributes.Length == 0)
                    {
                        editorType = string.Empty;
                    }

                    InvokePropertyStorageCommand(occHandleBase, propInfo.Name, oldValue, newValue,
                                       editorType);

                    HpdAccessEnd(occHandleBase);
                }
                catch (System.Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ILabelBase" /> is QuadatoExport.
        /// </summary>
        public BooleanProperty QuadatoExport
        {
            get
            {
                BooleanProperty retVal;
                try
                {
                    var occHandleBase = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The API name QuadatoExport maps to the core property P8Exportable.
                    retVal = new BooleanProperty(occHandleBase.P8Exportable);
                    HpdAccessEnd(occHandleBase);
                }
                catch (System.Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return retVal;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);
                    var occHandleBase = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = occHandleBase.P8Exportable;
                    var newValue = (bool)value.Value;

                    // The change is recorded under the core name P8Exportable, which propInfo.Name
                    // carries into the storage command.
                    var propInfo = occHandleBase.GetType().GetProperty("P8Exportable");
                    propInfo.SetValue(occHandleBase, newValue);

                    var attributes = propInfo.GetCustomAttributes(
                        typeof(System.ComponentModel.EditorAttribute), true);

                    string editorType = propInfo.Name;

                    if (attributes == null || attributes.Length == 0)
                    {
                        editorType = string.Empty;
                    }

                    InvokePropertyStorageCommand(occHandleBase, propInfo.Name, oldValue, newValue,
                                       editorType);

                    HpdAccessEnd(occHandleBase);
                }
                catch (System.Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Gets/Sets the anchored attribute
        /// </summary>
        public BooleanProperty Anchored
        {
            get => this.GetAnchored();
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                this.SetAnchored(value);
            }
        }

        /// <summary>
        /// Gets the position.
        /// </summary>
        public TransformProperty<LengthProperty> Position
        {
            // Read through the ITranslatable view of this label while the setter calls SetPosition
            // directly; the explicit cast throws if the instance does not implement ITranslatable.
            get => ((ITranslatable)this).GetPosition();
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                this.SetPosition(value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether design is exportable to 3D representation.
        /// </summary>
        public BooleanProperty Exportable3D
        {
            get => this.GetExportable3D();
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                this.SetExportable3D(value);
            }
        }

        /// <summary>
        /// Gets/Sets the width of a centerline occurrence
        /// </summary>
        public LengthProperty Width
        {
            get
            {
                LengthProperty retVal;
                try
                {
                    var occHandleBase = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Width exists only on ties. For any other label type this cast throws
                    // InvalidCastException, which goes to the resolver.
                    retVal = new LengthProperty(((OccTie)occHandleBase).Width_VH);
                    HpdAccessEnd(occHandleBase);
                }
                catch (System.Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return retVal;
            }
            set
            {
                try
                {
                    // Null is rejected before the tie is fetched.
                    Validations.ValidateNonNullArguments(() => value);
                    var occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = ((OccTie)occurrence).Width_VH;
                    // GetValueHolder produces the value that is written to Width_VH and recorded
                    // as the new value.
                    var newValue = value.GetValueHolder();

                    // GetType returns the runtime type, so the lookup finds Width_VH on the OccTie
                    // object itself.
                    var propInfo = occurrence.GetType().GetProperty("Width_VH");
                    propInfo.SetValue(occurrence, newValue);

                    var attributes = propInfo.GetCustomAttributes(
                        typeof(System.ComponentModel.EditorAttribute), true);

                    string editorType = propInfo.Name;

                    if (attributes == null || attributes.Length == 0)
                    {
                        editorType = string.Empty;
                    }

                    InvokePropertyStorageCommand(occurrence, propInfo.Name, oldValue, newValue,
                                       editorType);

                    HpdAccessEnd(occurrence);
                }
                catch (System.Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Gets/Sets the Color property
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                ColorProperty retVal;
                try
                {
                    var occHandle = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The core FlexColor is handed straight to the new ColorProperty.
                    retVal = new ColorProperty(occHandle.Color);
                    HpdAccessEnd(occHandle);
                }
                catch (System.Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }

                return retVal;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);
                    var occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The previous core FlexColor is kept so the storage command can record the
                    // change.
                    var oldColor = occurrence.Color;
                    // The API value is unboxed to System.Drawing.Color and wrapped in a new
                    // FlexColor, which is what gets written to the core Color property.
                    var newColor = new FlexColor((System.Drawing.Color)value.Value);

                    var propInfo = occurrence.GetType().GetProperty("Color");
                    propInfo.SetValue(occurrence, newColor);

                    var attributes = propInfo.GetCustomAttributes(
                        typeof(System.ComponentModel.EditorAttribute), true);

                    string editorType = propInfo.Name;

                    if (attributes == null || attributes.Length == 0)
                    {
                        editorType = string.Empty;
                    }

                    InvokePropertyStorageCommand(occurrence, propInfo.Name, oldColor, newColor,
                                       editorType);

                    HpdAccessEnd(occurrence);
                }
                catch (System.Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Gets/Sets if the label has customized text on it
        /// </summary>
        public BooleanProperty Customized
        {
            get
            {
                BooleanProperty retVal;
                try
                {
                    var occHandleBase = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Text's setter checks this flag before it allows an edit.
                    retVal = new BooleanProperty(occHandleBase.CustomizedText);
                    HpdAccessEnd(occHandleBase);
                }

                catch (System.Exception exception) { throw ExceptionResolver.ResolveAllExceptions(exception); }

                return retVal;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);
                    var occHandleBase = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Captured before the write so that the storage command can record both
                    // states.
                    var oldValue = occHandleBase.CustomizedText;
                    var newValue = (bool)value.Value;

                    var propInfo = occHandleBase.GetType().GetProperty("CustomizedText");
                    propInfo.SetValue(occHandleBase, newValue);

                    var attributes = propInfo.GetCustomAttributes(
                        typeof(System.ComponentModel.EditorAttribute), true);

                    string editorType = propInfo.Name;

                    // Here the fallback is LabelTextPG instead of an empty string. Without an
                    // EditorAttribute on CustomizedText, the change is recorded with the same
                    // editor type as a Text edit; with one, "CustomizedText" is used.
                    if (attributes == null || attributes.Length == 0)
                    {
                        editorType = "LabelTextPG";
                    }

                    InvokePropertyStorageCommand(occHandleBase, propInfo.Name, oldValue, newValue,
                                       editorType);

                    HpdAccessEnd(occHandleBase);
                }
                catch (System.Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }
        #endregion

        #region CTOR

        /// <summary>
        /// Passes the ID to the base constructor; no core lookup happens until a property is used.
        /// </summary>
        internal BaseWsLabel(string id) : base(id)
        {

        }

        #endregion
        /// <summary>
        /// Resolves _ID to the live OccLabel, with checks in this order. The API must be
        /// Initialized, or HpdApiNotInitializedException is thrown. The ID must name an OccLabel,
        /// or ObjectInvalidException is thrown, which also covers an ID naming another kind of
        /// occurrence. The label must still be registered with its parent organizer, or
        /// OccurrenceDeletedException is thrown.
        /// </summary>
        internal OccLabel HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException(
                    "API is not in the 'initialized' state.");
            }

            if (SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) is OccLabel hpdObject)
            {
                if (hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
                {
                    return hpdObject;
                }

                throw new OccurrenceDeletedException(
                    "Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            throw new ObjectInvalidException(
                "Occurrence with this ID (" + _ID + ") does not exist.");
        }

        /// <summary>
        /// Copies the core label's ID back into _ID so that later lookups use it; a null argument
        /// changes nothing.
        /// </summary>
        internal void HpdAccessEnd(OccLabel hpdObject)
        {
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }
    }
}
