/*
 * Wraps a rapid ribbon cable wire for API callers while storing only its occurrence ID. The
 * designer virtual wire behind it is looked up again on every call. Each member runs
 * HpdAccessBegin, which checks that the API is initialized, finds the wire by ID and confirms it
 * is still registered. The member then reads or writes a value and calls HpdAccessEnd to copy the
 * object's ID back. Exceptions from any step pass through ExceptionResolver before reaching
 * callers. Reconnecting, user-defined properties and stripe color are delegated to shared
 * extension helpers that receive this wrapper.
 */
using System.Collections.Generic;

using QUADATO.Harness.API.Common;

using ApiInterfaces = QUADATO.Harness.API.Occurrences.Interfaces;
using Reconnectable = QUADATO.Harness.API.Common.ReconnectableExtensions;
using HpdOccurrences = QUADATO.Harness.ProjectCore.Occurrences;
using HpdOccurrencesDesigner = QUADATO.Harness.ProjectCore.Occurrences.Designer;
using ApiOccurrences = QUADATO.Harness.API.Occurrences;
using ApiProperties = QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
  /// <summary>
  /// Represents rapid ribbon cable wire occurrence.
  /// </summary>
  public class OccWsRapidRibbonCableWire : BaseWsWire, ApiInterfaces.IOccRapidRibbonCableWire
  {
    /// <summary>
    /// Only the ID is passed on; the members here keep no reference to the designer object between
    /// calls and find it again by this ID each time.
    /// </summary>
    internal OccWsRapidRibbonCableWire( string id ) : base( id ) { }

    #region Unique Methods

    /// <inheritdoc/>
    public override void Reconnect( ApiInterfaces.IPinBase from, ApiInterfaces.IPinBase to )
    {
      // The ribbon-cable reconnection logic lives in ReconnectableExtensions; this override only
      // routes any exception through the resolver, so callers see resolved exception types rather
      // than the raw ones.
      try
      {
        Reconnectable.ReconnectRibbonCableWire( this, from, to );
      }
      catch( System.Exception e )
      {
        throw Exceptions.ExceptionResolver.ResolveAllExceptions( e );
      }
    }

    /// <inheritdoc/>
    public override IEnumerable<ApiInterfaces.IPinBase> GetConnectedPins()
    {
      List<ApiInterfaces.IPinBase> listToReturn = new List<ApiInterfaces.IPinBase>();
      try
      {
        // Fails with a not-initialized, invalid-ID or deleted-occurrence exception before any node
        // is read; these are resolved by the catch below like all other exceptions.
        HpdOccurrencesDesigner.OccVirtualWire hpdOccurrence = HpdAccessBegin( Common.Enums.ApiDataReaderRequest.Full );

        // Pins come out in the order GetNodes yields the nodes: three nodes with only the first
        // and last connected give a two-item list, and a wire with no connected node gives an
        // empty list, not null.
        foreach( HpdOccurrencesDesigner.OccNode node in hpdOccurrence.GetNodes() )
        {
          // A node with no connected pin is skipped, so the list holds one item per connected
          // node.
          ProjectCore.IOccPin p = node.GetConnectedIOccPin( false );
          if( p == null )
            continue;
          // The factory maps the core pin to its API wrapper; the direct cast throws if the
          // returned object is not an IPinBase, and that exception is resolved like any other.
          ApiInterfaces.IPinBase pin = ( ApiInterfaces.IPinBase ) _occFactory.GetApiOccurrence( p as HpdOccurrences.BaseOccurrence );
          listToReturn.Add( pin );
        }

        // Reached only when the loop completes; if anything above throws, HpdAccessEnd is skipped
        // and the stored ID is not refreshed.
        HpdAccessEnd( hpdOccurrence );
        return listToReturn;
      }
      catch( System.Exception e )
      {
        throw Exceptions.ExceptionResolver.ResolveAllExceptions( e );
      }
    }

    /// <inheritdoc/>
    public override IList<ApiInterfaces.IControlPoint> GetControlPoints()
    {
      // A new empty list is returned on every call, so a caller never gets null and can change the
      // list without affecting this wire.
      return new List<ApiInterfaces.IControlPoint>();
    }
    #endregion

    #region Properties

    #region Accessor Properties

    /// <inheritdoc/>
    public override IList<ApiProperties.UserDefinedProperty> UserDefinedProperties
    {
      // Both accessors hand this API object to the shared helper instead of going through
      // HpdAccessBegin in this class.
      get { return Common.UserDefinedPropertiesExtension.GetUserDefinedProperties( this ); }
      set { Common.UserDefinedPropertiesExtension.SetUserDefinedProperties( this, value ); }
    }
    #endregion

    #region Standard Attributes Properties

    /// <inheritdoc/>
    public override ApiProperties.LengthProperty Length
    {
      // Each standard attribute getter below uses the same steps: a fresh checked lookup, one
      // designer value wrapped in a new property object, then HpdAccessEnd. Each read therefore
      // reflects the occurrence at that moment, and a deleted occurrence fails on the next read.
      get
      {
        try
        {
          HpdOccurrencesDesigner.OccVirtualWire hpdOccurrence = HpdAccessBegin( Common.Enums.ApiDataReaderRequest.Common );
          ApiProperties.LengthProperty prop = new ApiProperties.LengthProperty( hpdOccurrence.Length_VH );
          HpdAccessEnd( hpdOccurrence );

          return prop;
        }
        catch( System.Exception e )
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions( e );
        }
      }
    }

    /// <inheritdoc cref="ApiInterfaces.IWire.MinBendingRadiusFactor"/>
    public ApiProperties.DecimalProperty MinBendingRadiusFactor
    {
      get
      {
        try
        {
          HpdOccurrencesDesigner.OccVirtualWire hpdOccurrence = HpdAccessBegin( Common.Enums.ApiDataReaderRequest.Common );
          ApiProperties.DecimalProperty prop = new ApiProperties.DecimalProperty( hpdOccurrence.MinBendRadius_VH );
          HpdAccessEnd( hpdOccurrence );

          return prop;
        }
        catch( System.Exception e )
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions( e );
        }
      }
    }

    /// <inheritdoc cref="ApiInterfaces.IWire.ConnectedPins"/>
    public override ApiProperties.TextProperty ConnectedPins
    {
      get
      {
        try
        {
          HpdOccurrencesDesigner.OccVirtualWire hpdOccurrence = HpdAccessBegin( Common.Enums.ApiDataReaderRequest.Common );
          ApiProperties.TextProperty prop = new ApiProperties.TextProperty( hpdOccurrence.ConnectedPinsUI );
          HpdAccessEnd( hpdOccurrence );

          return prop;
        }
        catch( System.Exception e )
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions( e );
        }
      }
    }

    /// <inheritdoc cref="ApiInterfaces.IWire.Imprint"/>
    public override ApiProperties.TextProperty Imprint
    {
      get
      {
        try
        {
          HpdOccurrencesDesigner.OccVirtualWire hpdOccurrence = HpdAccessBegin( Common.Enums.ApiDataReaderRequest.Common );
          ApiProperties.TextProperty prop = new ApiProperties.TextProperty( hpdOccurrence.Imprint );
          HpdAccessEnd( hpdOccurrence );

          return prop;
        }
        catch( System.Exception e )
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions( e );
        }
      }
      set
      {
        try
        {
          // A null value is rejected before the occurrence is looked up, so assigning null changes
          // nothing.
          Validations.ValidateNonNullArguments( () => new object[] { value } );

          HpdOccurrencesDesigner.OccVirtualWire hpdOccurrence = HpdAccessBegin( Common.Enums.ApiDataReaderRequest.Common );

          string oldValue = hpdOccurrence.Imprint;
          // The cast throws if the wrapped value is not a string; the designer property is still
          // untouched at that point, so a failed cast leaves Imprint as it was.
          string newValue = ( string ) value.Value;

          // Setting through the PropertyInfo lets the same object supply the property name and
          // attributes that the storage command below needs.
          var hpdProperty = hpdOccurrence.GetType().GetProperty( "Imprint" );
          hpdProperty.SetValue( hpdOccurrence, newValue );

          // If the property can't have editor, the group has to be empty string.
          object[] attributes = hpdProperty.GetCustomAttributes( typeof( System.ComponentModel.EditorAttribute ), true );

          // Example: if Imprint carries an EditorAttribute, declared or inherited, group stays
          // "Imprint"; otherwise the check below replaces it with an empty string.
          string group = hpdProperty.Name;

          if( attributes == null || attributes.Length == 0 )
            group = string.Empty;

          // Runs after the new value is already on the occurrence, with the old value read before
          // the change, so the command gets both states of the property.
          InvokePropertyStorageCommand( hpdOccurrence, hpdProperty.Name, oldValue, newValue, group );

          HpdAccessEnd( hpdOccurrence );
        }
        catch( System.Exception e )
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions( e );
        }
      }
    }

    /// <inheritdoc cref="ApiInterfaces.IWire.Strands"/>
    public ApiProperties.TextProperty Strands
    {
      get
      {
        try
        {
          HpdOccurrencesDesigner.OccVirtualWire hpdOccurrence = HpdAccessBegin( Common.Enums.ApiDataReaderRequest.Common );
          ApiProperties.TextProperty prop = new ApiProperties.TextProperty( hpdOccurrence.Strands );
          HpdAccessEnd( hpdOccurrence );

          return prop;
        }
        catch( System.Exception e )
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions( e );
        }
      }
    }

    /// <inheritdoc/>
    public override ApiProperties.TextProperty MaterialCode
    {
      get
      {
        try
        {
          HpdOccurrencesDesigner.OccVirtualWire hpdOccurrence = HpdAccessBegin( Common.Enums.ApiDataReaderRequest.Common );
          ApiProperties.TextProperty prop = new ApiProperties.TextProperty( hpdOccurrence.MaterialCode );
          HpdAccessEnd( hpdOccurrence );

          return prop;
        }
        catch( System.Exception e )
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions( e );
        }
      }
    }

    /// <inheritdoc/>
    public override ApiProperties.AreaProperty CrossSection
    {
      get
      {
        try
        {
          HpdOccurrencesDesigner.OccVirtualWire hpdOccurrence = HpdAccessBegin( Common.Enums.ApiDataReaderRequest.Common );
          ApiProperties.AreaProperty prop = new ApiProperties.AreaProperty( hpdOccurrence.CoreDiameter );
          HpdAccessEnd( hpdOccurrence );

          return prop;
        }
        catch( System.Exception e )
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions( e );
        }
      }
    }

    /// <inheritdoc/>
    public override ApiProperties.LengthProperty OutsideDiameter
    {
      get
      {
        try
        {
          HpdOccurrencesDesigner.OccVirtualWire hpdOccurrence = HpdAccessBegin( Common.Enums.ApiDataReaderRequest.Common );
          ApiProperties.LengthProperty prop = new ApiProperties.LengthProperty( hpdOccurrence.OutsideDiameter );
          HpdAccessEnd( hpdOccurrence );

          return prop;
        }
        catch( System.Exception e )
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions( e );
        }
      }
    }

    /// <inheritdoc cref="ApiInterfaces.IWire.Resistivity"/>
    public ApiProperties.ResistivityProperty Resistivity
    {
      get
      {
        try
        {
          HpdOccurrencesDesigner.OccVirtualWire hpdOccurrence = HpdAccessBegin( Common.Enums.ApiDataReaderRequest.Common );
          ApiProperties.ResistivityProperty prop = new ApiProperties.ResistivityProperty( hpdOccurrence.Resistivity );
          HpdAccessEnd( hpdOccurrence );

          return prop;
        }
        catch( System.Exception e )
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions( e );
        }
      }
    }

    /// <inheritdoc cref="ApiInterfaces.IWire.MaxVoltage"/>
    public ApiProperties.VoltageProperty MaxVoltage
    {
      get
      {
        try
        {
          HpdOccurrencesDesigner.OccVirtualWire hpdOccurrence = HpdAccessBegin( Common.Enums.ApiDataReaderRequest.Common );
          ApiProperties.VoltageProperty prop = new ApiProperties.VoltageProperty( hpdOccurrence.MaxVoltage );
          HpdAccessEnd( hpdOccurrence );

          return prop;
        }
        catch( System.Exception e )
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions( e );
        }
      }
    }

    /// <inheritdoc cref="ApiInterfaces.IWire.MaxCurrent"/>
    public ApiProperties.CurrentProperty MaxCurrent
    {
      get
      {
        try
        {
          HpdOccurrencesDesigner.OccVirtualWire hpdOccurrence = HpdAccessBegin( Common.Enums.ApiDataReaderRequest.Common );
          ApiProperties.CurrentProperty prop = new ApiProperties.CurrentProperty( hpdOccurrence.MaxCurrent );
          HpdAccessEnd( hpdOccurrence );

          return prop;
        }
        catch( System.Exception e )
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions( e );
        }
      }
    }

    /// <inheritdoc/>
    public override ApiProperties.ColorProperty Color
    {
      get
      {
        try
        {
          HpdOccurrencesDesigner.OccVirtualWire hpdOccurrence = HpdAccessBegin( Common.Enums.ApiDataReaderRequest.Common );
          ApiProperties.ColorProperty prop = new ApiProperties.ColorProperty( hpdOccurrence.Color_PG );
          HpdAccessEnd( hpdOccurrence );

          return prop;
        }
        catch( System.Exception e )
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions( e );
        }
      }
    }

    /// <inheritdoc cref="ApiInterfaces.IRibbonCableWire.StripeColor"/>
    public ApiProperties.ColorProperty StripeColor
    {
      // Read through the shared wire extension helper, which receives this wrapper, rather than
      // through this class's HpdAccessBegin.
      get { return OccWireExtension.GetStripeColor( this ); }
    }
    #endregion
    #endregion

    #region Helper Methods
    /// <summary>
    /// Every member above that touches the designer object starts here. The checks run in order, so
    /// an uninitialized API is reported before an unknown ID, and an unknown ID before a deleted
    /// occurrence.
    /// </summary>
    internal HpdOccurrencesDesigner.OccVirtualWire HpdAccessBegin( Common.Enums.ApiDataReaderRequest dataRequest )
    {
      HpdApi apiInstance = HpdApi.GetInstance();
      if( apiInstance.Status != HpdApi.ApiState.Initialized )
        throw new Exceptions.HpdApiNotInitializedException( "API is not in the 'initialized' state." );

      // Because of the as cast, an ID that finds an object other than a virtual wire is reported
      // the same way as an ID that finds nothing.
      var hpdOccurrence = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance( _ID ) as HpdOccurrencesDesigner.OccVirtualWire;

      if( hpdOccurrence == null )
        throw new Exceptions.ObjectInvalidException( "Occurrence with this ID (" + _ID + ") does not exist." );

      // An object can still be found by ID after leaving its document; only registration with its
      // parent organizer counts as still existing.
      if( !hpdOccurrence.ParentOrganizer.IsOccRegistered( hpdOccurrence ) )
        throw new Exceptions.OccurrenceDeletedException( "Occurrence (" + _ID + ") is deleted from this document. It is no more valid." );

      return hpdOccurrence;
    }

    internal void HpdAccessEnd( HpdOccurrencesDesigner.OccVirtualWire hpdObject )
    {
      // Copies the object's current ID back so later calls look it up by that ID; a null argument
      // leaves the stored ID unchanged.
      if( hpdObject != null )
        _ID = hpdObject.ID;
    }
    #endregion
  }
}
