/*
 * Exposes a nailboard splice symbol occurrence through the API, holding only its ID and resolving
 * the core OccNSpliceSymbol on each access. Every member brackets its work with HpdAccessBegin,
 * which checks the API state and that the occurrence exists and is still registered, and
 * HpdAccessEnd, which refreshes the stored ID. The user-defined properties are read as a bound
 * list and written by replacing the core list. The two visibility flags are written by reflection
 * and then passed with their old and new values to InvokePropertyStorageCommand. All errors are
 * rethrown through ExceptionResolver.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.API.Common;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Define a Nailboard SpliceSymbol
    /// </summary>
    public class OccNbSpliceSymbol : BaseNbPartSymbol
    {
        #region IUserDefinedProperties

        /// <summary>
        /// Gets or sets the user-defined properties of the Nailboard Splice Symbol.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                BindingList<UserDefinedProperty> properties = new BindingList<UserDefinedProperty>();
                try
                {
                    OccNSpliceSymbol occSpliceSymbolHpd = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Wraps each core property by its PropertyName, with the value built by
                    // ApiObjectFactory, in a list that is new on each get.
                    properties = new BindingList<UserDefinedProperty>(occSpliceSymbolHpd.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());
                    properties.RaiseListChangedEvents = true;
                    // Changes made to the returned list are routed to ChangeUserDefinedProperties
                    // through ListChanged.
                    properties.ListChanged += ChangeUserDefinedProperties;

                    HpdAccessEnd(occSpliceSymbolHpd);

                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return properties;
            }

            set
            {
                try
                {
                    // Checked before the core object is fetched, so nothing is written on failure.
                    // Entries clash only when name and property type both match: two "Color"
                    // entries of one type throw, "Color" with two different types is allowed.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    var occSpliceSymbolHpd = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var propList = new PropertyList();
                    propList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    // Replaces the whole list, then raises PropGrid_Update for the parent
                    // organizer with "Properties".
                    occSpliceSymbolHpd.Properties = propList;
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, occSpliceSymbolHpd.ParentOrganizer, "Properties");
                    HpdAccessEnd(occSpliceSymbolHpd);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        #endregion

        #region Constructor

        internal OccNbSpliceSymbol(string id) : base(id)
        {
        }

        #endregion

        #region HpdAccesses

        internal OccNSpliceSymbol HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // An unknown ID and an occurrence of another type both become null through the as-cast
            // and end in ObjectInvalidException.
            var occSpliceSymbol = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNSpliceSymbol;

            if (null == occSpliceSymbol)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence bocc = occSpliceSymbol;

            // A found object that is not registered with its parent organizer is treated as
            // deleted; OccBaseNailStatic objects are exempt.
            if (occSpliceSymbol != null && !bocc.ParentOrganizer.IsOccRegistered(bocc) && !(bocc is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return occSpliceSymbol;
        }

        internal void HpdAccessEnd(OccNSpliceSymbol hpdObject)
        {
            // Stores the core object's current ID for the next lookup; a null argument leaves _ID
            // as it is.
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Specifies whether to display wire symbols in 2D.
        /// </summary>
        public BooleanProperty Pins2DVisible
        {
            get
            {
                BooleanProperty pins2DVisible;
                try
                {
                    OccNSpliceSymbol occNSpliceSymbolHpd = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The core flag is wrapped in a new BooleanProperty, which holds the value
                    // read at this moment.
                    pins2DVisible = new BooleanProperty(occNSpliceSymbolHpd.Pins2DVisible);
                    HpdAccessEnd(occNSpliceSymbolHpd);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return pins2DVisible;
            }
            set
            {
                try
                {
                    // A null value throws here, before the core object is looked up.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccNSpliceSymbol occNSpliceSymbolHpd = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value is read before SetValue overwrites it, since both states go to
                    // InvokePropertyStorageCommand.
                    var oldState = occNSpliceSymbolHpd.Pins2DVisible;
                    var newState = (bool)value.Value;

                    var propertyInformation = occNSpliceSymbolHpd.GetType().GetProperty("Pins2DVisible");
                    // The flag is set by reflection on the property named "Pins2DVisible", and the
                    // same PropertyInfo supplies the name and attributes used below.
                    propertyInformation.SetValue(occNSpliceSymbolHpd, newState);

                    var editor = propertyInformation.GetCustomAttributes(typeof(EditorAttribute), true);
                    string editorName = propertyInformation.Name;
                    // editorName is the property name when the property or an inherited
                    // declaration carries an EditorAttribute, and an empty string otherwise.
                    if (editor == null || editor.Length == 0)
                    {
                        editorName = string.Empty;
                    }
                    // Runs after the new value is already set on the core object.
                    InvokePropertyStorageCommand(occNSpliceSymbolHpd, propertyInformation.Name,
                        oldState, newState, editorName);

                    HpdAccessEnd(occNSpliceSymbolHpd);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Specifies whether to display wire symbols.
        /// </summary>
        public BooleanProperty WireSymbol
        {
            get
            {
                BooleanProperty wireSymbol;
                try
                {
                    OccNSpliceSymbol occNSpliceSymbolHpd = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Reads WireSymbolsVisible from the core object; the API name differs from the
                    // core property name.
                    wireSymbol = new BooleanProperty(occNSpliceSymbolHpd.WireSymbolsVisible);
                    HpdAccessEnd(occNSpliceSymbolHpd);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return wireSymbol;
            }
            set
            {
                try
                {
                    // Rejects a null value before any lookup.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccNSpliceSymbol occNSpliceSymbolHpd = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Captured before the reflective write below, so the storage command gets the
                    // real previous state.
                    var oldState = occNSpliceSymbolHpd.WireSymbolsVisible;
                    var newState = (bool)value.Value;

                    // Looks up "WireSymbolsVisible", the core name, not the API name WireSymbol.
                    var propertyInformation = occNSpliceSymbolHpd.GetType().GetProperty("WireSymbolsVisible");
                    propertyInformation.SetValue(occNSpliceSymbolHpd, newState);

                    var editor = propertyInformation.GetCustomAttributes(typeof(EditorAttribute), true);
                    string editorName = propertyInformation.Name;
                    // Without an EditorAttribute the editor name passed on is empty; with one it
                    // is the property name.
                    if (editor == null || editor.Length == 0)
                    {
                        editorName = string.Empty;
                    }
                    InvokePropertyStorageCommand(occNSpliceSymbolHpd, propertyInformation.Name,
                        oldState, newState, editorName);

                    HpdAccessEnd(occNSpliceSymbolHpd);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        #region IBaseNbPartSymbol
        /// <summary>
        /// Gets part of symbol.
        /// </summary>
        public override BaseNbOccurrence Part
        {
            get
            {
                // Returns the first parent that is an OccNbSplice, or null when no parent is.
                return Parents.OfType<OccNbSplice>().FirstOrDefault();
            }
        }
        #endregion

        #endregion
    }
}
