/*
 * Wraps a nailboard node end that is held only by its ID, and exposes its name, user-defined
 * properties and read-only coating and stripping values. Each accessor resolves the live OccNNode
 * through HpdAccessBegin, which checks the API state, existence and registration. It then reads or
 * writes the node and calls HpdAccessEnd to refresh the stored ID. Failures inside the try blocks
 * are passed through ExceptionResolver.ResolveAllExceptions before being rethrown.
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

namespace QUADATO.Harness.API.Occurrences.Nailboard;

/// <summary>
/// Represents a nailboard node end occurrence.
/// </summary>
public abstract class BaseNbNodeEnd : BaseNbOccurrence
{
    /// <summary>
    /// Gets or sets the name of this occurrence. 
    /// </summary>
    public override TextProperty Name
    {
        get => base.Name;
        set
        {
            // Validation runs before SetName; unlike the other setters, this one has no try block
            // or ExceptionResolver step.
            Validations.ValidateNonNullArguments(() => new TextProperty[] { value });
            this.SetName(value);
        }
    }

    /// <summary>
    /// Gets the list of user-defined properties.
    /// </summary>
    public override IList<UserDefinedProperty> UserDefinedProperties
    {
        get
        {
            var propertiesBindingList = new BindingList<UserDefinedProperty>();
            try
            {
                // Each stored property becomes a UserDefinedProperty with its PropertyName and an
                // API property from ApiObjectFactory, so every get returns a new list.
                OccNNode hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                propertiesBindingList =
                    new BindingList<UserDefinedProperty>(hpdObject.Properties
                                                                  .Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList()
                                                                  .ToList());
                propertiesBindingList.RaiseListChangedEvents = true;
                // The handler is attached after construction, so only edits made to the returned
                // list later are reported to ChangeUserDefinedProperties.
                propertiesBindingList.ListChanged += ChangeUserDefinedProperties;
                HpdAccessEnd(hpdObject);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }

            return propertiesBindingList;
        }

        set
        {
            try
            {
                // Entries clash only when both Name and the runtime type of Property match, so
                // "Width" as a TextProperty and "Width" as a LengthProperty may coexist. The
                // exception is raised inside the try and therefore passes through
                // ExceptionResolver.
                if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                {
                    throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                }
                OccNNode hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                var newProperties = new PropertyList();
                newProperties.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());

                // The node's list is replaced wholesale, so properties missing from value are
                // dropped.
                hpdObject.Properties = newProperties;
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null,
                                   new object[] { hpdObject?.ParentOrganizer, "Properties" });
                HpdAccessEnd(hpdObject);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
    }

    /// <summary>
    /// Gets the setting of Coating.
    /// </summary>
    public LengthProperty CoatingLength
    {
        get
        {
            LengthProperty coatingLength;
            try
            {
                OccNNode hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                coatingLength = new LengthProperty(hpdObject.CoatingLength);
                HpdAccessEnd(hpdObject);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            return coatingLength;
        }
    }

    /// <summary>
    /// Gets the length of striping.
    /// </summary>
    public LengthProperty StrippingLength
    {
        get
        {
            LengthProperty stripping;
            try
            {
                OccNNode hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                stripping = new LengthProperty(hpdObject.StripLength);
                HpdAccessEnd(hpdObject);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            return stripping;
        }
    }

    /// <summary>
    /// Gets the material of Coating.
    /// </summary>
    public TextProperty CoatingMaterial
    {
        get
        {
            TextProperty coatingMaterial;
            try
            {
                // This accessor asks for the Full data request, while the others here use Common,
                // and it turns the material into text with ToString.
                OccNNode hpdObject = HpdAccessBegin(ApiDataReaderRequest.Full);
                coatingMaterial = new TextProperty(hpdObject.CoatingMaterial.ToString());
                HpdAccessEnd(hpdObject);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            return coatingMaterial;
        }
    }


    internal BaseNbNodeEnd(string id)
        : base(id)
    {
    }

    /// <summary>
    /// The node is resolved afresh on every access. The checks run in this order: the API is
    /// initialized, an object with _ID exists as an OccNNode, and it is still registered with its
    /// organizer.
    /// </summary>
    internal OccNNode HpdAccessBegin(ApiDataReaderRequest dataRequest)
    {
        if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
        {
            throw new HpdApiNotInitializedException("API is not in the 'initialized' state.", null);
        }

        // An object of another occurrence type yields null from the as cast and is reported as not
        // existing.
        OccNNode hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNNode;
        if (hpdObject is null)
        {
            throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.", null);
        }

        QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence baseOcc = hpdObject;
        // Static nail occurrences skip the registration check and remain valid even when their
        // organizer does not list them.
        if (baseOcc is not null
            && !baseOcc.ParentOrganizer.IsOccRegistered(baseOcc)
            && !(baseOcc is OccBaseNailStatic))
        {
            throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.", null);
        }

        return hpdObject;
    }

    /// <summary>
    /// This writes the node's current ID back into _ID for later lookups; HpdAccessEnd is not
    /// reached when an accessor throws.
    /// </summary>
    internal void HpdAccessEnd(OccNNode hpdObject)
    {
        if (hpdObject != null)
        {
            this._ID = hpdObject.ID;
        }
    }
}
