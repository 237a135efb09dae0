namespace QUADATO.Harness.API.Occurrences.CableDrawing;

using System;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore;
using API.Common;
using API.Common.Enums;
using API.Exceptions;
using API.Internal;
using QUADATO.Harness.API.Internal;

/// <summary>
/// 2D Symbol for cable drawing renderer. These occurrences are only for visualization purposes.
/// </summary>
public class OccCdLabelSymbol : BaseCdPartSymbol
{
    #region Constructors

    internal OccCdLabelSymbol(string id) : base(id) { }

    #endregion

    #region Other Members

    /// <summary>
    /// Gets the part on which the label is tied to.
    /// </summary>
    /// <exception cref="ApiOccurrenceDeletedException">Thrown if the occurrence does not exist.</exception>
    public override BaseCdOccurrence Part => Parents.OfType<OccCdLabel>().FirstOrDefault();

    #endregion Other Members

    #region Properties

    /// <summary>
    /// Gets or sets user defined properties.
    /// </summary>
    /// <exception cref="ApiNotInitialisedException">Thrown if the API was not initialised. See <see cref="HpdApi.Initialize(ApiInitializationOptions)"/>.</exception>
    /// <exception cref="ApiOccurrenceDeletedException">Thrown if the occurrence does not exist.</exception>
    /// <exception cref="ApiUserDefinedPropertyDuplicateException">Thrown if a user defined property is duplicated.</exception>
    public override System.Collections.Generic.IList<ApiProperties.UserDefinedProperty> UserDefinedProperties
    {
        get
        {
            // Starts empty so the variable is assigned before the try; every exit from the try
            // either replaces it or throws.
            System.ComponentModel.BindingList<ApiProperties.UserDefinedProperty> udpList = new();
            try
            {
                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                // Each call builds a fresh list from the current hpd properties, so edits to a
                // list obtained earlier are not seen in lists read later.
                udpList = new(hpdObject.Properties.Select(p => new ApiProperties.UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());

                udpList.RaiseListChangedEvents = true;
                // Edits made to the returned list are passed back through
                // ChangeUserDefinedProperties, so the caller can change properties without
                // assigning the setter.
                udpList.ListChanged += this.ChangeUserDefinedProperties;
                HpdAccessEnd(hpdObject);
            }
            catch (System.Exception ex)
            {
                // All failures, including the state and deletion checks in HpdAccessBegin, reach
                // the caller as API exceptions.
                throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }

            return udpList;
        }
        set
        {
            try
            {
                // Duplicates need the same name and the same property type; the same name with
                // different types is allowed. The check runs before any hpd access, so a rejected
                // list leaves the object unchanged.
                if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    throw new API.Exceptions.DuplicateUserDefinedPropertyException("Property with this name and type already exists.");

                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                var props = new PropertyList();
                // The whole list replaces the existing properties; anything left out of the value
                // is dropped.
                props.AddRange((value.ToList()).Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                hpdObject.Properties = props;

                // The change event is raised after the assignment so listeners see the new list.
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdObject.ParentOrganizer, "Properties");
                HpdAccessEnd(hpdObject);
            }
            catch (System.Exception ex)
            {
                throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
    }

    #endregion Properties    

    //Doc Type independent code
    #region API_DOCTYPE_DEPENDENT_INTERNAL_FUNCTIONS

    /// <summary>
    /// Begins access to hpd-side object.
    /// </summary>
    ///<param name="dataRequest">Define the data request type.</param> 
    internal QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNLabelSymbol HpdAccessBegin(ApiDataReaderRequest dataRequest)
    {
        // Every access checks the API state first, so no lookup runs before initialisation.
        if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

        //OccCdLabelSymbol
        QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNLabelSymbol hpdObject =
            SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(base._ID)
                as QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNLabelSymbol;

        if (hpdObject is null)
            throw new ObjectInvalidException("Occurrence with this ID (" + base._ID + ") does not exist.");

        // The object must still be registered with its organizer; static nail occurrences are let
        // through even when not registered.
        if (hpdObject is not null)
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject) && !(hpdObject is QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailStatic))
                throw new OccurrenceDeletedException("Occurrence (" + base._ID + ") is deleted from this document. It is no more valid.");

        return hpdObject;
    }

    /// <summary>
    /// Ends access to hpd-side object.
    /// </summary>
    ///<param name="hpdObject">The Hpd's occCDLabelSymbol object.</param> 
    internal void HpdAccessEnd(QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNLabelSymbol hpdObject)
    {
        // Copies the hpd ID back, keeping the stored ID in step with the hpd object.
        if (hpdObject is not null)
            base._ID = hpdObject.ID;
    }

    #endregion
}
