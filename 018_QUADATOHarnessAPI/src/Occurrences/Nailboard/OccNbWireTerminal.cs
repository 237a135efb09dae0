using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props.Collections;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// This is a class that holds the information about the Nailboard Wire Terminal.
    /// </summary>
public   class OccNbWireTerminal : BaseNbOccurrence
{
#       region Base class properties
        #region Occurrence Name
        ///<summary>
        /// Gets and sets the name of the occurrence.
        ///</summary>
        ///<exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">When object is no more valid.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">When occurrence is deleted.</exception>
        /// <exception cref="ArgumentNullException"> Throws if argument is null</exception>
        /// <exception cref="Exception">General Exception</exception> 
        public override TextProperty Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                // Only the wrapper is checked for null; SetName in the base class decides what to
                // do with the text it holds.
                Validations.ValidateNonNullArgument(() => new TextProperty[] {value});

                this.SetName(value);
            }
        }
        #endregion

        #region UserDefinedProperties
        ///<summary>
        ///Gets or sets the collection of User Defined Properties on the Occurrence.
        ///</summary>
        ///<remarks>
        ///<para>To set the value of a User Defined Property on an Occurrence, first obtain the collection of User Defined Properties from the Occurrence.
        ///Then identify the User Defined Property supplied by the client to the API. 
        ///Next set the value on that User Defined Property and then apply the collection to the Occurrence.
        /// </para>
        ///</remarks>
        ///<exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">When object is no more valid.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">When occurrence is deleted.</exception>
        /// <exception cref="ArgumentNullException"> Throws if argument is null</exception>
        /// <exception cref="Exception">General Exception</exception>  
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                BindingList<UserDefinedProperty> udProps = new BindingList<UserDefinedProperty>();
                try
                {
                    // Reads need a live OccNWireTerminal. A deleted terminal, or an ID that
                    // resolves to some other type, throws before any property is read.
                    OccNWireTerminal occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    udProps = new BindingList<UserDefinedProperty>(occurrence.
                                                                    Properties.
                                                                    Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());

                    udProps.RaiseListChangedEvents = true;
                    // Edits made to the returned list reach the terminal only through
                    // ChangeUserDefinedProperties; the list is a copy built for this call.
                    udProps.ListChanged += ChangeUserDefinedProperties;

                    HpdAccessEnd(occurrence);
                }
                catch (Exception e)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
                return udProps;
            }
            set
            {
                try
                {
                    // Entries count as duplicates only when both the name and the property type
                    // match, so one name used with two types is allowed.
                    var areDuplicates = value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1);

                    if (areDuplicates)
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    OccNWireTerminal occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    
                    PropertyList properties = new PropertyList();
                    // Assigning replaces every user-defined property on the terminal. Entries left
                    // out of value are dropped, and an empty list removes them all.
                    properties.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    
                    occurrence.Properties = properties;
                    // The change is announced through the PropGrid_Update event only; no undo
                    // command is recorded for this assignment.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null,
                        new object[] {occurrence.ParentOrganizer, "Properties"});

                    HpdAccessEnd(occurrence);
                }
                catch (Exception e)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        #endregion

#       endregion
        
#       region Internal methods
        //----------------------------------------------------------------------------------
        //  Internal Methods
        //----------------------------------------------------------------------------------
        ///<summary>
        /// This method looks up the hpd occurrence by the API representation's occurrence Id and returns it. 
        /// </summary>
        /// <param name="dataRequest">The kind of data access requested.</param>
        ///<exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">When object is no more valid.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">When occurrence is deleted.</exception>
        ///<returns>The occurrence object of hpd.</returns>
        internal OccNWireTerminal HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            OccNWireTerminal hpdObject = BaseOccurrence.FindInstance(_ID) as OccNWireTerminal;

            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // The same deletion rule applies as for text: an unregistered occurrence is valid only
            // if it is an OccBaseNailStatic.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject) && !(hpdObject is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            else
            {
                return hpdObject;
            }
        }

        ///<summary>
        /// This method assigns the metod paramter hpd occurrence as the new Id of the API representation.
        /// </summary>
        /// <param name="hpdObject">The hpd occurrence object to be assigned as new Id of the API representation.</param>
        internal void HpdAccessEnd(OccNWireTerminal hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
        //----------------------------------------------------------------------------------
        //  Internal Constructors
        //----------------------------------------------------------------------------------

        // <summary>
        // This is the constructor method to create an object.
        // </summary>        
        internal OccNbWireTerminal(string id)
            : base(id)
        {
            //Nothing to do.
        }
#       endregion
    }
}
