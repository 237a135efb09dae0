using System;
using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Core;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
  [Serializable]
  [SerializedClass("o2_fanlp")]
  public class OccNFanLeadingPoint : OccNLeadingPoint, IFanPoint
  {
    #region Serializovane prvky

    [Serialized("fansupp")]
    private FanSupport _fanSupp;
      
    #endregion serializovane prvky

    #region Pomocne UI IFanInfo

    [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FanEditor", Name = "pgnFan", Category = "pgcAdvanced", Description = "pgdFan")]
    public IFanPoint FanInfoUI { get { return this; } set { } }

    //relevantni pro nejvyssi ucinnost rozkresleni - jino by se vliv menil pouze po load a rozkresleni
    [Editable(Name = "pgnShowPinNotes2", Category = "pgcAdvanced", Description = "pgdShowPinNotes")]
    public bool FanShowNotesUI { get { return _fanSupp.ShowNotes; } set { _fanSupp.ShowNotes = value; _fanSupp.PropageteFanSettings(this.Center); } }
    [Editable(Name = "pgnShowInners2", Category = "pgcAdvanced", Description = "pgdShowInners2")]
    public bool FanShowInnersUI { get { return _fanSupp.ShowInners; } set { _fanSupp.ShowInners = value; _fanSupp.PropageteFanSettings(this.Center); } }
    [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor", Name = "pgnFont", Category = "pgcAppearance", Description = "pgdFont")]
    public FlexFont FanFontUI { get { return _fanSupp.NoteFont; } set { _fanSupp.NoteFont = value; _fanSupp.PropageteFanSettings(this.Center); } }
    
    #endregion pomocne UI IFanInfo
    
    #region IFanPoint

    public FanSupport FanSupp { get { return _fanSupp; } set { _fanSupp = value; } }
    public IFanSupport FanSupport { get { return this.FanSupp; } }
    #endregion IFanPoint

    
    #region konstruktory redukovane o nepotrebne 

    public OccNFanLeadingPoint()
    {
    }

    public OccNFanLeadingPoint(FlexNailboard nailboard, Flex2DDrawingInputs inputs, OccEndPointLeadingPart occEndPointLP)
      : base(nailboard, occEndPointLP)
    {
      // The fan settings start from the nailboard's current display configuration, so a new
      // leading point takes on the fan-in mode, note and symbol options in force when it is
      // created.
      bool fanIn = nailboard.CurrentDisplayConfiguration.FanPoint.FanIn;
      bool showUSymbol = nailboard.CurrentDisplayConfiguration.ConnectorSymbol.Place;
      bool showUTable = nailboard.CurrentDisplayConfiguration.ConnectorTable.Place;
      bool showNotes = nailboard.CurrentDisplayConfiguration.FanPoint.PinNotes;
      bool showInners = nailboard.CurrentDisplayConfiguration.FanPoint.InnerPinNotes;
      _fanSupp = new FanSupport(_ID, fanIn, showNotes, showInners, showUSymbol, showUTable);            
    }

    #endregion konstruktory redukovane o nepotrebne

    #region Ostatni vystup konstruktoru

    /// <summary>
    /// Tato metoda je volana v inputovaci a vstupnim converterum v OperatorManager.PerformInputConvertorsChain.Cizi RenumberID.
    /// </summary>
    /// <param name="inps"> vstupni data </param>
    public override void AnalyzePointRelations(Flex2DDrawingInputs inps)
    {
      base.AnalyzePointRelations(inps);

      // Fan-out relations are read from the parent wires first. Then the fan-in occurrences are
      // generated, and only after that are the fan-in wires mastered by this point analysed, so
      // the ones just created are included.
      _fanSupp.AnalyzeFanOutPointRelations(this.Parents.OfType<OccNWireBase>());

      _fanSupp.GenerateFanInOccs(this.Nailboard, this);
      _fanSupp.AnalyzeFanInPointRelations(this.Nailboard.GetMasterOccs<OccNFanInWire, OccNFanInWire>(this));
    }

    /// <summary>
    /// Arrange Relation
    /// </summary>
    /// <param name="senderPointId">Id odesilatele pozadavku Arrange(predstavuje Master objekt), url parta v dalsim problemu</param>
    /// <param name="senderAngle">uhel senderPointu, pootoceni</param>
    /// <param name="prefPlane">Nejvhodnejsi rovina pro trajektorii vlaken urcena pozici urcovaciho konektoru</param>
    /// <param name="myPosition">Aktualni pozice ID odesilatele pozadavku <senderPointId> </param>
    /// <param name="inCPathId">InpuControlPath rovnez lze urcit z inpu controlPathu, proto je jeho id zasilame take</param>
    /// <param name="arrangeType">urceni operaceArange - MOVE - posun leading point v 2D nebo ENDPOINT - rozkresleni</param>
    public override void ArrangeRelationPoints(string senderPointId, float senderAngle, PreferedPlane prefPlane,
      Point3 myPosition, string inCPathId, ArrangeType arrangeType)
    {
      base.ArrangeRelationPoints(senderPointId, senderAngle, prefPlane, myPosition, inCPathId, arrangeType);
      // The base arrange moves this point first, so the pin symbols and tables are laid out around
      // the updated centre and the sender's angle.
      _fanSupp.ArrangePinSymbolsTables(this.Center, senderAngle);
    }
    /// <summary>
    /// Prepocitava relativni posunuti vsech "potomku" OccFanInObjektu(definovano pricinou)- pouze dilcich vypoctu ArrangeRelationPoints
    /// ArrangeRelationPoints slouzi k posunuti occurence(masterPointu vysledkem RenumberID), ktery je diky posunuti ulozen v inputu novych operaci 
    /// (MOVE - OperatorManagerem - Meni se souradnice DRID - predpokladem je aktualni vypocitani relativnich roztecni v nove aktualizovanem 3D i 2D)
    /// </summary>
    public override void CorrectPosition(Point3 correction)
    {
      // Derived fan objects are shifted only once this point is arranged. Before that they have no
      // position to correct.
      if (_initDState == DerivationState.Arranged)
        _fanSupp.CorrectAllDerivedObjects(this.Nailboard, this, correction);
      base.CorrectPosition(correction);
    }

    /// <summary>
    /// UT listuje vsechny occurence vypoctenych trajektorii konektor-zarizeni, pouzite pouze pro vypocet delky vlaken a nahradni prochazeni parent-child Occurrence-Wire-Occurence-...
    /// </summary>
    /// <param name="occPaths">Vysledekt-> vypocitane wiretable</param>
    /// <param name="occParts">Vysledekt-> vypocitane wirepath</param>
    /// <param name="senderId">id posledniho "kroku" v trajektorii</param>
    /// <param name="stopId">id pocatku trajektorie</param>
    public override bool FindAllBunchSkeletOccs(Dictionary<string, OccNControlPath> occPaths, Dictionary<string, OccBaseNailWorkBunch> occParts, string senderId, string stopId)
    {
      // When the base search fails, false is returned and the fan objects are not added to the
      // result dictionaries.
      if (!base.FindAllBunchSkeletOccs(occPaths, occParts, senderId, stopId))
        return false;

      _fanSupp.FindAllBunchObjects(occPaths, occParts);
      
      return true;
    }

    #endregion ostatni

    #region Ostatni

    /// <summary>
    /// Po kazde modifikaci aplikuje do _fanSupp pozice styly a symboly. Vola se jak pri loadu nailboardu , zkopirovani nailboardu, applyconfigurations, tak i v te metode v konstruktoru
    /// </summary>
    public override void AfterFullLoaded(bool graphicsLoaded)
    {
      base.AfterFullLoaded(graphicsLoaded);

      // Settings are pushed out before SetNewVersionProps, using the centre as it stands after the
      // base load.
      _fanSupp.PropageteFanSettings( this.Center);
      _fanSupp.SetNewVersionProps();
    }

    /// <summary>
    /// volano po provedeni vsech operaci Renumber
    /// </summary>
    /// <param name="oldNewIDs">kolekce starych a novych ID</param>
    public override void AfterRenumber(Dictionary<string, string> oldNewIDs)
    {
      base.AfterRenumber(oldNewIDs);
      // The fan support keeps its own object IDs, so they have to be remapped in the same way as
      // the base IDs after renumbering.
      _fanSupp.RenumberAllIDs(oldNewIDs);
    }
    #endregion ostatni
  }
}
