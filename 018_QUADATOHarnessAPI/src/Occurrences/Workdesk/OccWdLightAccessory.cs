/*
 * Exposes a lighting accessory occurrence of the workdesk through the public API, backed by the
 * project-core OccLightEC found under the _ID this wrapper inherits. Each getter reads one value
 * of that core object between HpdAccessBegin and HpdAccessEnd. HpdAccessBegin checks the API state
 * and that the object exists and is still registered, and HpdAccessEnd copies the object's ID back
 * into _ID. RefDes is the only writable property: its setter assigns the new text through
 * reflection, then passes the old and new values to InvokePropertyStorageCommand. Every exception
 * on these paths is rethrown as whatever ExceptionResolver.ResolveAllExceptions returns for it.
 */
using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Reflection;
using System.ComponentModel;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// This class wraps a lighting accessory occurrence in the workdesk.
    /// </summary>
    public class OccWdLightAccessory : BaseWdAccessoryOccurrence, IOccLightAccessory
    {
        /// <summary>
        /// The collection of all user defined properties associated with this occurrence in the workdesk.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                return this.GetUserDefinedProperties();
            }
            set
            {
                this.SetUserDefinedProperties(value);
            }
        }

        /// <summary>
        /// The reference designation of this device.
        /// </summary>
        public TextProperty RefDes
        {
            get
            {
                TextProperty result;
                try
                {
                    // Nothing is cached in the wrapper, so each read of RefDes looks up the core
                    // object again and returns its current text.
                    OccLightEC hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new TextProperty(hpdObject.RefDes);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception serverException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(serverException, null);
                }
                return result;
            }
            set
            {
                try
                {
                    // The null check sits inside the try, so a null value also reaches the caller
                    // through ExceptionResolver rather than as the validator's raw exception.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccLightEC hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old text is captured before the assignment below, because afterwards the
                    // core property already holds the new text and the storage command needs both.
                    string oldValue = hpdObject.RefDes;
                    // The cast requires the wrapper's Value to be a string or null; any other type
                    // raises InvalidCastException, which the catch then resolves.
                    string newValue = (string)value.Value;
                    // The property is looked up on the runtime type of hpdObject, and this one
                    // PropertyInfo is used both to write the value and to read its attributes.
                    PropertyInfo refDesPropInfo = hpdObject.GetType().GetProperty("RefDes");
                    refDesPropInfo.SetValue(hpdObject, newValue);
                    // The true argument makes the search include EditorAttribute instances
                    // inherited from base declarations of the property.
                    object[] customAttributes = refDesPropInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyDataProviderName = refDesPropInfo.Name;
                    // The provider name is the property name only when an EditorAttribute is
                    // present. For example, with an EditorAttribute on RefDes,
                    // InvokePropertyStorageCommand receives "RefDes" as both property name and
                    // provider name; without one it receives "RefDes" and an empty string.
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        propertyDataProviderName = string.Empty;
                    }
                    // Reached only after SetValue succeeded, so the storage command is given old
                    // and new text for a change that is already applied to the core object; if it
                    // throws, HpdAccessEnd is skipped.
                    this.InvokePropertyStorageCommand(hpdObject, refDesPropInfo.Name, oldValue, newValue, propertyDataProviderName);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception serverException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(serverException, null);
                }
            }
        }

        /// <summary>
        /// The nominal size of the device.
        /// </summary>
        public LengthProperty Size
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccLightEC hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new LengthProperty(hpdObject.Size_VH);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception serverException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(serverException, null);
                }
                return result;
            }
        }
        
        /// <summary>
        /// The additional length which adds on to the nominal length. 
        /// </summary>
        public LengthProperty FixedExtraLength
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccLightEC hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // FixedExtraLength maps to the core value AddOnLength; only that value is
                    // wrapped, and nothing is added to a nominal length here.
                    result = new LengthProperty(hpdObject.AddOnLength);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception serverException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(serverException, null);
                }
                return result;
            }
        }

        /// <summary>
        /// The preferred coating of this device.
        /// </summary>
        public TextProperty PreferredCoating
        {
            get
            {
                TextProperty result;
                try
                {
                    OccLightEC hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // PreferredCoating maps to the core member PreferedPlating, spelled as it
                    // stands there.
                    result = new TextProperty(hpdObject.PreferedPlating);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception serverException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(serverException, null);
                }
                return result;
            }
        }

        /// <summary>
        /// The stripping length of this device.
        /// </summary>
        public LengthProperty StrippingLength
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccLightEC hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new LengthProperty(hpdObject.StripLength);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception serverException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(serverException, null);
                }
                return result;
            }
        }

        /// <summary>
        /// The size of the cavity in case of crimped cables.
        /// </summary>
        public LengthProperty CavitySize
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccLightEC hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new LengthProperty(hpdObject.CavitySize);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception serverException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(serverException, null);
                }
                return result;
            }
        }

        /// <summary>
        /// The nominal current this device is rated for.
        /// </summary>
        public CurrentProperty RatedCurrent
        {
            get
            {
                CurrentProperty result;
                try
                {
                    OccLightEC hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new CurrentProperty(hpdObject.RatedCurrent);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception serverException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(serverException, null);
                }
                return result;
            }
        }

        /// <summary>
        /// The nominal power consumption of this device.
        /// </summary>
        public PowerProperty PowerConsumption
        {
            get
            {
                PowerProperty result;
                try
                {
                    OccLightEC hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // PowerConsumption, like RatedCurrent, has no setter, so these values cannot
                    // be changed through this wrapper.
                    result = new PowerProperty(hpdObject.PowerConsumption);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception serverException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(serverException, null);
                }
                return result;
            }
        }

        internal OccWdLightAccessory(string id) : base(id)
        {
        }

        /// <summary>
        /// Three checks run in order and stop at the first failure: the API state, then whether an
        /// OccLightEC exists under _ID, then whether its ParentOrganizer still registers it. An
        /// object of another type under that ID yields null from the as-cast, so it raises
        /// ObjectInvalidException like a missing one.
        /// </summary>
        internal OccLightEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.", null);
            }
            OccLightEC occLightEC = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccLightEC;
            if (occLightEC == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.", null);
            }
            if (!occLightEC.ParentOrganizer.IsOccRegistered(occLightEC))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.", null);
            }
            return occLightEC;
        }

        /// <summary>
        /// Keeps _ID in step with the core object's ID after each access; a null argument leaves it
        /// as it was.
        /// </summary>
        internal void HpdAccessEnd(OccLightEC hpdObject)
        {
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
    }
}
