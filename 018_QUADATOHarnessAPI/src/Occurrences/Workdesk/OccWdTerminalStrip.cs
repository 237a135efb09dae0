/*
 * Wraps one terminal strip occurrence of the core model behind the IOccTerminalStrip interface,
 * and finds it by its string ID. To change which terminals belong to the strip, the work is handed
 * to the terminal itself. Wire harness, cable unit, position, rotation and user-defined properties
 * go through shared helper methods. QuadatoExport and Selectable follow one pattern:
 * HpdAccessBegin finds and checks the core OccTerminalStrip, the value is read or written by
 * reflection with old and new values passed to InvokePropertyStorageCommand, and HpdAccessEnd
 * refreshes _ID.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Reflection;
using hpdapi = QUADATO.Harness.ProjectCore.Occurrences.Designer;
using IOccTerminal = QUADATO.Harness.API.Occurrences.Interfaces.IOccTerminal;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// This occurrence represents an instance of a <see cref="hpdapi.OccTerminalStrip"/> inside a cable harness.
    /// </summary>
    public class OccWdTerminalStrip : BaseWdOccurrence, IOccTerminalStrip
    {
        /// <summary>
        /// The strip stores no terminals itself; after rejecting a null terminal, it passes itself
        /// to the terminal's AddTerminalToTerminalStrip.
        /// </summary>
        public void AddTerminal(IOccTerminal terminal)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new[] { terminal });
                terminal.AddTerminalToTerminalStrip(this);
            }
            catch (Exception ex)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Returns the terminal's own result for detaching from this strip. A null terminal fails
        /// validation, and that exception is rethrown through the resolver.
        /// </summary>
        public bool RemoveTerminal(IOccTerminal terminal)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new[] { terminal });
                return terminal.RemoveTerminalFromTerminalStrip(this);
            }
            catch (Exception ex)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <inheritdoc cref="IOccurrence.UserDefinedProperties"/>
        public override IList<ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            get => this.GetUserDefinedProperties();
            set => this.SetUserDefinedProperties(value);
        }

        /// <inheritdoc cref="IWireHarnessAddable.WireHarness"/>
        public IOccWireHarness WireHarness
        {
            get => this.GetWireHarness();
            set => this.SetWireHarness(value);
        }

        /// <inheritdoc cref="ICableUnitAddable.CableUnit"/>
        public IOccCableUnit CableUnit
        {
            // Cable unit can only be read from this side, while WireHarness above can also be set.
            get => this.GetCableUnit();
        }

        /// <summary>
        /// Gets or sets a value indicating whether this occurrence of a terminal strip should be exported out.
        /// </summary>
        public BooleanProperty QuadatoExport
        {
            get
            {
                BooleanProperty retValue;
                try
                {
                    // The API name QuadatoExport reads and writes the core P8Exportable flag.
                    hpdapi.OccTerminalStrip hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    /**/
                    retValue = new BooleanProperty(hpdObj.P8Exportable);
                    /**/
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retValue;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    // get instance
                    hpdapi.OccTerminalStrip hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    /**/
                    bool oldPropertyValue = hpdObj.P8Exportable;
                    // assign new value
                    bool newPropertyValue = (bool)value.Value;
                    // The old value was read before this reflection write on the literal name
                    // P8Exportable. The empty string is passed as the last argument below when the
                    // core property has no EditorAttribute.
                    PropertyInfo propertyInfo = hpdObj.GetType().GetProperty("P8Exportable");
                    propertyInfo.SetValue(hpdObj, newPropertyValue);
                    // invoke and execute command
                    object[] selfAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string propertyName = propertyInfo.Name;
                    if (selfAttributes == null || selfAttributes.Length == 0)
                    {
                        propertyName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObj, propertyInfo.Name, oldPropertyValue, newPropertyValue, propertyName);
                    /**/
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether an object can receive interactions from the mouse.
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty retValue;
                try
                {
                    hpdapi.OccTerminalStrip hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    /**/
                    retValue = new BooleanProperty(hpdObj.Selectable);
                    /**/
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retValue;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    // get instance
                    hpdapi.OccTerminalStrip hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    /**/
                    bool oldPropertyValue = hpdObj.Selectable;
                    // assign new value
                    bool newPropertyValue = (bool)value.Value;
                    // Uses the same write sequence as QuadatoExport, aimed at the core Selectable
                    // flag.
                    PropertyInfo propertyInfo = hpdObj.GetType().GetProperty("Selectable");
                    propertyInfo.SetValue(hpdObj, newPropertyValue);
                    // invoke and execute command
                    object[] selfAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string propertyName = propertyInfo.Name;
                    if (selfAttributes == null || selfAttributes.Length == 0)
                    {
                        propertyName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObj, propertyInfo.Name, oldPropertyValue, newPropertyValue, propertyName);
                    /**/
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <inheritdoc cref="ITranslatable.Position"/>
        public TransformProperty<LengthProperty> Position
        {
            get => this.GetPosition();

            set
            {
                // Position and Rotation reject null and call their helpers outside any try, so
                // these exceptions are not passed through the resolver.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetPosition(value);
            }
        }

        /// <inheritdoc cref="IRotateable.Rotation"/>
        public TransformProperty<AngleProperty> Rotation
        {
            get => this.GetRotation();

            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetRotation(value);
            }
        }

        /// <summary>
        /// Only the ID is kept; each access looks the core object up again through HpdAccessBegin.
        /// </summary>
        internal OccWdTerminalStrip(string id) : base(id)
        {
        }

        // Internal methods
        internal hpdapi.OccTerminalStrip HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Checks the API state first, then whether an OccTerminalStrip exists under _ID, then
            // whether its organizer still registers it. The null test must precede the
            // ParentOrganizer access.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.", null);
            }
            // try to get instance
            hpdapi.OccTerminalStrip hpdObj = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as hpdapi.OccTerminalStrip;
            // Both a missing ID and an occurrence of another type end up null here through the
            // 'as' cast.
            if (hpdObj == null)
            {
                throw new Exceptions.ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.");
            }
            // An object that is found but no longer registered counts as deleted from the
            // document.
            if (!hpdObj.ParentOrganizer.IsOccRegistered(hpdObj))
            {
                throw new Exceptions.OccurrenceDeletedException($"Occurrence ({_ID}) is deleted from this document. It is no more valid.");
            }
            return hpdObj;
        }

        /// <summary>
        /// Refreshes _ID from the core object after a successful access; a null argument changes
        /// nothing.
        /// </summary>
        internal void HpdAccessEnd(hpdapi.OccTerminalStrip hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
