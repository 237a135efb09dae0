/*
 * Wraps a label symbol occurrence on the nail board for API callers, holding only its ID and
 * resolving the live core object on every access. HpdAccessBegin checks that the API is
 * initialized, that the ID still resolves to a label symbol and that the occurrence is registered
 * in its organizer. Every property access calls it first and calls HpdAccessEnd afterwards to
 * refresh the stored ID. User defined properties are copied out into a bound list and written back
 * as a whole replacement list, and any exception raised on the way is translated by the exception
 * resolver.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Label symbol in nailboard. Child of a label.
    /// </summary>
    public class OccNbLabelSymbol : BaseNbPartSymbol
    {
        /// <summary>
        /// Gets the object of which this label is a child. Equivalent to parent.
        /// </summary>
        public override BaseNbOccurrence Part => Parents.OfType<OccNbLabel>().FirstOrDefault();

        /// <summary>
        /// Gets or sets the user defined properties.
        /// </summary>
        /// <exception cref="DuplicateUserDefinedPropertyException">the property collection has got duplicated properties which is not permitted at all</exception>
        /// <exception cref="HpdApiNotInitializedException">when the API is not loaded</exception>
        /// <exception cref="ObjectInvalidException">when the object with 'the ID' no longer exists in QUADATO</exception>
        /// <exception cref="OccurrenceDeletedException">when the occurrence is deleted from the document</exception>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Starts empty so the variable has a value before the try block; it is replaced by
                // the copied list once the core object is reached.
                BindingList<UserDefinedProperty> result = new BindingList<UserDefinedProperty>();
                try
                {
                    OccNLabelSymbol hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new BindingList<UserDefinedProperty>(
                        hpdObject.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList()
                        );
                    result.RaiseListChangedEvents = true;
                    // Edits to the returned list are forwarded to ChangeUserDefinedProperties, so
                    // changing the list is how callers change the stored properties.
                    result.ListChanged += ChangeUserDefinedProperties;
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    // Every failure, including the validation exceptions thrown by HpdAccessBegin,
                    // is rethrown as whatever the resolver returns.
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }

            set
            {
                try
                {
                    // An entry counts as a duplicate when another entry has both the same name and
                    // the same runtime property type. Two entries named Width whose properties are
                    // of the same class are rejected, but two Width entries whose properties are
                    // of different classes are kept.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.", null);
                    }

                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    var properties = new PropertyList();
                    properties.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    // The core object's list is replaced whole, not merged, so entries left out of
                    // value are dropped.
                    hpdObject.Properties = properties;

                    // raise appropriate event
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdObject?.ParentOrganizer, nameof(hpdObject.Properties));
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #region Internal-visible Constructor

        internal OccNbLabelSymbol(string id) : base(id)
        {
            
        }

        #endregion
        
        #region helper methods

        internal OccNLabelSymbol HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.", null);
            }

            // The as cast yields null both when the ID is unknown and when it belongs to another
            // kind of occurrence; both cases raise ObjectInvalidException.
            OccNLabelSymbol instance = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNLabelSymbol;
            if (instance is null)
            {
                throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.", null);

            }

            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence baseOccurrence = instance;
            // Occurrences of type OccBaseNailStatic pass even when they are not registered in the
            // organizer.
            if (!(instance is null) && !baseOccurrence.ParentOrganizer.IsOccRegistered(baseOccurrence) &&
                !(baseOccurrence is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException(
                    $"Occurrence ({_ID}) is deleted from this document. It is no more valid.", null);
            }

            return instance;
        }

        internal void HpdAccessEnd(OccNLabelSymbol hpdObject)
        {
            if (!(hpdObject is null))
            {
                _ID = hpdObject.ID;
            }
        }

        #endregion
    }
}
