/*
 * Holds, in ConnectorRow, one serialized record per pin covering wire, terminal, seal, plug,
 * applicator and destination data, with measured values formatted as unit strings only when read;
 * ConnectorRowList is a serializable list of such rows. OccNConnectorSymbol is a connector symbol
 * occurrence on a nailboard or cable drawing, tied to its master connector through drawing
 * relations. It finds that connector and its fan point to place its graphics, relinks to a
 * matching connector when occurrences are replaced, and reads connected pins through it.
 * SaveRelativePosition or UpdateRelativePosition stores an offset and rotation that
 * RestoreRelativePosition applies once before clearing the flag.
 */
using QUADATO.Harness.PlatformCore.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Tools.BaseDrawing;

using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Core.Attributes;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
  #region ConnectorRow

  /// <summary>
  /// Measured values are ValueHolder fields with write-only setters; they are read only through the
  /// matching Str getters, which format them for their unit class and give an empty string when the
  /// holder is null.
  /// </summary>
  [Serializable]
  [SerializedClass( "connrow" )]
  public class ConnectorRow
  {
    [Serialized( "connected" )]
    private PinWireConnection _connected;
    [Serialized( "pinname" )]
    private string _pinName;
    [Serialized( "wname" )]
    private string _wireName;
    [Serialized( "wlen" )]
    private float _wireLength;
    [Serialized( "wcordiam" )]
    private ValueHolder _wireCoreDim;
    [Serialized( "wslen" )]
    private ValueHolder _wireStripLength;
    [Serialized( "wcolorcode" )]
    private string _wireColorCode;
    [Serialized( "wmat" )]
    private string _wireMaterial;
    [Serialized( "wimprint" )]
    private string _wireImprint;
    [Serialized( "wcablename" )]
    private string _wireCableName;
    [Serialized( "welopt" )]
    private string _wireElOption;
    [Serialized( "tpartnr" )]
    private string _termPartNr;
    [Serialized( "tvariant" )]
    private string _termVariant;
    [Serialized( "tsupplier" )]
    private string _termSupplier;
    [Serialized( "tmanufacturer" )]
    private string _termManufacturer;
    [Serialized( "tmat" )]
    private string _termMaterial;
    [Serialized( "toutdim" )]
    private ValueHolder _termOutDiam;
    [Serialized( "tcsize" )]
    private ValueHolder _termCoreSize;
    [Serialized( "spartnr" )]
    private string _sealPartNr;
    [Serialized( "svariant" )]
    private string _sealVariant;
    [Serialized( "ssupplier" )]
    private string _sealSupplier;
    [Serialized( "smanufacturer" )]
    private string _sealManufacturer;
    [Serialized( "sdim" )]
    private ValueHolder _sealDiam;
    [Serialized( "plpartnr" )]
    private string _plugPartNr;
    [Serialized( "plvariant" )]
    private string _plugVariant;
    [Serialized( "plsupplier" )]
    private string _plugSupplier;
    [Serialized( "plmanufacturer" )]
    private string _plugManufacturer;
    [Serialized( "appname" )]
    private string _appName;
    [Serialized( "appvaraint" )]
    private string _appVariant;
    [Serialized( "appid" )]
    private string _appId;
    [Serialized( "appcrimp" )]
    private string _appCrimpForce;
    [Serialized( "appopts" )]
    private string _appToolsOpts;
    [Serialized( "destpinname" )]
    private string _destPinName;
    [Serialized( "destpartname" )]
    private string _destPartName;
    [Serialized( "erpnr" )]
    private string _erpNr;

    public PinWireConnection Connected { get { return _connected; } set { _connected = value; } }

    public string PinName { get { return _pinName; } set { _pinName = value; } }
    public string WireName { get { return _wireName; } set { _wireName = value; } }
    public ValueHolder WireCoreDiameter { set { _wireCoreDim = value; } }
    /// <summary>
    /// Formats the core dimension as an AREA value, not a length.
    /// </summary>
    public string WireCoreDiameterStr
    {
      get
      {
        return UnitClassToString( UNIT_CLASS.AREA, _wireCoreDim );
      }
    }
    /// <summary>
    /// Stored as a bare float with no unit; the unit is attached only when WireLengthStr reads it.
    /// </summary>
    public float WireLength { set { _wireLength = value; } }
    public string WireLengthStr
    {
      get
      {
        // Zero counts as unset, so the default row shows an empty cell rather than a formatted
        // zero.
        if( _wireLength == 0 ) return "";
        // The unit comes from the current settings at read time, so the same stored number
        // displays in whichever length unit is active when the getter runs.
        return UnitClassToString( UNIT_CLASS.LENGTH, new ValueHolder( _wireLength, (UNIT)Settings.GetUnits().Length ) );
      }
    }
    public ValueHolder WireStripLength { set { _wireStripLength = value; } }
    public string WireStripLengthStr
    {
      get
      {
        return UnitClassToString( UNIT_CLASS.LENGTH, _wireStripLength );
      }
    }
    public string WireColorCode { get { return _wireColorCode; } set { _wireColorCode = value; } }
    public string WireMaterial { get { return _wireMaterial; } set { _wireMaterial = value; } }
    public string WireImprint { get { return _wireImprint; } set { _wireImprint = value; } }
    public string WireCableName { get { return _wireCableName; } set { _wireCableName = value; } }
    public string WireElOption { get { return _wireElOption; } set { _wireElOption = value; } }

    public string TermPartNumber { get { return _termPartNr; } set { _termPartNr = value; } }
    public string TermVariant { get { return _termVariant; } set { _termVariant = value; } }
    public string TermSupplier { get { return _termSupplier; } set { _termSupplier = value; } }
    public string TermManufacturer { get { return _termManufacturer; } set { _termManufacturer = value; } }
    public string TermMaterial { get { return _termMaterial; } set { _termMaterial = value; } }
    public ValueHolder TermOuterDiameter { set { _termOutDiam = value; } }
    public string TermOuterDiameterStr
    {
      get
      {
        return UnitClassToString( UNIT_CLASS.LENGTH, _termOutDiam );
      }
    }
    public ValueHolder TermCoreSize { set { _termCoreSize = value; } }
    public string TermCoreSizeStr
    {
      get
      {
        return UnitClassToString( UNIT_CLASS.AREA, _termCoreSize );
      }
    }

    public string SealPartNumber { get { return _sealPartNr; } set { _sealPartNr = value; } }
    public string SealVariant { get { return _sealVariant; } set { _sealVariant = value; } }
    public string SealSupplier { get { return _sealSupplier; } set { _sealSupplier = value; } }
    public string SealManufacturer { get { return _sealManufacturer; } set { _sealManufacturer = value; } }    
    public ValueHolder SealDiameter { set { _sealDiam = value; } }
    public string SealDiameterStr
    {
      get
      {
        return UnitClassToString( UNIT_CLASS.LENGTH, _sealDiam );
      }
    }

    public string PlugPartNumber { get { return _plugPartNr; } set { _plugPartNr = value; } }
    public string PlugVariant { get { return _plugVariant; } set { _plugVariant = value; } }
    public string PlugSupplier { get { return _plugSupplier; } set { _plugSupplier = value; } }
    public string PlugManufacturer { get { return _plugManufacturer; } set { _plugManufacturer = value; } }

    public string ApplicatorName { get { return _appName; } set { _appName = value; } }
    public string ApplicatorVariant { get { return _appVariant; } set { _appVariant = value; } }
    public string ApplicatorID { get { return _appId; } set { _appId = value; } }
    public string ApplicatorCrimpForce { get { return _appCrimpForce; } set { _appCrimpForce = value; } }
    public string ApplicatorToolsOptions { get { return _appToolsOpts; } set { _appToolsOpts = value; } }

    public string DestPinName { get { return _destPinName; } set { _destPinName = value; } }
    public string DestPartName { get { return _destPartName; } set { _destPartName = value; } }

    public string ErpNumber { get { return _erpNr; } set { _erpNr = value; } }

    /// <summary>
    /// Strings start empty and ValueHolder fields start null, so every getter of a new row returns
    /// an empty string rather than null or a formatted zero.
    /// </summary>
    public ConnectorRow()
    {
      _wireLength = 0f;
      _wireCoreDim = _wireStripLength = null;
      _pinName = _wireName = _wireColorCode = _wireMaterial = _wireImprint = _wireCableName = _wireElOption = string.Empty;
      _termPartNr = _termMaterial = string.Empty;
      _termOutDiam = _termCoreSize = _sealDiam = null;
      _sealPartNr = _plugPartNr = string.Empty;
      _destPinName = _destPartName = string.Empty;
      _appName = _appVariant = _appId = _appCrimpForce = _appToolsOpts = string.Empty;
      _plugPartNr = _plugVariant = _plugSupplier = _plugManufacturer = string.Empty;
      _sealPartNr = _sealVariant = _sealSupplier = _sealManufacturer = string.Empty;
      _termPartNr = _termVariant = _termSupplier = _termManufacturer = string.Empty;
    }

    /// <summary>
    /// Wraps the holder in a Property of the given unit class and lets it build its display string;
    /// SetUpStrVal must run before ValueString reads the result.
    /// </summary>
    private string UnitClassToString( UNIT_CLASS unit, ValueHolder valueVH )
    {
      if( valueVH == null ) return "";
      Property prop = new Property( unit, valueVH );
      prop.SetUpStrVal();
      return prop.ValueString();
    }

  }

  #endregion

  #region ConnectorRowList

  /// <summary>
  /// Serializable list form of ConnectorRow, with a constructor that copies any sequence of rows.
  /// </summary>
  [Serializable]
  [SerializedClass( "connrowlistlst" )]
  public class ConnectorRowList : List<ConnectorRow>
  {
    public ConnectorRowList() : base() { }
    public ConnectorRowList( IEnumerable<ConnectorRow> e ) : base( e ) { }
  }

  #endregion

  #region OccNConnectorSymbol

  /// <summary>
  /// Exposed to the API under one name for nailboards and another for cable drawings; every
  /// constructor marks it as not independent and visible in the tree.
  /// </summary>
  [Serializable]
  [ApiClass( DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard, ApiName = "OccNbConnectableObjectSymbol" )]
  [ApiClass( DocumentSelection = ApiAttribute.DocumentSelectionFlags.Drawing, ApiName = "OccCdConnectableObjectSymbol" )]
  [ApiIgnoreProperties( IgnoredPropertiesHpdNames = new string[] { "Selectable", "Rotation_VH", "Scale_VH", "AvoidApplyDisplayConfiguration" } )]
  [SerializedClass( "o2_connsmbl" )]
  [UvpClass( "OccNConnectorSymbol", "OCC_TYPE.nCONNECTOR_SYMBOL", "OCC_TYPE.nCONNECTOR_SYMBOL", "Studio", UVPEnvironment.Studio )]
  public class OccNConnectorSymbol : OccNEntitySymbol, IRelativePositionNOcc, ICableDrawingOccurrence, IDecorableOccurrence
  {

    // Offset vector from the anchor point to the symbol's translation, set by SaveRelativePosition
    // or UpdateRelativePosition.
    private Vector3 _relativeFanPos;
    private float _relativeRotation;
    // True while a saved offset and rotation wait to be applied; RestoreRelativePosition clears
    // it.
    private bool _relativePosSet = false;

    public OccNConnectorSymbol() : base()
    { _independent = false; _treeNodeVisible = true; }
    // Takes the connector's IDW and name and copies its library ID, version and LibPrevId; conn
    // must also be an OccBaseNailWork and a BaseGraphOcc, or the casts throw InvalidCastException.
    public OccNConnectorSymbol( Flex2DDrawing nailboard, IConnectableOccurrence2D conn ) :
      base( nailboard, ( (OccBaseNailWork)conn ).IDW, conn.Name )
    {
      _independent = false;
      _treeNodeVisible = true;
      _libID = conn.LibID;
      _libVersion = conn.LibVersion;
      _2DChunkID = ( (BaseGraphOcc)conn ).LibPrevId;
      _type = OCC_TYPE.nCONNECTOR_SYMBOL;
    }

    // Cable drawing variant: the symbol is named after the object's SymbolName rather than its
    // Name.
    public OccNConnectorSymbol( Flex2DDrawing drawing, OccCConnectableObject cnObj )
    : base( drawing, cnObj.IDW, cnObj.SymbolName )
    {
      _independent = false;
      _treeNodeVisible = true;
      _libID = cnObj.LibID;
      _libVersion = cnObj.LibVersion;
      _2DChunkID = cnObj.LibPrevId;
      _type = OCC_TYPE.nCONNECTOR_SYMBOL;
    }

    [UvpProperty( "Connector", "pgnConnector", "pgdConnector", "PropGrid" )]
    public IUVPNBConnector Connector => GetConnector() as IUVPNBConnector;

    [UvpProperty( "ShrinkOverlap", "pgnShrinkOverlap", "pgdShrinkOverlap", "PropGrid" )]
    public IUVPShrinkOverlap ShrinkTubingOverlap => Connector?.ShrinkTubingOverlap;

    // False whenever Connector is null, because ShrinkTubingOverlap then propagates null.
    [UvpProperty( "HasShrinkOverlap", "pgnHasShrinkOverlap", "pgdHasShrinkOverlap", "PropGrid" )]
    public bool HasShrinkOverlap => ShrinkTubingOverlap != null;

    #region -- Overrides --
    public override OccurrenceActionType GetDefaultDisabledActions() { return OccurrenceActionType.None; }
    // Width of the renderable's bounding box; 0 when there is no renderable, and a negative width
    // also yields 0 because of the comparison.
    public override float Width
    {
      get
      {
        float retVal = 0f;
        IRenderable r = GetRenderable();
        if( r != null ) if( r.BoundingBox.Width > retVal ) retVal = r.BoundingBox.Width;
        return retVal;
      }
    }
    public override float Height
    {
      get
      {
        float retVal = 0f;
        IRenderable r = GetRenderable();
        if( r != null ) if( r.BoundingBox.Height > retVal ) retVal = r.BoundingBox.Height;
        return retVal;
      }
    }


    // Graphics are loaded, attached and finalized before any transform, since placement and layer
    // assignment work on the loaded renderable.
    public override void Create2DRenderable( IRenderable parentRndr, ZOrderManager zorderMan )
    {
      LoadGraphics();
      AttachGraphics( parentRndr );
      FinalizeLoadGraphic();
      var conn = Nailboard.GetMasterOccsFirstIs<OccNConnector>( this ) as OccNConnector;
      var connFP = Nailboard.GetMasterOccsFirstIs<IFanPoint>( this ) as IFanPoint;
      // A missing scale value is treated as 1, so placement is unscaled.
      float scale = Scale_VH != null ? (float)Scale_VH.NumVal : 1f;
      if( conn != null && connFP != null )
      {
        // Asks the fan support for the pin position of this connector's ID; an invalid point
        // leaves the symbol untransformed by this step.
        var p = connFP.FanSupp.GetFPinPosition( conn.ID );
        if( p.IsValid() ) TransformBy( p, (Vector3)_initTransl, _initRot, scale );
      }
      var connPt = Nailboard.GetMasterOccsFirstIs<IFanFlatPoint>( this ) as IFanFlatPoint;
      if( conn != null && connPt != null )
      {
        // Runs after the fan point step, so when both a fan point and a flat fan point are masters
        // the flat point's center decides the final placement.
        TransformBy( connPt.Center, (Vector3)_initTransl, _initRot, scale );
      }
      AssignLayer( zorderMan );

      // Any dimension point inside the root symbol is removed after loading. Every one is
      // removed, however many the symbol holds.
      var r2dRootSymbol = GetRenderable() as R2DRootSymbol;
      if( r2dRootSymbol != null )
      {
        foreach( var r2dDimensionPoint in r2dRootSymbol.ChildrenFlat<IRenderable>().OfType<R2DDimensionPoint>().ToList() )
          r2dRootSymbol.Remove( r2dDimensionPoint );
      }
    }

    // Relinks only when a replacement connector or assembly is found, matched first by IDW and
    // then by name plus LibID. It must have the same LibVersion, sit in no assembly, own the new
    // fan point, and the base relink must succeed. Otherwise it returns false and relations are
    // left as they were.
    public override bool RelinkMe( List<OccBaseNailboard> newOccs, OccNBasePoint oldPt, OccNBasePoint newPt )
    {

      // An assembly master is preferred; the connector master is used only when no assembly is
      // found.
      OccBaseNailWorkBunch c = Nailboard.GetMasterOccsFirstIs<OccNAssembly>( this ) as OccBaseNailWorkBunch ?? Nailboard.GetMasterOccsFirstIs<OccNConnector>( this ) as OccBaseNailWorkBunch;
      if( c != null )
      {
        string idw = c.IDW;
        IEnumerable<OccBaseNailWorkBunch> connList = newOccs.Where( o => o is OccNConnector || o is OccNAssembly ).Cast<OccBaseNailWorkBunch>();
        OccBaseNailWorkBunch newConn = connList.FirstOrDefault( conn => conn.IDW == idw );
        if( newConn == null )
        {
          string name = c.Name;
          string lib = c.LibID;
          newConn = connList.FirstOrDefault( conn => ( conn.Name == name && conn.LibID == lib ) );
        }
        // A candidate nested inside an assembly is rejected, so the symbol never attaches to a
        // connector that an assembly already contains.
        bool includedInAnother = newConn == null ? false : newConn.Parents.OfType<OccNAssembly>().Any();
        if( newConn != null && LibVersion == newConn.LibVersion && !includedInAnother )
        {
          if( newPt is IFanPointBase fp && fp.IsConnFanPoint( newConn as IConnectableOccurrence2D ) )
          {
            if( base.RelinkMe( newOccs, oldPt, newPt ) )
            {
              // Old relations are dropped before the new parent relation is added, so the symbol
              // ends up with one connector parent.
              Nailboard.RemoveOccRelations( c, this );
              Nailboard.AddOccOccRelation( newConn, this, RelationType.SYMBOL_PARENT_SYMBOL );
              // The name follows the new connector only if it matched the old connector
              // case-insensitively; for example, old connector "X1", symbol "x1" and new connector
              // "X1A" rename the symbol to "X1A", while a custom name is kept.
              if( c.Name.ToUpper() == _name.ToUpper() ) _name = newConn.Name;
              return true;
            }
          }
        }
      }
      return false;
    }

    // Derives the hook-up point from the bounding box minimum and the renderable's key points;
    // falls back to the base position when there are no key points, the minimum is invalid or the
    // renderable is of another type.
    public override Point3 GetHookUpDefaultPosition()
    {
      var rend = GetRenderable() as BaseTransform2DVHSyncRenderable;
      if( rend != null )
      {
        var vertices = rend.KeyPoints;
        var positionRend = rend.BoundingBox.min;
        if( vertices.Count > 0 && positionRend.IsValid() )
          return BOMAnnotationUtilities.GetHookupPosition( positionRend, vertices );
      }
      return base.GetHookUpDefaultPosition();
    }

    // A nailboard is checked first, so the cable drawing master is used only when no nailboard is
    // set; null when neither is set.
    public override IDrawingLibraryPart GetBOMAnnMasterLibraryOcc()
    {
      if( Nailboard != null ) return Nailboard.GetMasterOccsFirst<OccNConnector>( this );
      if( CableDrawing != null ) return CableDrawing.GetMasterOccsFirst<OccCConnectableObject>( this );
      return null;
    }

    // Scaling stays enabled for connector symbols.
    protected override bool DisabledScale
    {
      get { return false; }
    }

    #endregion

    #region -- Dispose --

    public override void Dispose()
    {
      base.Dispose();
    }

    #endregion

    #region -- Style --

    // The symbol's pin visibility and decoration set are taken from the style before the base
    // applies the rest; a null style or missing ConnectorSymbol settings leave them unchanged.
    protected override void ApplyDisplayConfiguration( DisplayConfiguration style )
    {
      if( style != null )
        if( style.ConnectorSymbol != null )
        {
          var settings = style.ConnectorSymbol;
          Pins2DVisible = settings.Pins2DVisible;
          DecorationSet = settings.DecorationSet;
        }
      base.ApplyDisplayConfiguration( style );
    }

    #endregion

    #region -- IHarnessOccurrence members -- 

    // Returns null, not an empty sequence, when no connector master exists.
    public override IEnumerable<IDrawingPin> GetConnectedPins()
    {
      var connOcc = GetConnector();
      if( connOcc == null ) return null;
      return connOcc.GetConnectedPins();
    }

    #endregion

    #region RelativePosition

    // The anchor is chosen by override order: the cable object's point center beats the flat fan
    // point, which beats the fan point. With no valid anchor nothing is saved and the flag keeps
    // its previous value.
    public void SaveRelativePosition()
    {
      var fp = Drawing.GetMasterOccsFirstIs<IFanPoint>( this ) as IFanPoint;
      var fpFlat = Drawing.GetMasterOccsFirstIs<IFanFlatPoint>( this ) as IFanFlatPoint;
      var cbOcc = Drawing.GetMasterOccsFirstIs<OccCConnectableObject>( this ) as OccCConnectableObject;
      Point3 pt = Point3.Invalid;
      if( fp != null ) pt = fp.Center;
      if( fpFlat != null ) pt = fpFlat.Center;
      pt = cbOcc?.Point?.Center ?? pt;
      if( pt.IsValid() )
      {
        // Stores the vector from the anchor to the current translation, so moving the anchor later
        // can carry the symbol along by the same offset.
        _relativeFanPos = new Vector3( pt, TranslationP3 );
        _relativeRotation = RotationZ;
        IsRelativePosSet = true;
      }
    }

    // Does nothing unless an offset is pending. The anchor uses the same order as
    // SaveRelativePosition but starts at Point3.Zero, so with no master the offset is applied from
    // the origin. A zero offset places the symbol exactly on the anchor.
    public void RestoreRelativePosition()
    {
      if( IsRelativePosSet )
      {
        var fp = Drawing.GetMasterOccsFirstIs<IFanPoint>( this ) as IFanPoint;
        var fpFlat = Drawing.GetMasterOccsFirstIs<IFanFlatPoint>( this ) as IFanFlatPoint;
        var cbOcc = Drawing.GetMasterOccsFirstIs<OccCConnectableObject>( this ) as OccCConnectableObject;
        Point3 pt = Point3.Zero;
        if( fp != null ) pt = fp.Center;
        if( fpFlat != null ) pt = fpFlat.Center;
        pt = cbOcc?.Point?.Center ?? pt;
        if( !_relativeFanPos.IsZero() )
        {
          var len = _relativeFanPos.Length;
          // The offset's own length is passed with it, so the symbol lands at the same distance
          // from the anchor as when it was saved.
          TranslationP3 = Math3D.GetRelativePoint( pt, _relativeFanPos, len );
        }
        else
        {
          TranslationP3 = pt;
        }
        RotationZ = _relativeRotation;
        // Signals related occurrences that the graphic moved, then clears the flag so one save is
        // applied only once.
        Drawing.InvokeRelatedObjectsOcc( this, ID, RelationAction.OCC_GRAPH_MOVED, GetModifySignalData( false, null ), false );
        IsRelativePosSet = false;
      }
    }

    // Sets a pending offset directly without reading the anchor; the next RestoreRelativePosition
    // applies it.
    public void UpdateRelativePosition( Vector3 relativePosition, float relativeRotation )
    {
      IsRelativePosSet = true;
      _relativeFanPos = relativePosition;
      _relativeRotation = relativeRotation;
    }

    public float RelativeRotation { get { return _relativeRotation; } }
    public Vector3 RelativePosition { get { return _relativeFanPos; } }
    public bool IsRelativePosSet { get { return _relativePosSet; } private set { _relativePosSet = value; } }

    #endregion

    // Null when the symbol is not in a drawing; otherwise the first master that is an
    // IConnectableOccurrence2D, or null if there is none.
    public IConnectableOccurrence2D GetConnector()
    {
      if( Drawing == null ) return null;
      return Drawing.GetMasterOccsFirstIs<IConnectableOccurrence2D>( this ) as IConnectableOccurrence2D;
    }
  }

  #endregion
}
