/*
 * Exposes a splice symbol occurrence from the core project model through the public API. Each
 * getter and setter resolves the live core object from the stored _ID through HpdAccessBegin,
 * reads or writes it, and then calls HpdAccessEnd to copy the object's ID back into _ID.
 * User-defined properties are read into a BindingList that forwards later edits to
 * ChangeUserDefinedProperties, and they are written by replacing the core property list as a
 * whole. The two boolean flags are set by reflection and then reported with their old and new
 * values to InvokePropertyStorageCommand. Every accessor passes failures through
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
    /// Represents the API wrapper of OccNSpliceSymbol object with all properties and methods.
    /// </summary>
    public class OccCdSpliceSymbol : BaseCdPartSymbol
    {
        /// <summary>Creates an instance of API class for currently selected occurrence.</summary>
        internal OccCdSpliceSymbol(string id) : base(id) {}

        #region IUserDefinedProperties

        /// <inheritdoc/>
        public override System.Collections.Generic.IList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                System.ComponentModel.BindingList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> udpList = new System.ComponentModel.BindingList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty>();
                try
                {
                    HpdOcc.Drawing.OccNSpliceSymbol occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each core property becomes a UserDefinedProperty named by its PropertyName,
                    // with its API value built by ApiObjectFactory.CreateApiProperty. The
                    // BindingList is new, so adding or removing items does not change the core
                    // collection directly.
                    udpList = new System.ComponentModel.BindingList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty>(occ.Properties.Select(p => new QUADATO.Harness.API.ApiProperties.UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());

                    udpList.RaiseListChangedEvents = true;
                    // Subscribed only after the list is filled, so only changes the caller makes
                    // later reach ChangeUserDefinedProperties.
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
                    // Each entry is counted against every entry with the same name and the same
                    // property type. For example, two "Length" entries of one property class count
                    // 2 and throw, while "Length" as a boolean and as a string pass.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    // The lookup follows validation, so a rejected list never touches the
                    // occurrence.
                    HpdOcc.Drawing.OccNSpliceSymbol occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    HpdOcc.BaseOccurrence hpdOcc = occ;
                    QUADATO.Harness.Core.Props.Collections.PropertyList hpdPropertyList = new QUADATO.Harness.Core.Props.Collections.PropertyList();
                    hpdPropertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    // Assigning the new list replaces every existing property. Entries missing
                    // from value disappear, and an empty value clears them all.
                    hpdOcc.Properties = hpdPropertyList;
                    // Raises PropGrid_Update with the parent organizer and the member name
                    // "Properties", so listeners can refresh after the replacement.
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
                    HpdOcc.Drawing.OccNSpliceSymbol occ = HpdAccessBegin(ApiDataReaderRequest.Common);


                    // The returned BooleanProperty is built from a copied bool, so changing it
                    // does not write back without the setter.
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
                    // A null value is rejected before the core object is looked up.
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                    HpdOcc.Drawing.OccNSpliceSymbol occ = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value is read before the write so that the storage command gets both
                    // the old and the new value.
                    bool oldPins2DVisible = occ.Pins2DVisible;

                    // set value in object
                    bool v = (bool)value.Value;
                    // The cast just above throws if value.Value is not a boxed bool. The
                    // PropertyInfo is used for the write, the attribute check and the name passed
                    // on.
                    System.Reflection.PropertyInfo pi = occ.GetType().GetProperty(nameof(occ.Pins2DVisible));
                    pi.SetValue(occ, v);

                    // The true argument makes inherited EditorAttribute declarations count as
                    // well.
                    object[] propertyAttributes = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string nameOfProperty = pi.Name;
                    if (propertyAttributes == null || propertyAttributes.Length == 0)
                    {
                        // property is not visible in UI.
                        nameOfProperty = string.Empty;
                    }

                    // For example, setting the flag from false to true passes the core object,
                    // "Pins2DVisible", false, true, and either that name or an empty one.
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
                    HpdOcc.Drawing.OccNSpliceSymbol occ = HpdAccessBegin(ApiDataReaderRequest.Common);


                    // The API name WireSymbol reads the core member WireSymbolsVisible.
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
                    HpdOcc.Drawing.OccNSpliceSymbol occ = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value is kept for the storage command, as in the Pins2DVisible
                    // setter.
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

                    // The name reported here is "WireSymbolsVisible", the core member, not the API
                    // name.
                    InvokePropertyStorageCommand(occ, pi.Name, oldWireSymbol, v, nameOfProperty);
                    HpdAccessEnd(occ);

                }
                catch (Exception e) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(e); }
            }
        }

        #region IPartOfCoreOccurrence

        /// <inheritdoc/>
        public override BaseCdOccurrence Part => Parents.OfType<OccCdSplice>().FirstOrDefault();

        /// <inheritdoc/>
        internal HpdOcc.Drawing.OccNSpliceSymbol HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // No lookup happens unless the API singleton is in the Initialized state.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // The "as" cast returns null both for an unknown ID and for an occurrence that is not
            // a splice symbol, and both cases throw ObjectInvalidException.
            HpdOcc.Drawing.OccNSpliceSymbol hpdObject = ProjectCore.SelfControler<HpdOcc.BaseOccurrence>.FindInstance(_ID) as HpdOcc.Drawing.OccNSpliceSymbol;
            if (hpdObject == null)
                throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.");

            var bo = (HpdOcc.BaseOccurrence)hpdObject;
            // An occurrence its parent organizer no longer registers is treated as deleted. Static
            // nail occurrences are exempt from this check.
            if (hpdObject != null && !bo.ParentOrganizer.IsOccRegistered(bo) && !(bo is HpdOcc.Nailboard.OccBaseNailStatic))
                throw new OccurrenceDeletedException($"Occurrence ({_ID}) is deleted from this document. It is no more valid.");

            return hpdObject;
        }

        /// <inheritdoc/>
        internal void HpdAccessEnd(HpdOcc.Drawing.OccNSpliceSymbol hpdObject)
        { 
            // Refreshes _ID from the core object so that later lookups use the ID it now reports.
            if (hpdObject != null)
                _ID = hpdObject.ID;

        }

        #endregion
    }
}
