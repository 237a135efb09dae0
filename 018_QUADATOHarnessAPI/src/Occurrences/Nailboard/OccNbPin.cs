using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

using HPD = QUADATO.Harness.ProjectCore;
using HPG = QUADATO.Harness.Graphics;
using HMS = QUADATO.Harness.MathLib.Styling;
using HCore = QUADATO.Harness.Core;
using HCommon = QUADATO.Harness.Common;
using API = QUADATO.Harness.API;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.Nailboard;
using QUADATO.Harness.API.Internal;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Represents a pin that is placed in a nailboard diagram.
    /// </summary>
    public class OccNbPin : BaseNbPin
    {
        const string NotEnabledOnRibbonPin = "The property is not enabled on grouped or ribbon pin.";
        const string NotEnabledOnDefaults = "The property is not enabled, if Defaults = true.";
        const string NotEnabledOnDefaultsNPinNote = "The property is not enabled, if Defaults = true or PinNote = false.";
        const string NotEnabledOnDefaultsNInnerNote = "The property is not enabled, if Defaults = true or InnerPinNote = false.";
        const string SettableIfWireTerminal = "The property is settable if a wire terminal is connected.";

        #region Layer

        /// <inheritdoc/>
        /// <remarks>
        /// Thrown if <paramref name="value"/> is null.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD API is not initialized.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> does not exist.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> is deleted from this document.
        /// </remarks>
        /// <remarks>
        /// Thrown if changing the property fails due to internal reasons like inability to create commands.
        /// </remarks>
        public override DataStructures.LayerInfo Layer
        {
            get
            {
                DataStructures.LayerInfo result;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    LayerDataStorage layerUi = hpdObject.Layer_UI;
                    Layer hpdLayer = layerUi.GetLayerManager().GetLayer(layerUi.LayerId);
                    // A layer ID that the layer manager cannot resolve yields null instead of an
                    // exception.
                    result = hpdLayer == null ? null : new DataStructures.LayerInfo(hpdLayer);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    // Only not-initialized and invalid-object exceptions are named for this
                    // getter; other failures go through the resolver's default handling.
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception, typeof(Exceptions.HpdApiNotInitializedException), typeof(Exceptions.ObjectInvalidException));
                }
                return result;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // Keeps the current storage as the undo value; the new one is built with only
                    // LayerId set, so any other state in the old storage is not carried over.
                    LayerDataStorage oldValue = hpdObject.Layer_UI;
                    LayerDataStorage newValue = new LayerDataStorage(null) { LayerId = value.Id };
                    // The setter is reached through reflection so its PropertyInfo name can be
                    // passed to the command; renaming the core property breaks this string lookup
                    // at run time with a null reference.
                    PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("Layer_UI");
                    // The value is written to the object before the command is created, so the
                    // command receives an old and new value for a change already in place.
                    propertyInfo.SetValue(hpdObject, newValue);
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        #endregion

        #region LinePattern

        /// <inheritdoc/>
        /// <remarks>
        /// Thrown if HPD API is not initialized.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> does not exist.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> is deleted from this document.
        /// </remarks>
        /// <remarks>
        /// Thrown if changing the property fails due to internal reasons like inability to create commands.
        /// </remarks>
        public override Common.Enums.ApiLinePattern LinePattern
        {
            get
            {
                Common.Enums.ApiLinePattern result;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    result = (QUADATO.Harness.API.Common.Enums.ApiLinePattern)hpdObject.LinePattern;
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
                return result;
            }
            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    HMS.LPattern oldValue = hpdObject.LinePattern;
                    // The API enum converts implicitly to the core pattern type; no range check is
                    // made here.
                    HMS.LPattern newValue = (QUADATO.Harness.MathLib.Styling.LPattern)value;
                    PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("LinePattern");
                    propertyInfo.SetValue(hpdObject, newValue);
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        #endregion

        #region Defaults

        /// <inheritdoc cref="BaseOccurrence.Properties"/>
        /// <remarks>
        /// Thrown if HPD API is not initialized.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> does not exist.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> is deleted from this document.
        /// </remarks>
        /// <remarks>
        /// Thrown if property is not enabled or property's value could not be translated to an API object.
        /// </remarks>
        /// <exception cref="Exceptions.PropertyIsNotEnabledException">
        /// Thrown if a property is not enabled keeping in view the value of related properties.
        /// </exception>
        /// <remarks>
        /// Thrown if changing the property fails due to internal reasons like inability to create commands.
        /// </remarks>
        /// <remarks>
        /// The physical pin of grouped diagram element is not able to alter the property value.
        /// </remarks>
        public BooleanProperty Defaults
        {
            get
            {
                BooleanProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // Flat and grouped (super) pins expose no Defaults value; the property is
                    // refused on read as well as on write.
                    if (hpdObject.IsFlatPin || hpdObject.IsSuperPin)
                    {
                        throw new Exceptions.PropertyIsNotEnabledException(NotEnabledOnRibbonPin);
                    }

                    result = new BooleanProperty(hpdObject.Default);

                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
                return result;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    if (hpdObject.IsFlatPin || hpdObject.IsSuperPin)
                    {
                        throw new Exceptions.PropertyIsNotEnabledException(NotEnabledOnRibbonPin);
                    }

                    bool oldValue = hpdObject.Default;
                    // The cast assumes the wrapper holds a bool; a value of another type fails
                    // here, after access has begun but before anything is written.
                    bool newValue = (bool)value.Value;
                    PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("Default");
                    propertyInfo.SetValue(hpdObject, newValue);
                    // The property name is passed as command context only when the core property
                    // carries an EditorAttribute; otherwise the context is an empty string.
                    string context;
                    var customAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        context = string.Empty;
                    }
                    else
                    {
                        context = propertyInfo.Name;
                    }

                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, context);

                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        #endregion

        #region Persisted Propoerties

        #region PinNote

        #region NoteType

        /// <inheritdoc cref="BaseOccurrence.Properties"/>
        /// <remarks>
        /// Thrown if HPD API is not initialized.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> does not exist.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> is deleted from this document.
        /// </remarks>
        /// <remarks>
        /// Thrown if property is not enabled or property's value could not be translated to an API object.
        /// </remarks>
        /// <exception cref="Exceptions.PropertyIsNotEnabledException">
        /// Thrown if a property is not enabled keeping in view the value of related properties.
        /// </exception>
        /// <remarks>
        /// Thrown if changing the property fails due to internal reasons like inability to create commands.
        /// </remarks>
        public Common.Enums.ApiPinNoteType NoteType
        {
            get
            {
                Common.Enums.ApiPinNoteType ret;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // Note settings are readable only while Defaults is off and the pin note is
                    // shown. PinNote and Defaults must be set first, or this throws.
                    if (hpdObject.Default || !hpdObject.ShowNote) { throw new Exceptions.PropertyIsNotEnabledException(NotEnabledOnDefaultsNPinNote); }
                    ret = (QUADATO.Harness.API.Common.Enums.ApiPinNoteType)hpdObject.NoteType;
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
                return ret;
            }
            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    if (hpdObject.Default || !hpdObject.ShowNote) { throw new Exceptions.PropertyIsNotEnabledException(NotEnabledOnDefaultsNPinNote); }

                    FanOutPinNote oldValue = hpdObject.NoteType;
                    // Relies on an implicit conversion from the API note type to the core fan-out
                    // type.
                    FanOutPinNote newValue = (QUADATO.Harness.ProjectCore.FanOutPinNote)value;
                    PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("NoteType");
                    propertyInfo.SetValue(hpdObject, newValue);
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        #endregion

        #region NoteFont

        /// <inheritdoc cref="BaseOccurrence.Properties"/>
        /// <remarks>
        /// Thrown if HPD API is not initialized.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> does not exist.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> is deleted from this document.
        /// </remarks>
        /// <remarks>
        /// Thrown if property is not enabled or property's value could not be translated to an API object.
        /// </remarks>
        /// <exception cref="Exceptions.PropertyIsNotEnabledException">
        /// Thrown if a property is not enabled keeping in view the value of related properties.
        /// </exception>
        /// <remarks>
        /// Thrown if changing the property fails due to internal reasons like inability to create commands.
        /// </remarks>
        public API.Settings.Common.ApiFont NoteFont
        {
            get
            {
                API.Settings.Common.ApiFont ret;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    if (hpdObject.Default || !hpdObject.ShowNote) { throw new Exceptions.PropertyIsNotEnabledException(NotEnabledOnDefaultsNPinNote); }
                    ret = new Settings.Common.ApiFont(hpdObject.NoteFont);
                    // The returned font is a copy; any change to it raises PropertyChanged, which
                    // assigns the whole font back through the setter and records a command. If
                    // Defaults or the pin note has since been switched off, that write-back throws
                    // inside the event.
                    ret.PropertyChanged += (sender, arg) =>
                    {
                        // If the sender is not an ApiFont the cast gives null, and the setter
                        // rejects it through its null check.
                        NoteFont = sender as Settings.Common.ApiFont;
                    };
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception, typeof(Exceptions.HpdApiNotInitializedException),
                        typeof(Exceptions.ObjectInvalidException));
                }
                return ret;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    if (hpdObject.Default || !hpdObject.ShowNote) { throw new Exceptions.PropertyIsNotEnabledException(NotEnabledOnDefaultsNPinNote); }

                    HMS.FlexFont oldValue = hpdObject.NoteFont;
                    // The API font is converted to the core font type before the write; the old
                    // core font is kept for undo.
                    HMS.FlexFont newValue = value.ToHpd();
                    PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("NoteFont");
                    propertyInfo.SetValue(hpdObject, newValue);
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }
        #endregion

        #region ShowUnit

        /// <inheritdoc cref="BaseOccurrence.Properties"/>
        /// <remarks>
        /// Thrown if HPD API is not initialized.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> does not exist.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> is deleted from this document.
        /// </remarks>
        /// <remarks>
        /// Thrown if property is not enabled or property's value could not be translated to an API object.
        /// </remarks>
        /// <exception cref="Exceptions.PropertyIsNotEnabledException">
        /// Thrown if a property is not enabled keeping in view the value of related properties.
        /// </exception>
        /// <remarks>
        /// Thrown if changing the property fails due to internal reasons like inability to create commands.
        /// </remarks>
        public BooleanProperty ShowUnits
        {
            get
            {
                BooleanProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    if (hpdObject.Default || !hpdObject.ShowNote) { throw new Exceptions.PropertyIsNotEnabledException(NotEnabledOnDefaultsNPinNote); }
                    result = new BooleanProperty(hpdObject.ShowUnits);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
                return result;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    if (hpdObject.Default || !hpdObject.ShowNote) { throw new Exceptions.PropertyIsNotEnabledException(NotEnabledOnDefaultsNPinNote); }

                    bool oldValue = hpdObject.ShowUnits;
                    bool newValue = (bool)value.Value;
                    PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("ShowUnits");
                    propertyInfo.SetValue(hpdObject, newValue);
                    string context;
                    var customAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        context = string.Empty;
                    }
                    else
                    {
                        context = propertyInfo.Name;
                    }

                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, context);

                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        #endregion

        #region AlighText

        /// <inheritdoc cref="BaseOccurrence.Properties"/>
        /// <remarks>
        /// Thrown if HPD API is not initialized.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> does not exist.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> is deleted from this document.
        /// </remarks>
        /// <remarks>
        /// Thrown if property is not enabled or property's value could not be translated to an API object.
        /// </remarks>
        /// <exception cref="Exceptions.PropertyIsNotEnabledException">
        /// Thrown if a property is not enabled keeping in view the value of related properties.
        /// </exception>
        /// <remarks>
        /// Thrown if changing the property fails due to internal reasons like inability to create commands.
        /// </remarks>
        public BooleanProperty AlignText
        {
            get
            {
                BooleanProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    if (hpdObject.Default || !hpdObject.ShowNote) { throw new Exceptions.PropertyIsNotEnabledException(NotEnabledOnDefaultsNPinNote); }
                    result = new BooleanProperty(hpdObject.AlignText);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
                return result;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    if (hpdObject.Default || !hpdObject.ShowNote) { throw new Exceptions.PropertyIsNotEnabledException(NotEnabledOnDefaultsNPinNote); }

                    bool oldValue = hpdObject.AlignText;
                    bool newValue = (bool)value.Value;
                    PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("AlignText");
                    propertyInfo.SetValue(hpdObject, newValue);
                    string context;
                    var customAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        context = string.Empty;
                    }
                    else
                    {
                        context = propertyInfo.Name;
                    }

                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, context);

                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        #endregion

        #region ShowNote

        /// <inheritdoc cref="BaseOccurrence.Properties"/>
        /// <remarks>
        /// Thrown if HPD API is not initialized.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> does not exist.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> is deleted from this document.
        /// </remarks>
        /// <remarks>
        /// Thrown if property is not enabled or property's value could not be translated to an API object.
        /// </remarks>
        /// <exception cref="Exceptions.PropertyIsNotEnabledException">
        /// Thrown if a property is not enabled keeping in view the value of related properties.
        /// </exception>
        /// <remarks>
        /// Thrown if changing the property fails due to internal reasons like inability to create commands.
        /// </remarks>
        public BooleanProperty PinNote
        {
            get
            {
                BooleanProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // PinNote is gated on Defaults alone, so it can be turned on before the
                    // dependent note properties become available.
                    if (hpdObject.Default) { throw new Exceptions.PropertyIsNotEnabledException(NotEnabledOnDefaults); }
                    result = new BooleanProperty(hpdObject.ShowNote);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
                return result;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    if (hpdObject.Default) { throw new Exceptions.PropertyIsNotEnabledException(NotEnabledOnDefaults); }

                    bool oldValue = hpdObject.ShowNote;
                    bool newValue = (bool)value.Value;
                    PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("ShowNote");
                    propertyInfo.SetValue(hpdObject, newValue);
                    string context;
                    var customAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        context = string.Empty;
                    }
                    else
                    {
                        context = propertyInfo.Name;
                    }

                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, context);

                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        #endregion
        #endregion

        #region InnerPinNote

        #region ShowInnerNote

        /// <inheritdoc cref="BaseOccurrence.Properties"/>
        /// <remarks>
        /// Thrown if HPD API is not initialized.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> does not exist.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> is deleted from this document.
        /// </remarks>
        /// <remarks>
        /// Thrown if property is not enabled or property's value could not be translated to an API object.
        /// </remarks>
        /// <exception cref="Exceptions.PropertyIsNotEnabledException">
        /// Thrown if a property is not enabled keeping in view the value of related properties.
        /// </exception>
        /// <remarks>
        /// Thrown if changing the property fails due to internal reasons like inability to create commands.
        /// </remarks>
        public BooleanProperty InnerPinNote
        {
            get
            {
                BooleanProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    if (hpdObject.Default) { throw new Exceptions.PropertyIsNotEnabledException(NotEnabledOnDefaults); }
                    result = new BooleanProperty(hpdObject.ShowInnerNote);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
                return result;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    if (hpdObject.Default) { throw new Exceptions.PropertyIsNotEnabledException(NotEnabledOnDefaults); }

                    bool oldValue = hpdObject.ShowInnerNote;
                    bool newValue = (bool)value.Value;
                    PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("ShowInnerNote");
                    propertyInfo.SetValue(hpdObject, newValue);
                    string context;
                    var customAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        context = string.Empty;
                    }
                    else
                    {
                        context = propertyInfo.Name;
                    }

                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, context);

                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }
        #endregion

        #region InnerNoteType

        /// <inheritdoc cref="BaseOccurrence.Properties"/>
        /// <remarks>
        /// Thrown if HPD API is not initialized.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> does not exist.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> is deleted from this document.
        /// </remarks>
        /// <remarks>
        /// Thrown if property is not enabled or property's value could not be translated to an API object.
        /// </remarks>
        /// <exception cref="Exceptions.PropertyIsNotEnabledException">
        /// Thrown if a property is not enabled keeping in view the value of related properties.
        /// </exception>
        /// <remarks>
        /// Thrown if changing the property fails due to internal reasons like inability to create commands.
        /// </remarks>
        public Common.Enums.ApiPinInnerNoteType InnerNoteType
        {
            get
            {
                Common.Enums.ApiPinInnerNoteType ret;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // Inner note settings depend on InnerPinNote instead of PinNote: Defaults must
                    // be off and the inner note shown.
                    if (hpdObject.Default || !hpdObject.ShowInnerNote) { throw new Exceptions.PropertyIsNotEnabledException(NotEnabledOnDefaultsNInnerNote); }
                    ret = (QUADATO.Harness.API.Common.Enums.ApiPinInnerNoteType)hpdObject.InnerNoteType;
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception, typeof(Exceptions.HpdApiNotInitializedException), typeof(Exceptions.ObjectInvalidException));
                }
                return ret;
            }
            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    if (hpdObject.Default || !hpdObject.ShowInnerNote) { throw new Exceptions.PropertyIsNotEnabledException(NotEnabledOnDefaultsNInnerNote); }

                    FanOutInnerPinNote oldValue = hpdObject.InnerNoteType;
                    FanOutInnerPinNote newValue = (QUADATO.Harness.ProjectCore.FanOutInnerPinNote)value;
                    PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("InnerNoteType");
                    propertyInfo.SetValue(hpdObject, newValue);
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        #endregion

        #region InnerNotePrefix

        /// <inheritdoc cref="BaseOccurrence.Properties"/>
        /// <remarks>
        /// Thrown if HPD API is not initialized.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> does not exist.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> is deleted from this document.
        /// </remarks>
        /// <remarks>
        /// Thrown if property is not enabled or property's value could not be translated to an API object.
        /// </remarks>
        /// <exception cref="Exceptions.PropertyIsNotEnabledException">
        /// Thrown if a property is not enabled keeping in view the value of related properties.
        /// </exception>
        /// <remarks>
        /// Thrown if changing the property fails due to internal reasons like inability to create commands.
        /// </remarks>
        public TextProperty InnerNotePrefix
        {
            get
            {
                TextProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    if (hpdObject.Default || !hpdObject.ShowInnerNote) { throw new Exceptions.PropertyIsNotEnabledException(NotEnabledOnDefaultsNInnerNote); }
                    result = new TextProperty(hpdObject.InnerNotePrefix);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
                return result;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    if (hpdObject.Default || !hpdObject.ShowInnerNote) { throw new Exceptions.PropertyIsNotEnabledException(NotEnabledOnDefaultsNInnerNote); }

                    string oldValue = hpdObject.InnerNotePrefix;
                    // A null string inside the wrapper passes through the cast unchanged; only a
                    // null wrapper is rejected by the check above.
                    string newValue = (string)value.Value;
                    PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("InnerNotePrefix");
                    propertyInfo.SetValue(hpdObject, newValue);
                    string context;
                    var customAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        context = string.Empty;
                    }
                    else
                    {
                        context = propertyInfo.Name;
                    }

                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, context);

                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        #endregion

        #region InnerNoteAlignment

        /// <inheritdoc cref="BaseOccurrence.Properties"/>
        /// <remarks>
        /// Thrown if HPD API is not initialized.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> does not exist.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> is deleted from this document.
        /// </remarks>
        /// <remarks>
        /// Thrown if property is not enabled or property's value could not be translated to an API object.
        /// </remarks>
        /// <exception cref="Exceptions.PropertyIsNotEnabledException">
        /// Thrown if a property is not enabled keeping in view the value of related properties.
        /// </exception>
        /// <remarks>
        /// Thrown if changing the property fails due to internal reasons like inability to create commands.
        /// </remarks>
        public Common.Enums.ApiTextVerticalAlign InnerNoteAlignment
        {
            get
            {
                Common.Enums.ApiTextVerticalAlign ret;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    if (hpdObject.Default || !hpdObject.ShowInnerNote) { throw new Exceptions.PropertyIsNotEnabledException(NotEnabledOnDefaultsNInnerNote); }
                    // The core vertical alignment maps to the API enum; the setter applies the
                    // reverse mapping, so both directions must stay in step.
                    ret = Common.Enums.ApiEnumMapping.MapVerticalAlignToApi(hpdObject.VAlign);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
                return ret;
            }
            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    if (hpdObject.Default || !hpdObject.ShowInnerNote) { throw new Exceptions.PropertyIsNotEnabledException(NotEnabledOnDefaultsNInnerNote); }

                    HPG.Renderables.Nailboard.VAlignEnum oldValue = hpdObject.VAlign;
                    HPG.Renderables.Nailboard.VAlignEnum newValue = Common.Enums.ApiEnumMapping.MapVerticalAlignToHpd(value);
                    PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("VAlign");
                    propertyInfo.SetValue(hpdObject, newValue);
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        #endregion

        #region InnerNoteOffset

        /// <inheritdoc cref="BaseOccurrence.Properties"/>
        /// <remarks>
        /// Thrown if HPD API is not initialized.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> does not exist.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> is deleted from this document.
        /// </remarks>
        /// <remarks>
        /// Thrown if property is not enabled or property's value could not be translated to an API object.
        /// </remarks>
        /// <exception cref="Exceptions.PropertyIsNotEnabledException">
        /// Thrown if a property is not enabled keeping in view the value of related properties.
        /// </exception>
        /// <remarks>
        /// Thrown if changing the property fails due to internal reasons like inability to create commands.
        /// </remarks>
        public LengthProperty InnerNoteOffset
        {
            get
            {
                LengthProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    if (hpdObject.Default || !hpdObject.ShowInnerNote) { throw new Exceptions.PropertyIsNotEnabledException(NotEnabledOnDefaultsNInnerNote); }
                    result = new LengthProperty(hpdObject.VAlignOffset);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
                return result;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    if (hpdObject.Default || !hpdObject.ShowInnerNote) { throw new Exceptions.PropertyIsNotEnabledException(NotEnabledOnDefaultsNInnerNote); }

                    HCore.Props.ValueHolder oldValue = hpdObject.VAlignOffset;
                    // The length wrapper supplies a core value holder, keeping units with the
                    // value instead of a bare number.
                    HCore.Props.ValueHolder newValue = value.GetValueHolder();
                    PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("VAlignOffset");
                    propertyInfo.SetValue(hpdObject, newValue);
                    string context;
                    var customAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        context = string.Empty;
                    }
                    else
                    {
                        context = propertyInfo.Name;
                    }

                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, context);

                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        #endregion
        #endregion

        #region ShowWire

        /// <inheritdoc cref="BaseOccurrence.Properties"/>
        /// <remarks>
        /// Thrown if HPD API is not initialized.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> does not exist.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> is deleted from this document.
        /// </remarks>
        /// <remarks>
        /// Thrown if property is not enabled or property's value could not be translated to an API object.
        /// </remarks>
        /// <exception cref="Exceptions.PropertyIsNotEnabledException">
        /// Thrown if a property is not enabled keeping in view the value of related properties.
        /// </exception>
        /// <remarks>
        /// Thrown if changing the property fails due to internal reasons like inability to create commands.
        /// </remarks>
        public BooleanProperty ShowWireTerminal
        {
            get
            {
                BooleanProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    result = new BooleanProperty(hpdObject.ShowWireTerminal);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
                return result;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // The visibility flag may be changed only when a wire terminal is attached;
                    // reading it has no such condition.
                    if (hpdObject.WireTerminal == null) { throw new Exceptions.PropertyIsNotEnabledException(SettableIfWireTerminal); }
                    bool oldValue = hpdObject.ShowWireTerminal;
                    bool newValue = (bool)value.Value;
                    PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("ShowWireTerminal");
                    propertyInfo.SetValue(hpdObject, newValue);
                    string context;
                    var customAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        context = string.Empty;
                    }
                    else
                    {
                        context = propertyInfo.Name;
                    }

                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, context);

                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        #endregion
        #endregion End of Persisted Properties

        #region UserDefinedProperties
        /// <inheritdoc/>
        /// <remarks>
        /// Thrown if HPD API is not initialized.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> does not exist.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> is deleted from this document.
        /// </remarks>
        /// <remarks>
        /// Thrown if property's value could not be translated to an API object.
        /// </remarks>
        /// <remarks>
        /// Thrown if changing the property fails due to internal reasons like inability to create commands.
        /// </remarks>
        /// <remarks>
        /// Thrown if <paramref name="value"/> is null.
        /// </remarks>
        /// <exception cref="Exceptions.DuplicateUserDefinedPropertyException">
        /// Thrown if a list with this property name and type already exists for this user.
        /// </exception>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                var ret = new BindingList<API.ApiProperties.UserDefinedProperty>();
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // Each call builds a fresh list from the pin's current properties; later edits
                    // to it are not tracked by the pin except through the ListChanged handler
                    // below.
                    ret = new BindingList<API.ApiProperties.UserDefinedProperty>
                        (hpdObject.Properties.Select(p => new API.ApiProperties.UserDefinedProperty(p.PropertyName, p.CreateApiProperty())).ToList());
                    ret.RaiseListChangedEvents = true;
                    // Adding, removing or changing items in the returned list runs
                    // ChangeUserDefinedProperties, so edits to the list are applied back to the
                    // pin.
                    ret.ListChanged += new ListChangedEventHandler(ChangeUserDefinedProperties);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
                return ret;
            }
            set
            {
                try
                {
                    // Rejects the whole list before touching the pin when two entries share both
                    // name and property type; the same name with a different type is allowed. The
                    // check counts pairs, so a list of n entries costs n squared comparisons.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new Exceptions.DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    // The duplicate check runs before access begins, so a rejected list never
                    // reaches the core object and leaves its properties unchanged.
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    HCore.Props.Collections.PropertyList newValue = new HCore.Props.Collections.PropertyList();
                    newValue.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    // This reference is the pin itself, not a snapshot, so the previous property
                    // list is replaced outright and no undo command is recorded for it, unlike the
                    // other setters.
                    var oldValue = hpdObject as HPD.Occurrences.BaseOccurrence;
                    oldValue.Properties = newValue;
                    // After the property list is swapped, listeners get a PropGrid_Update event naming the
                    // parent organizer and "Properties", so they can refresh.
                    HCommon.Singleton<HCore.Events.EventProvider>.Instance.Invoke(HCore.Events.NamedEvents.PropGrid_Update, null,
                        new object[] { oldValue?.ParentOrganizer, "Properties" });
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }
        #endregion

        #region     NailBoard properties

        /// <inheritdoc cref="OccBaseNailboard.Width_VH"/> 
        /// <remarks>
        /// Thrown if HPD API is not initialized.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> does not exist.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> is deleted from this document.
        /// </remarks>
        /// <remarks>
        /// Thrown if property is not enabled or property's value could not be translated to an API object.
        /// </remarks>
        /// <exception cref="Exceptions.PropertyIsNotEnabledException">
        /// Thrown if a property is not enabled keeping in view the value of related properties.
        /// </exception>
        /// <remarks>
        /// Thrown if changing the property fails due to internal reasons like inability to create commands.
        /// </remarks>
        /// <remarks>
        /// Thrown if <paramref name="value"/> is null.
        /// </remarks>
        public override LengthProperty LineThickness
        {
            get
            {
                LengthProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // Reads the core width value; the public name LineThickness differs from the
                    // core name Width_VH used in the setter's reflection lookup.
                    result = new LengthProperty(hpdObject.Width_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
                return result;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    HCore.Props.ValueHolder oldValue = hpdObject.Width_VH;
                    HCore.Props.ValueHolder newValue = value.GetValueHolder();
                    PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("Width_VH");
                    propertyInfo.SetValue(hpdObject, newValue);
                    string context;
                    var customAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        context = string.Empty;
                    }
                    else
                    {
                        context = propertyInfo.Name;
                    }

                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, context);

                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <inheritdoc cref="OccBaseNailboard.Color"/> 
        public override ColorProperty Color
        {
            get
            {
                ColorProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    result = new ColorProperty(hpdObject.Color);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
                return result;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    HMS.FlexColor oldValue = hpdObject.Color;
                    // Unboxes as a System.Drawing.Color and wraps it in a new core colour.
                    HMS.FlexColor newValue = new HMS.FlexColor((System.Drawing.Color)value.Value);
                    PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("Color");
                    propertyInfo.SetValue(hpdObject, newValue);
                    string context;
                    var customAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        context = string.Empty;
                    }
                    else
                    {
                        context = propertyInfo.Name;
                    }

                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, context);

                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <inheritdoc cref="OccBaseNailboard.AvoidApplyDisplayConfiguration"/> 
        public BooleanProperty AvoidDisplayConfiguration
        {
            get
            {
                BooleanProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    result = new BooleanProperty(hpdObject.AvoidApplyDisplayConfiguration);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
                return result;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    bool oldValue = hpdObject.AvoidApplyDisplayConfiguration;
                    bool newValue = (bool)value.Value;
                    PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("AvoidApplyDisplayConfiguration");
                    propertyInfo.SetValue(hpdObject, newValue);
                    string context;
                    var customAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        context = string.Empty;
                    }
                    else
                    {
                        context = propertyInfo.Name;
                    }

                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, context);

                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <inheritdoc cref="BaseNbPin.Size"/> 
        public LengthProperty Size
        {
            get
            {
                LengthProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    result = new LengthProperty(hpdObject.Size_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
                return result;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    HCore.Props.ValueHolder oldValue = hpdObject.Size_VH;
                    HCore.Props.ValueHolder newValue = value.GetValueHolder();
                    PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("Size_VH");
                    propertyInfo.SetValue(hpdObject, newValue);
                    string context;
                    var customAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        context = string.Empty;
                    }
                    else
                    {
                        context = propertyInfo.Name;
                    }

                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, context);

                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <inheritdoc cref="BaseNbPin.ConnectorName"/> 
        public TextProperty RefDes
        {
            get
            {
                TextProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // Read-only; maps the core connector name to the public RefDes name.
                    result = new TextProperty(hpdObject.ConnectorName);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
                return result;
            }
        }

        /// <inheritdoc/>
        /// <remarks>
        /// Thrown if HPD API is not initialized.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> does not exist.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> is deleted from this document.
        /// </remarks>
        /// <remarks>
        /// Thrown if property is not enabled or property's value could not be translated to an API object.
        /// </remarks>
        /// <exception cref="Exceptions.PropertyIsNotEnabledException">
        /// Thrown if a property is not enabled keeping in view the value of related properties.
        /// </exception>
        public LengthProperty CavitySize
        {
            get
            {
                LengthProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    result = new LengthProperty(hpdObject.CavitySize);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
                return result;
            }
        }

        ///<inheritdoc/>
        /// <remarks>
        /// Thrown if HPD API is not initialized.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> does not exist.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> is deleted from this document.
        /// </remarks>
        /// <remarks>
        /// Thrown if property is not enabled or property's value could not be translated to an API object.
        /// </remarks>
        /// <exception cref="Exceptions.PropertyIsNotEnabledException">
        /// Thrown if a property is not enabled keeping in view the value of related properties.
        /// </exception>
        public BooleanProperty IsFlat
        {
            get
            {
                BooleanProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // Flat and grouped states come from IsFlatPin and IsSuperPin, the same flags
                    // that disable Defaults.
                    result = new BooleanProperty(hpdObject.IsFlatPin);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
                return result;
            }
        }
        /// <inheritdoc/> 
        /// <remarks>
        /// Thrown if HPD API is not initialized.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> does not exist.
        /// </remarks>
        /// <remarks>
        /// Thrown if HPD occurrence with this <see cref="API.ApiObject.Id"/> is deleted from this document.
        /// </remarks>
        /// <remarks>
        /// Thrown if property is not enabled or property's value could not be translated to an API object.
        /// </remarks>
        /// <exception cref="Exceptions.PropertyIsNotEnabledException">
        /// Thrown if a property is not enabled keeping in view the value of related properties.
        /// </exception>
        public BooleanProperty IsGrouped
        {
            get
            {
                BooleanProperty result;
                try
                {
                    var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    result = new BooleanProperty(hpdObject.IsSuperPin);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception);
                }
                return result;
            }
        }
        #endregion

        /// <summary>
        /// The pin is bound by ID only; the core object is looked up again on every access.
        /// </summary>
        internal OccNbPin(string id) : base(id) { }

        /// <summary>
        /// Resolves the live pin behind this wrapper by its stored ID; every getter and setter
        /// starts here, so each access rechecks API state, existence and registration instead of
        /// caching the object.
        /// </summary>
        internal new HPD.Occurrences.Nailboard.OccNPin HpdAccessBegin(Common.Enums.ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The lookup returns null both when no occurrence has this ID and when the occurrence
            // is not an OccNPin; both cases end in the same ObjectInvalidException.
            var hpdObject = HPD.SelfControler<HPD.Occurrences.BaseOccurrence>.FindInstance(_ID) as HPD.Occurrences.Nailboard.OccNPin;

            if (hpdObject == null)
            {
                throw new Exceptions.ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.");
            }

            var occurrence = hpdObject as HPD.Occurrences.BaseOccurrence;

            // A pin no longer registered with its parent organizer counts as deleted, except
            // static nail occurrences, which pass even when unregistered.
            if (hpdObject != null && !occurrence.ParentOrganizer.IsOccRegistered(occurrence)
                && !(occurrence is HPD.Occurrences.Nailboard.OccBaseNailStatic))
            {
                throw new Exceptions.OccurrenceDeletedException($"Occurrence ({_ID}) is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Copies the core object's ID back after each access, so if the core object's ID changes
        /// during an edit, later calls still find the same pin.
        /// </summary>
        internal new void HpdAccessEnd(HPD.Occurrences.Nailboard.OccNPin hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
