/*
 * Exposes a resistor symbol occurrence from the core project model through the public API. Each
 * getter and setter first resolves the live core object from the stored _ID through
 * HpdAccessBegin, then reads or writes it, then calls HpdAccessEnd to copy the object's ID back
 * into _ID. User-defined properties are read into a BindingList whose later edits go to
 * ChangeUserDefinedProperties, and they are written by replacing the core property list as a
 * whole. The two boolean flags are written by reflection and then handed, with their old and new
 * values, to InvokePropertyStorageCommand. Every accessor passes failures through
 * ExceptionResolver.ResolveAllExceptions and throws what it returns.
 */
using System;
using System.Linq;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.ApiProperties;
using HpdApi = QUADATO.Harness.API.HpdApi;
using HpdOcc = QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Represents the API wrapper of OccNResistorSymbol object with all properties and methods.
    /// </summary>
    public class OccCdResistorSymbol : BaseCdPartSymbol
    {   
        /// <summary>Creates an instance of API class for currently selected occurrence.</summary>
        internal OccCdResistorSymbol(string id) : base(id) {}

        #region IUserDefinedProperties

        /// <inheritdoc/>
        public override System.Collections.Generic.IList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                System.ComponentModel.BindingList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> udpList = new System.ComponentModel.BindingList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty>();
                try
                {
                    HpdOcc.Drawing.OccNResistorSymbol occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each core property becomes a UserDefinedProperty named by its PropertyName,
                    // with its API-side value built by ApiObjectFactory.CreateApiProperty. The
                    // result is a new list, so adding to it or removing from it does not touch the
                    // core collection directly.
                    udpList = new System.ComponentModel.BindingList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty>(occ.Properties.Select(p => new QUADATO.Harness.API.ApiProperties.UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());

                    udpList.RaiseListChangedEvents = true;
                    // The handler is attached only after the list is filled, so building the list
                    // raises nothing, and only changes the caller makes afterwards reach
                    // ChangeUserDefinedProperties.
                    udpList.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(occ);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
                return udpList;
            }
            set
            {
                try
                {
                    // A name is a duplicate only together with its property type. For example, two
                    // entries named "Length" that both hold the same property class count 2 and
                    // throw, while "Length" as a boolean and "Length" as a string are allowed.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    // The core object is looked up only after the duplicate check passes, so a
                    // rejected list leaves the occurrence unchanged.
                    HpdOcc.Drawing.OccNResistorSymbol occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    HpdOcc.BaseOccurrence hpdOcc = occ;
                    QUADATO.Harness.Core.Props.Collections.PropertyList hpdPropertyList = new QUADATO.Harness.Core.Props.Collections.PropertyList();
                    hpdPropertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    // This replaces the whole set. Properties missing from value are dropped, and
                    // an empty value clears all of them.
                    hpdOcc.Properties = hpdPropertyList;
                    // Raises PropGrid_Update with the occurrence's parent organizer and the member
                    // name "Properties", so listeners can refresh that member after the
                    // replacement.
                    QUADATO.Harness.Common.Singleton<QUADATO.Harness.Core.Events.EventProvider>.Instance.Invoke(QUADATO.Harness.Core.Events.NamedEvents.PropGrid_Update, null, hpdOcc?.ParentOrganizer, "Properties");
                    HpdAccessEnd(occ);
                }
                catch (Exception e)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        #endregion

        /// <summary>Get/set the <see cref="Pins2DVisible"/> property.</summary>
        public QUADATO.Harness.API.ApiProperties.BooleanProperty Pins2DVisible
        {
            get
            {
                QUADATO.Harness.API.ApiProperties.BooleanProperty retValue;
                try
                {
                    HpdOcc.Drawing.OccNResistorSymbol occ = HpdAccessBegin(ApiDataReaderRequest.Common);


                    // The BooleanProperty is built from a copied bool, so changing the returned
                    // object does not write back; only the setter does.
                    retValue = new QUADATO.Harness.API.ApiProperties.BooleanProperty(occ.Pins2DVisible ); 
                    HpdAccessEnd(occ);
                }
                catch (Exception e) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(e); }
                return retValue;
            }
            set
            {
                try
                {
                    // A null value is rejected here, before the core object is looked up or
                    // changed.
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                    HpdOcc.Drawing.OccNResistorSymbol occ = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value is captured before the write so that the storage command
                    // receives both sides of the change.
                    bool oldPins2DVisible = occ.Pins2DVisible;

                    // set value in object
                    bool v = (bool)value.Value;
                    // The cast just above throws if value.Value is not a boxed bool. The
                    // PropertyInfo is fetched so that the same member supplies the write, the
                    // attribute check and the name passed on below.
                    System.Reflection.PropertyInfo pi = occ.GetType().GetProperty(nameof(occ.Pins2DVisible));
                    pi.SetValue(occ, v);

                    // Inherited EditorAttribute declarations count as well, because the inherit
                    // argument is true.
                    object[] propertyAttributes = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string nameOfProperty = pi.Name;
                    if (propertyAttributes == null || propertyAttributes.Length == 0)
                    {
                        // property is not visible in UI.
                        nameOfProperty = string.Empty;
                    }

                    // For example, turning the flag from true to false passes the core object,
                    // "Pins2DVisible", true, false, and either the same name or an empty one,
                    // depending on the attribute check.
                    InvokePropertyStorageCommand(occ, pi.Name, oldPins2DVisible, v, nameOfProperty);
                    HpdAccessEnd(occ);

                }
                catch (Exception e) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(e); }
            }
        }
/// <summary>Get/set the <see cref="WireSymbol"/> property.</summary>
        public QUADATO.Harness.API.ApiProperties.BooleanProperty WireSymbol
        {
            get
            {
                QUADATO.Harness.API.ApiProperties.BooleanProperty retValue;
                try
                {
                    HpdOcc.Drawing.OccNResistorSymbol occ = HpdAccessBegin(ApiDataReaderRequest.Common);


                    // The API name WireSymbol maps to the core member WireSymbolsVisible.
                    retValue = new QUADATO.Harness.API.ApiProperties.BooleanProperty(occ.WireSymbolsVisible ); 
                    HpdAccessEnd(occ);
                }
                catch (Exception e) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(e); }
                return retValue;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                    HpdOcc.Drawing.OccNResistorSymbol occ = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value is kept for the storage command, the same way as in the
                    // Pins2DVisible setter.
                    bool oldWireSymbol = occ.WireSymbolsVisible;

                    // set value in object
                    bool v = (bool)value.Value;
                    System.Reflection.PropertyInfo pi = occ.GetType().GetProperty(nameof(occ.WireSymbolsVisible));
                    pi.SetValue(occ, v);

                    object[] propertyAttributes = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string nameOfProperty = pi.Name;
                    if (propertyAttributes == null || propertyAttributes.Length == 0)
                    {
                        // property is not visible in UI.
                        nameOfProperty = string.Empty;
                    }

                    // The member name passed here is "WireSymbolsVisible", not the API name
                    // "WireSymbol".
                    InvokePropertyStorageCommand(occ, pi.Name, oldWireSymbol, v, nameOfProperty);
                    HpdAccessEnd(occ);

                }
                catch (Exception e) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(e); }
            }
        }

        #region IPartOfCoreOccurrence

        /// <inheritdoc/>
        public override BaseCdOccurrence Part => Parents.OfType<OccCdResistor>().FirstOrDefault();

        /// <inheritdoc/>
        internal HpdOcc.Drawing.OccNResistorSymbol HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Lookups are refused unless the API singleton reports the Initialized state.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // The "as" cast gives null both when no occurrence has this ID and when the one found
            // is not a resistor symbol, so both cases throw ObjectInvalidException.
            HpdOcc.Drawing.OccNResistorSymbol hpdObject = ProjectCore.SelfControler<HpdOcc.BaseOccurrence>.FindInstance(_ID) as HpdOcc.Drawing.OccNResistorSymbol;
            if (hpdObject == null)
                throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.");

            var bo = (HpdOcc.BaseOccurrence)hpdObject;
            // An occurrence that its parent organizer no longer registers counts as deleted.
            // Static nail occurrences are exempt from this check.
            if (hpdObject != null && !bo.ParentOrganizer.IsOccRegistered(bo) && !(bo is HpdOcc.Nailboard.OccBaseNailStatic))
                throw new OccurrenceDeletedException($"Occurrence ({_ID}) is deleted from this document. It is no more valid.");

            return hpdObject;
        }

        /// <inheritdoc/>
        internal void HpdAccessEnd(HpdOcc.Drawing.OccNResistorSymbol hpdObject)
        { 
            // Keeps _ID in step with the ID the core object now reports, so the next
            // HpdAccessBegin looks up that ID.
            if (hpdObject != null)
                _ID = hpdObject.ID;

        }

        #endregion
    }
}
