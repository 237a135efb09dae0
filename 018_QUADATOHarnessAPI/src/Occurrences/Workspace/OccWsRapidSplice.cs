/*
 * Wraps a rapid splice for API callers while storing only an ID and finding the designer splice
 * object when needed. User-defined properties and splice type are delegated to shared extension
 * helpers that receive this wrapper. HpdAccessBegin and HpdAccessEnd run the same checked lookup
 * and ID refresh as the ribbon cable wire wrapper, typed for splices.
 */
using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.API.Common;

using ApiInterfaces = QUADATO.Harness.API.Occurrences.Interfaces;
using ApiProperties = QUADATO.Harness.API.ApiProperties;
using HpdOccurrences = QUADATO.Harness.ProjectCore.Occurrences;
using HpdOccurrencesDesigner = QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
  /// <summary>
  /// Represents rapid splice occurrence.
  /// </summary>
  public class OccWsRapidSplice : BaseWsRapidSpecialComponent, ApiInterfaces.IOccRapidSplice
  {
    internal OccWsRapidSplice(string id) : base(id)
    {
    }

    #region Properties

    #region Accessor Properties

    /// <inheritdoc/>
    public override IList<ApiProperties.UserDefinedProperty> UserDefinedProperties
    {
      // Both accessors hand this API object to the shared helper instead of using HpdAccessBegin
      // here.
      get { return Common.UserDefinedPropertiesExtension.GetUserDefinedProperties( this ); }
      set { Common.UserDefinedPropertiesExtension.SetUserDefinedProperties( this, value ); }
    }

    #endregion
    #region Standard Attributes Properties

    /// <inheritdoc cref="ApiInterfaces.ISplice.SpliceType"/>
    public Common.Enums.ApiSpliceType SpliceType
    {
      // Resolved by OccSpecialComponentExtension from this wrapper, not by a lookup in this class.
      get { return OccSpecialComponentExtension.GetSpliceType( this ); }
    }
    #endregion
    #endregion

    #region Helper Methods
    internal HpdOccurrences.Designer.OccSplice HpdAccessBegin( Common.Enums.ApiDataReaderRequest dataRequest )
    {
      HpdApi apiInstance = HpdApi.GetInstance();
      if( apiInstance.Status != HpdApi.ApiState.Initialized )
        throw new Exceptions.HpdApiNotInitializedException( "API is not in the 'initialized' state." );

      // Because of the as cast, an ID that finds a non-splice object fails with
      // ObjectInvalidException, just like an ID that finds nothing.
      var hpdOccurrence = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance( _ID ) as HpdOccurrencesDesigner.OccSplice;

      if( hpdOccurrence == null )
        throw new Exceptions.ObjectInvalidException( "Occurrence with this ID (" + _ID + ") does not exist." );

      // A splice still found by ID but no longer registered with its parent organizer counts as
      // deleted.
      if( !hpdOccurrence.ParentOrganizer.IsOccRegistered( hpdOccurrence ) )
        throw new Exceptions.OccurrenceDeletedException( "Occurrence (" + _ID + ") is deleted from this document. It is no more valid." );

      return hpdOccurrence;
    }

    internal void HpdAccessEnd( HpdOccurrencesDesigner.OccSplice hpdObject )
    {
      // Only a non-null object updates the stored ID; null leaves it as it was.
      if( hpdObject != null )
        _ID = hpdObject.ID;
    }
    #endregion
  }
}
