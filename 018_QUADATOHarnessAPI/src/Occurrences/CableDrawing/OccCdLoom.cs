/*
 * Exposes the user-defined properties of a cable-drawing loom occurrence through the public API,
 * finding the core OccCLoom object by its stored ID on each access. A read builds a fresh
 * BindingList wired to ChangeUserDefinedProperties. A write rejects duplicate name-and-type pairs,
 * replaces the core property list and raises PropGrid_Update. HpdAccessBegin must succeed before
 * any core access, HpdAccessEnd refreshes the stored ID afterwards, and failures are rethrown
 * through ExceptionResolver.
 */
namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
  #region Using Directives

  using QUADATO.Harness.API.ApiProperties;
  using QUADATO.Harness.API.Common;
  using QUADATO.Harness.API.Common.Enums;
  using QUADATO.Harness.API.Exceptions;
  using QUADATO.Harness.API.Internal;
  using QUADATO.Harness.Core.Events;
  using QUADATO.Harness.Core.Props;
  using QUADATO.Harness.Core.Props.Collections;
  using QUADATO.Harness.Common;
  using QUADATO.Harness.ProjectCore;
  using QUADATO.Harness.ProjectCore.Occurrences;
  using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
  using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Linq;
  using System.Linq.Expressions;

  #endregion

  /// <summary>
  /// Loom in a cable drawing.
  /// </summary>
  public class OccCdLoom : BaseCdSurfaceProtection
  {
    #region Public Properties

    /// <summary>
    /// User Defined properties.
    /// </summary>
    /// <value>The list holding the user defined properties.</value>
    /// <exception cref="ApiException"></exception>
    public override IList<UserDefinedProperty> UserDefinedProperties
    {
      get
      {
        var retVal = new BindingList<UserDefinedProperty>();
        try
        {
          var hpdOcc = this.HpdAccessBegin(ApiDataReaderRequest.Common);
          // Every read returns a new snapshot, and edits to it reach ChangeUserDefinedProperties
          // through the ListChanged subscription below.
          retVal = new BindingList<UserDefinedProperty>(
            hpdOcc.Properties
              .Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p)))
              .ToList().ToList());
          retVal.RaiseListChangedEvents = true;
          retVal.ListChanged += this.ChangeUserDefinedProperties;
          this.HpdAccessEnd(hpdOcc);
        }
        catch (Exception e)
        {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
        return retVal;
      }
      set
      {
        try
        {
          // Entries that share both name and runtime property type are rejected before the core
          // object is fetched; the same name with different property types is allowed.
          if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
          {
            throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
          }

          var hpdOcc = this.HpdAccessBegin(ApiDataReaderRequest.Common);

          var pl = new PropertyList();          
          // Replaces the loom's whole property list, so properties left out of the value are
          // removed.
          pl.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()).ToList());          
          hpdOcc.Properties = pl;
          
          Singleton<EventProvider>.Instance.Invoke(
            NamedEvents.PropGrid_Update, 
            null, 
            new object[] { hpdOcc?.ParentOrganizer, "Properties" });  

          this.HpdAccessEnd(hpdOcc);
        }
        catch (Exception e)
        {
          throw ExceptionResolver.ResolveAllExceptions(e);
        }
      }
    }
    #endregion
    #region Internal Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="OccCdLoom"/> class.
    /// </summary>
    /// <param name="id">The occurrence's identifier (ID).</param>
    internal OccCdLoom(string id) : base(id)
    { }

    #endregion
    #region Internal Methods

    /// <summary>
    /// Checks, in order, that the API is initialized, that an OccCLoom exists with this ID (another
    /// type or a missing ID both give null), and that it is still registered with its parent
    /// organizer unless it is a static nail.
    /// </summary>
    internal OccCLoom HpdAccessBegin(ApiDataReaderRequest dataRequest)
    {
      if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
      {
        throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
      }

      var retVal = SelfControler<BaseOccurrence>.FindInstance(this._ID) as OccCLoom;

      if (retVal == null)
      {
        throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
      }

      var baseOcc = (BaseOccurrence)retVal;

      if ((baseOcc != null) && !baseOcc.ParentOrganizer.IsOccRegistered(baseOcc) && !(baseOcc is OccBaseNailStatic))
      {
        throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
      }
      return retVal;
    }

    /// <summary>
    /// Refreshes _ID from the core object; a null argument is ignored.
    /// </summary>
    internal void HpdAccessEnd(OccCLoom hpdObject)
    {
      if (hpdObject != null)
      {
        this._ID = hpdObject.ID;
      }
    }

    #endregion
  }

}
