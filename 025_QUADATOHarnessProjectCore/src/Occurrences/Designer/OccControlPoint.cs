/*
 * Defines the abstract control point of the harness designer graph: an occurrence whose radius,
 * centre and colour live on an attached R3DControlPoint renderable and read neutral fallbacks when
 * none is attached. Its links to control paths, bundles and dimensions are not stored locally;
 * every query goes through the organizer's master, slave and relation lookups. Radius and style
 * are derived from the connected paths. SendSignal reacts to path deactivation or removal by
 * invalidating the control-point relation unless the point is persistent. Visibility setters can
 * OR in the visibility of master paths. OnHighlight records renderable and transform state that
 * OnDeHighlight later uses to undo a temporary enlargement, so the two must be called as a pair in
 * that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools;
using QUADATO.Harness.StdProviders;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Abstraktní třída kontrolního bodu
    /// </summary>
    ///<api Serialize="SerializeProps" />
    [Serializable]
    [SerializedClass("o3_cpt")]
    public abstract class OccControlPoint : BaseSimpleGraphOcc, ITypedGraphOcc<R3DControlPoint>, IConditionalDelete
    {
        #region ****** Constants, Consts & Enums ****** 

        /// <summary>
        /// Jak aktualizovat polomer KB
        /// </summary>
        public enum UpdateMode
        {
            Nothing, //!< Neaktualizovat
            Radius, //!< Pouze polomer
        }


        /// <summary>
        /// Sloužích ke zjednodušení uživatelského rozhraní
        /// </summary>
        public class ConvertActionData
        {
            /// <summary>
            /// Jakým směrem se má bod konvertovat
            /// </summary>
            public enum ConversionType
            {
               ToNonOrientedPoint, // automaticky z koncového nebo listového
               ToEndPoint, // manuální i automatická
               ToSharedPoint, // automatická
               ToMultilayerEndPoint, // manuální
            }

            /// <summary>
            /// Backing fields for the read-only properties. _cylinderID and _preferZero are set
            /// only by the five-argument constructor, so with the shorter constructor they stay
            /// null and false.
            /// </summary>
            private ConversionType _type;
            private string _sourcePoint;
            private string _cylinderID;
            private bool _preferZero;
            private bool _removeLnkd;

            /// <summary>
            /// Chains to the three-argument constructor first, so source, type and the remove flag
            /// are set before the cylinder and zero-preference values are added.
            /// </summary>
            public ConvertActionData(string sourcePointID, ConversionType direction, string cylinderID, bool preferZero, bool removeLinked)
                : this(sourcePointID, direction, removeLinked)
            {
                _cylinderID = cylinderID;
                _preferZero = preferZero;
            }

            /// <summary>
            /// removeLinked defaults to false, so new ConvertActionData(id,
            /// ConversionType.ToEndPoint) yields an action with no cylinder, no zero preference and
            /// no removal of linked occurrences.
            /// </summary>
            public ConvertActionData(string sourcePointID, ConversionType direction, bool removeLinked = false)
            {
                _sourcePoint = sourcePointID;
                _type = direction;
                _removeLnkd = removeLinked;
            }

            /// <summary>
            /// Jakým směrem se má bod konvertovat
            /// </summary>
            public ConversionType Type { get { return _type; } }

            /// <summary>
            /// Výchozí bod, který se utizoval pro generování
            /// JE TO ROUTED KONTROLNÍ BOD!
            /// </summary>
            public string SourcePointID { get { return _sourcePoint; } }

            /// <summary>
            /// Válec, který je potřeba extrudovat k cílovému bodu
            /// </summary>
            public string CylinderID { get { return _cylinderID; } }

            /// <summary>
            /// Preferuji výskyt bodu tam, kde je pozice <c>[0, 0, 0]</c>
            /// </summary>
            public bool PreferZero { get { return _preferZero; } }

            /// <summary>
            /// Promazat první konec
            /// </summary>
            public bool RemoveLinkedOccs { get { return _removeLnkd; } }

            /// <summary>
            /// Equality looks only at Type and SourcePointID. Two actions for the same point and
            /// direction compare equal even if CylinderID, PreferZero or RemoveLinkedOccs differ.
            /// </summary>
            public override bool Equals(object obj)
            {
                ConvertActionData other = obj as ConvertActionData;
                return other != null && Type == other.Type && SourcePointID == other.SourcePointID;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
        }

        /// <summary>
        /// Porovnává svazky podle ID
        /// </summary>
        protected class IOccBundleIDComparer : IEqualityComparer<IOccBundle>
        {
            /// <summary>
            /// When both arguments are BaseOccurrence instances they match by ID, so two distinct
            /// objects loaded with the same ID are equal. Any other pair falls back to reference
            /// comparison, which makes two nulls equal and an occurrence never equal to a
            /// non-occurrence.
            /// </summary>
            public bool Equals(IOccBundle x, IOccBundle y)
            {
                BaseOccurrence occX = x as BaseOccurrence;
                BaseOccurrence occY = y as BaseOccurrence;
                if (occX != null && occY != null)
                    return occX.ID == occY.ID;
                return x == y;
            }

            /// <summary>
            /// Matches Equals: occurrences hash by ID so equal IDs land in the same bucket, other
            /// bundles use their own hash, and null hashes to 0.
            /// </summary>
            public int GetHashCode(IOccBundle obj)
            {
                BaseOccurrence occ = obj as BaseOccurrence;
                if (occ == null)
                    return obj != null ? obj.GetHashCode() : 0;
                return occ.ID.GetHashCode();
            }
        }

        #endregion ****** Constants, Consts & Enums ****** 

        #region ****** Private fields ****** 

        /// <summary>
        /// Highlight state written by OnHighlight and read by OnDeHighlight: the renderable that
        /// was highlighted, its transform before enlargement, and whether it was enlarged. Being
        /// NonSerialized, these start as null and false after deserialization.
        /// </summary>
        [NonSerialized] private IRenderable _prevHl;
        [NonSerialized] private Matrix4Transform _hlTransf;
        [NonSerialized] private bool _scaledHl;

        /// <summary>
        /// While true, Deactivate or Remove signals from a path leave this point's relation valid
        /// (see SendSignal). Not serialized, so it reverts to false on load.
        /// </summary>
        [NonSerialized] private bool _persistent = false;

        /// <summary>
        /// Last interpolated path radius. PathInterpolationRadius refreshes it only when
        /// interpolation applies and otherwise returns it unchanged; its initial value is 0.
        /// </summary>
        [NonSerialized] protected float _pathInterpRad = 0;

        #endregion ****** Private fields ****** 

        #region ****** Constructors ****** 

        /// <summary>
        /// Bezparametrický konstruktor
        /// </summary>
        protected OccControlPoint()
        {
            // GetDefaultDisabledActions is virtual, so a subclass override runs here before that
            // subclass's own constructor body; the base version disables Scale only.
            _disabledActions = GetDefaultDisabledActions();
            _independent = false; // Kontrolní body jsou celkem debilní místo pro transformaci 2D ikon/symbolů a textů a tady se explicitně budou vypínat
        }

        /// <summary>
        /// Konstruktor pro nový objekt
        /// </summary>
        protected OccControlPoint(FlexBaseOrganizer workspace)
            : this(workspace, string.Empty, 0)
        { }

        /// <summary>
        /// Konstrukor pro Librararies
        /// </summary>
        protected OccControlPoint(FlexBaseOrganizer organizer, string libID, int libVersion)
            : base(organizer, libID, libVersion)
        {
            // Same defaults as the parameterless constructor, applied after the base organizer
            // constructor has run.
            _disabledActions = GetDefaultDisabledActions();
            _independent = false; // Kontrolní body jsou celkem debilní místo pro transformaci 2D ikon/symbolů a textů a tady se explicitně budou vypínat
        }

        #endregion ****** Constructors ****** 

        #region ****** Methods ******

        /// <summary>
        /// Zda má bod protínat zadanou cestu
        /// </summary>
        public abstract bool ShouldIntersectPoint(OccControlPath controlPath = null);

        /// <summary>
        /// Vyhledá kontrolní body (kromě sebe sama) svazků, které obsahují zadanou cestu.
        /// Svazky se procházejí od nejvyššího k nejnižšímu.
        /// </summary>
        public IEnumerable<OccControlPoint> NeighbourPointsByTopBundles(BaseOccurrence routedPath)
        {
            // Keeps only the bundles whose routed paths contain routedPath. The comparer matches
            // by ID, so a different instance of the same path still selects the bundle. Bundles is
            // materialised first, so the organizer is queried once per enumeration.
            List<IOccBundle> bundles = Bundles.ToList().Where(bundle => bundle.GetAllRoutedPaths().Contains(routedPath, new OccurrenceIDComparer())).ToList();
            // Sorting top to bottom matters for the Distinct below: the first copy of a point is
            // kept, so a point shared by several bundles is yielded at the position of its highest
            // bundle.
            bundles.SortFromTopToBottom();
            // Each bundle yields its control points other than this one; nulls are dropped and
            // duplicates are removed by ID. Because this is an iterator, nothing runs until the
            // caller enumerates, and each enumeration repeats the organizer queries.
            foreach (OccControlPoint nPoint in bundles.SelectMany(path => path.GetOtherControlPoints(this)).WhereNotNull().Distinct(cpoint => cpoint.ID))
            {
                yield return nPoint;
            }
        }

        /// <summary>
        /// Svazky, ke kterým je bod připojen
        /// </summary>
        public IEnumerable<IOccBundle> Bundles
        {
            get
            {
                // Builds a new list from the organizer on every get, so callers see a snapshot and
                // later relation changes are not reflected in it.
                return ParentOrganizer.GetMasterOccs(this).Where(occ => occ is IOccBundle).Cast<IOccBundle>().ToList();
            }
        }

        /// <summary>
        /// Poloměr kulového bodu
        /// </summary>
        public virtual float Radius
        {
            // Reads 0 when graphics are not loaded or the renderable is not an R3DControlPoint.
            // The setter silently does nothing when no typed renderable exists.
            get { return GraphicLoaded ? ToTypedRenderable()?.Radius ?? 0f : 0f; }
            set
            {
                R3DControlPoint rnd = ToTypedRenderable();
                if (rnd != null) rnd.Radius = value;
            }
        }

        /// <summary>
        /// Pozice ve světě
        /// </summary>
        public Point3 Center
        {
            // Unlike Radius, the getter does not check GraphicLoaded; it reads Point3.Invalid only
            // when no typed renderable is present.
            get { return ToTypedRenderable()?.Center ?? Point3.Invalid; }
            set
            {
                R3DControlPoint rnd = ToTypedRenderable();
                if (rnd != null) rnd.Center = value;
            }
        }

        /// <summary>
        /// Trvalý bod se při odstranění nebo deaktivaci cesty nezneplatní
        /// </summary>
        public bool Persistent { get { return _persistent; } set { _persistent = value; } }

        /// <summary>
        /// Vykreslovací barva pro kulový kontrolní bod. 
        /// </summary>
        [EditableAttribute(Name = "pgnColor", Description = "pgdColor", Category = "pgcGeneral")]
        [ApiProperty(ApiName = "Color", PropertyType = "ColorProperty", IsReadOnly = true, DocumentationPath = "docs/members[@name='Properties']/ColorRO/*",
            DocumentationFile = "../../Documentation/docsOccProperties.xml", DataRequest = ApiDataReaderRequest.Read)]
        public virtual FlexColor Color
        {
            // FlexColor.Invalid stands for "no renderable". Setting the colour without a
            // renderable is silently ignored.
            get { return ToTypedRenderable()?.Color ?? FlexColor.Invalid; }
            set
            {
                R3DControlPoint rnd = ToTypedRenderable();
                if (rnd != null) rnd.Color = value;
            }
        }

        /// <summary>
        /// Poloměr cesty v tomto bodě při interpolaci průměru mezi kontrolními body.
        /// </summary>
        /// <remarks>Pokud se interpolace nepoužije, vrací naposledy uložený poloměr
        /// </remarks>
        public float PathInterpolationRadius
        {
            get
            {
                // Only the first top path is consulted. The cache is refreshed from
                // path.GetRadiusAtPoint(ID) only when the point does not intersect that path and
                // the path uses DiameterInterpolationBetweenCP; otherwise, including when no path
                // exists, the last cached value is returned. The getter therefore also writes to
                // _pathInterpRad.
                OccControlPath path = GetTopPath_First() as OccControlPath;
                if (!ShouldIntersectPoint(path)
                    && path != null
                    && path.Algorithm == PathInterpolationAlg.DiameterInterpolationBetweenCP)
                {
                    _pathInterpRad = path.GetRadiusAtPoint(ID);
                }
                return _pathInterpRad;
            }
        }

        /// <summary>
        /// Reading PathInterpolationRadius already refreshes the cache when interpolation applies,
        /// so this call only forces that evaluation.
        /// </summary>
        public void UpdateCachedIRad() { _pathInterpRad = PathInterpolationRadius; }

        /// <summary>
        /// Copies the other point's raw cached value without re-evaluating its paths; a null source
        /// leaves this cache untouched.
        /// </summary>
        public void CopyCachedIRad(OccControlPoint fromCp) { if (fromCp != null) SetCachedIRad(fromCp._pathInterpRad); }

        public void SetCachedIRad(float val) { _pathInterpRad = val; }

        /// <summary>
        /// Debug výpis nadřazených cest
        /// </summary>
        [Editable(Category = "DEBUG", Name = "MasterPaths", ReadOnly = true, LRSable = false)]
        public string DBG_MasterPaths
        {
            get
            {
                // For each master control path, appends "Name[ID]; ". Paths A (ID 1) and B (ID 2)
                // give "A[1]; B[2]; "; with no master paths the result is an empty string.
                StringBuilder sb = new StringBuilder();
                foreach (BaseOccurrence occ in _organizer.GetMasterOccsIs<OccControlPath>(this))
                {
                    sb.Append(occ.Name);
                    sb.Append("[");
                    sb.Append(occ.ID);
                    sb.Append("]; ");
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Funkce pro zaslání signálu
        /// </summary>
        /// <param name="origInvoker">Inicializační inv - vždy Occurrence</param>
        /// <param name="forcedInvoker">Pokud se je nastaven, tak se jím generuje</param>
        /// <param name="prevInvoker">Predchozi inv - Occurrence nebo null</param>
        /// <param name="action">Akce</param>
        /// <param name="relHolder">Holder relace</param>
        /// <param name="data">Data signálu</param>
        /// <param name="outForcedInvoker">Outer forced Invoker pro propadnutí</param>
        /// <param name="outContinue">pokud je vrácena hodnota false, operace se mohou vrátit</param>
        /// <param name="outAction"></param>
        /// <param name="outData"></param>
        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker,
            RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            // All out values start as "stop here" defaults, so every branch below leaves them
            // assigned even when it never touches them.
            outData = null;
            outAction = RelationAction.Nothing;
            outContinue = false;
            outForcedInvoker = null;

            if (action == RelationAction.Disconnect || action == RelationAction.Deleted)
            {
                bool hasBundle = false;
                BaseOccurrence bundle = _organizer.GetSlavedOccsFirst(this);
                if (bundle != null)
                    hasBundle = true;

                if (hasBundle && bundle != prevInvoker) // pokud nejde o pad ale wire, tak nesmi zase pustit signal zpatky do wire
                {
                    outData = data;
                    outContinue = true;
                    outAction = action;
                    outForcedInvoker = forcedInvoker;
                }
            }
            // Commands produced by the Deactivate/Remove branch; for Update it stays empty and is
            // returned as is.
            List<DynamicCommandItem> connectedPaths = new List<DynamicCommandItem>();

            switch (action)
            {
                case RelationAction.Deactivate:
                case RelationAction.Remove:
                    // Handles only signals that come from a control path and whose data is not an
                    // OccLatentWire.DynCmdDeactivateData; anything else falls through with no
                    // commands. String data is taken as a cylinder ID.
                    if (prevInvoker is OccControlPath && !QUADATO.Harness.Core.Utils.Utils.ObjectIs<OccLatentWire.DynCmdDeactivateData>(data))
                    {
                        OccControlPath path = prevInvoker as OccControlPath;
                        string cyl = string.Empty;
                        if (QUADATO.Harness.Core.Utils.Utils.ObjectIs<string>(data))
                            cyl = (string)data;

                        // The relation is invalidated only for a non-persistent point, and only if
                        // no cylinder is named or the named cylinder exists on the path and lists
                        // this point. With data "c1" and c1 holding this point's ID, the point is
                        // invalidated; if c1 is missing or lists only other points, the relation
                        // stays valid. Non-string data leaves cyl empty, so any non-persistent
                        // point is invalidated.
                        if (!_persistent && !(cyl != string.Empty && (!path.HasCylinder(cyl) || !path.GetControlPointIDs(cyl).Contains(ID))))
                        {
                            // Marks the path-to-point ControlPoint relation invalid and queues a
                            // SetInvalid command for this point. The out values keep their stop
                            // defaults.
                            _organizer.SetRelationsValidity(prevInvoker as BaseOccurrence, this, RelationType.ControlPoint, false);
                            connectedPaths.Add(new DynamicCommandItem(this, DynamicCommands.SetInvalid, null));
                        }
                    }
                    break;
                // Update returns an empty list without calling the base class, and the out values
                // stay at their defaults.
                case RelationAction.Update:
                    break;
                default:
                    // A Disconnect coming from exactly OccAnnotation (an exact type check, so
                    // subclasses do not match) ends propagation here with an empty command list.
                    if (action == RelationAction.Disconnect && prevInvoker != null && prevInvoker.GetType() == typeof(OccAnnotation))
                    {
                        outContinue = false;
                        outAction = RelationAction.Nothing;
                        outData = null;
                        outForcedInvoker = null;
                        return new List<DynamicCommandItem>();
                    }
                    // Every other action goes to the base implementation, which assigns all four
                    // out values itself.
                    return base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker,
                        out outContinue, out outAction, out outData, useSnapshot);
            }

            return connectedPaths;
        }

        /// <summary>
        /// Převede obecný renderable na kontrolní bod
        /// </summary>
        /// <returns></returns>
        public R3DControlPoint ToTypedRenderable() { return GetSpecialRenderable() as R3DControlPoint; }

        /// <summary>
        /// Vytvoří renderable tohoto kontrolního bodu.
        /// </summary>
        protected virtual R3DControlPoint CreateRenderable(Point3 center, float radius)
        {
            // The default renderable is a non-oriented point. Its radius comes from the settings:
            // DefaultBundleDiameter × ControlPointSizeRatio × 0.01, so a diameter of 10 and a
            // ratio of 50 give 5. Subclasses override this method to build other renderable types.
            return new R3DNonOrientedControlPoint(center, (float)(Designer.Settings.DefaultBundleDiameter.NumVal * Designer.Settings.ControlPointSizeRatio * 0.01), RndParams)
            {
                Color = QUADATO.Harness.Core.Settings.Settings.Common.DefaultColor
            };
        }

        /// <summary>
        /// Vytvoří renderable tohoto kontrolního bodu a připojí ho na scénu aktuálního pohledu
        /// </summary>
        /// <seealso cref="CreateRenderable"/>
        /// <seealso cref="AttachGraphics"/>
        public void CreateAttachRenderable(Point3 center, float radius)
        {
            // Order matters: the renderable must exist and be added to the current view's scene
            // before AttachGraphics runs.
            R3DControlPoint rnd = CreateRenderable(center, radius);
            AddRenderable(rnd, Designer.CurrentView.Scene);
            AttachGraphics(null); // nu, toto je spíše potvrzení. AddRenderable již kontrolní bod probudilo
        }

        /// <summary>
        /// Vrací největší poloměr připojených cest, které jsou součástí konfigurace
        /// </summary>
        protected float GetMaxPathRad()
        {
            // Returns the largest Radius among master control paths that FlexDesigner counts as
            // part of the configuration; with none it returns 0, which UpdateRadius treats as
            // "keep the current size".
            float rad = 0;
            OccControlPath path;
            foreach (BaseOccurrence occ in _organizer.GetMasterOccsIs<OccControlPath>(this, true))
            {
                path = occ as OccControlPath;
                if (path != null && ((FlexDesigner)_organizer).IsPartOfConfiguration(path))
                    rad = MathUtils.Max(rad, path.Radius);
            }
            return rad;
        }

        /// <summary>
        /// The size ratio is a percentage: a ControlPointSizeRatio of 50 gives 0.5.
        /// </summary>
        protected virtual float CPRadiusRatio { get { return 0.01f * Designer.Settings.ControlPointSizeRatio; } }

        /// <summary>
        /// Přepočítá poloměr podle nejširší připojené cesty
        /// </summary>
        public virtual float UpdateRadius(bool setvalue)
        {
            // Example: the widest configured path has radius 4 and the ratio is 50, giving 4 × 0.5
            // = 2. When no path qualifies the product is near zero, so the current Radius is
            // returned and nothing is written, even if setvalue is true.
            float rad = GetMaxPathRad();
            rad *= CPRadiusRatio;

            if (rad.IsCloseToZero())
            {
                return Radius;
            }

            if (setvalue) Radius = rad;
            return rad;

        }

        /// <summary>
        /// Přepočítá poloměr podle nejširší platně připojené cesty
        /// </summary>
        public virtual float UpdateRadius2(bool setvalue)
        {
            // Like UpdateRadius, except that only valid master relations count and a path must
            // have more than one control point to contribute.
            float rad = 0;
            OccControlPath path;

            foreach (var rel in _organizer.GetMasterRelationsOcc(ID))
            {
                path = _organizer.GetOccurrenceByRel(rel) as OccControlPath;
                if (rel.IsValid && path != null && path.Indexer.CPCount > 1 && ((FlexDesigner)_organizer).IsPartOfConfiguration(path))
                    rad = MathUtils.Max(rad, path.Radius);
            }

            // Same scaling and zero fallback as UpdateRadius: a near-zero result returns the
            // existing Radius unchanged.
            rad *= CPRadiusRatio;
            if (rad.IsCloseToZero())
            {
                return Radius;
            }

            if (setvalue) Radius = rad;
            return rad;
        }

        public virtual Vector3 GetOrientationForWire(OccControlPath wire)
        {
            // Resolve bundle
            IOccBundle actualTop = null;
            // Relations come from this point's masters, while candidate bundles come from the
            // wire's masters. The two sets are intersected in the loop below.
            List<IRelation> rels = _organizer.GetMasterRelationsOcc(ID);
            IEnumerable<IOccBundle> topCables = _organizer.GetMasterOccsIs<IOccBundle, IOccBundle>(wire);
            // For a wire that is a top cable subpart, bundles over its top cable are also
            // candidates.
            if (wire is IOccCablesSubpart && ((IOccCablesSubpart)wire).IsTopEntity()) topCables = topCables.Concat(_organizer.GetMasterOccsIs<IOccBundle, IOccBundle>(((IOccCablesSubpart)wire).GetTopCable() as BaseOccurrence));

            // With no candidate bundle or no master relation there is nothing to match, so a zero
            // vector is returned.
            if (topCables.IsEmpty() || rels.Count == 0)
                return Vector3.Zero;

            // Picks the first valid-type ControlPoint master that is also a bundle over the
            // wire, or over its top cable when the wire is a top subpart. A zero vector means no
            // orientation could be resolved.
            for (int i = 0; i < rels.Count && actualTop == null; i++)
            {
                if (rels[i].Type == RelationType.ControlPoint && _organizer.GetOccurrenceByRel(rels[i]) is IOccBundle && topCables.Contains(_organizer.GetOccurrenceByRel(rels[i]) as IOccBundle))
                {
                    actualTop = _organizer.GetOccurrenceByRel(rels[i]) as IOccBundle;
                }
            }

            if (actualTop == null)
                return Vector3.Zero;

            // The orientation itself is computed by the bundle for this point.
            return actualTop.GetOrientation(this);
        }

        /// <summary>
        /// Returns true only when no ControlPoint relation in either direction is still valid and
        /// the graphics are attached.
        /// </summary>
        public bool PostDeleteSwitch()
        {
            // Slave relations are checked first, then master relations; the first valid
            // ControlPoint relation found ends the search with false.
            foreach (IRelation rel in _organizer.GetSlaveRelationsOcc(this))
            {
                if (rel.Type == RelationType.ControlPoint && rel.IsValid)
                    return false;
            }

            foreach (IRelation rel in _organizer.GetMasterRelationsOcc(this))
            {
                if (rel.Type == RelationType.ControlPoint && rel.IsValid)
                    return false;
            }

            return _graphicsAttached;
        }

        public virtual void UpdateStyle(bool tryKeepRndColor = true)
        {
            // Uses the style of the first top path, or null when the point lies on no control
            // path.
            OccControlPath path = GetTopPath_First() as OccControlPath;
            UpdateStyle(path != null ? path.Style : null, tryKeepRndColor);
        }

        /// <summary>
        /// Aktualizuje styl kulového vrcholu pokud je platný níže uvedenými podmínkami. 
        /// Tato metoda nepracuje s velikostí bodu, pouze jeho barvou
        /// </summary>
        /// <remarks>
        /// Metodu nelze volat v konstruktoru tohoto objektu
        /// </remarks>
        protected Style UpdateStyle(Style parentStyle, bool tryKeepRndColor = true) 
        {
            // Without a Designer there is no style cache, so nothing is changed and null is
            // returned.
            if (Designer == null) return null;

            // Starts from the cached style for the default studio colour, which is used when
            // neither rule below applies.
            Style style = Designer.LoadingContext.StyleCache.FindOrCreateStyle(StudioSettings.Instance.DefaultColor);
            R3DControlPoint rnd = ToTypedRenderable();
            // tohle je snad divne, ve smyslu, ze kazde CP by melo byt jen ContraPoint, nikoli NoneOrientedPoint, ale na tomhle jsou zavisle nasledne podminky ve formatu EC.GetRenderable().Style.Diffuse != null
            if (tryKeepRndColor && rnd != null && rnd.Style != null)
            {
                // The renderable's own style is kept only if it carries a diffuse colour or
                // texture; an empty style is replaced by the default.
                if (rnd.Style.Diffuse != null || rnd.Style.DiffuseTexture != null)
                {
                    style = rnd.Style;
                }
            }
            // Precedence: with ControlPointTakeoverColor on, the parent path's style overrides
            // both the kept renderable style and the default; otherwise the parent style is
            // ignored.
            if (((FlexDesigner)_organizer).Settings.ControlPointTakeoverColor && parentStyle != null)
                style = parentStyle;

            // The style is applied only when a renderable exists, but it is returned in either
            // case.
            if (style != null && rnd != null) rnd.Style = style;
            return style;
        }

        /// <summary>
        /// Vrací všechny cesty, ke kterým je bod připojen.
        /// </summary>
        public virtual IEnumerable<IControlPath> GetAllPaths()
        {
            // Returns an empty sequence when there is no organizer; GetMasterPaths below has no
            // such check.
            if (_organizer == null) return Enumerable.Empty<IControlPath>();
            return _organizer.GetMasterOccsIs<IControlPath, IControlPath>(this);
        }

        /// <summary>
        /// Vrací nadřazené cesty bodu.
        /// </summary>
        public IEnumerable<IControlPath> GetMasterPaths()
        {
            return _organizer.GetMasterOccsIs<IControlPath, IControlPath>(this);
        }

        /// <summary>
        /// Vrací první nejvyšší cestu, na které bod leží.
        /// </summary>
        public IControlPath GetTopPath_First()
        {
            // Returns null when the point lies on no path.
            return GetTopPath_All().FirstOrDefault();
        }

        /// <summary>
        /// Vrací nejvyšší cesty, na kterých bod leží.
        /// </summary>
        public IEnumerable<IControlPath> GetTopPath_All()
        {
            // A single path is returned directly. With several paths, a virtual leading path is
            // always yielded; any other path is yielded only if none of its routing path's master
            // paths is also among this point's paths. For example, with paths A and B, where B's
            // routing path has master A, B is skipped. With no paths nothing is yielded.
            List<IControlPath> paths = GetAllPaths().ToList();

            if (paths.CountIs(1))
                yield return paths.First();
            else
            {
                foreach (IControlPath path in paths)
                {
                    if (QUADATO.Harness.Core.Utils.Utils.ObjectIs<OccVirtualLeadingPath>(path))
                        yield return path;
                    else
                    {
                        BaseOccurrence routingPath = path.GetForRouting_RelationPath<IControlPath>() as BaseOccurrence;
                        // A path without a routing relation path ends the whole enumeration, so
                        // later paths in the list are not yielded either.
                        if (routingPath == null)
                            break;

                        if (_organizer.GetMasterOccsIs<IControlPath, IControlPath>(routingPath).Where(paths.Contains).IsEmpty())
                            yield return path;
                    }
                }
            }
        }

        /// <summary>
        /// Aktualizuje poloměr a barvu bodu
        /// </summary>
        public void UpdateColorRadius(bool setRadius)
        {
            // Radius is updated before style; UpdateStyle changes only the renderable style, not
            // the size.
            UpdateRadius(setRadius);
            UpdateStyle();
        }

        /// <seealso cref="FlexDesigner.UpdatePathsCPointsVisibility"/>
        public virtual void UpdateTreeviewVisibilityRels(bool updateTreeview)
        {
            // Sets the relation visibility from each connected path to this point, passing false
            // for both flags, then reloads the point in the treeview.
            foreach (IControlPath path in GetAllPaths()) _organizer.SetRelationsVisibility((BaseOccurrence)path, this, false, false);
            _organizer.ReloadOccInTreeview(this, updateTreeview);
        }

        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            // Only scaling is disabled by default; the Scale setter below also rejects any value
            // other than ones.
            return OccurrenceActionType.Scale;
        }

        #endregion ****** Methods ****** 

        #region ****** IOccEWBase ******

        public override bool IsExportable
        {
            // Always true, so whether Exportable3D is shown depends only on the
            // ExportControlPoints setting (see ShowProperty).
            get { return true; }
        }

        #endregion ****** IOccEWBase ******

        #region ****** EditableS Attributes ******

        public override List<string> ElOptionsIDs
        {
            get
            {
                // The options are taken from the first master IFlexibleLength occurrence. Without
                // an organizer or such a master, a new empty list is returned on each get.
                if (_organizer != null)
                {
                    BaseOccurrence path = _organizer.GetMasterOccsFirstIs<IFlexibleLength>(this);
                    if (path != null)
                        return path.ElOptionsIDs;
                }
                return new List<string>();
            }
            set { base.ElOptionsIDs = value; }
        }

        /// <summary>
        /// Určuje, zda se vlastnost zobrazí
        /// </summary>
        public override bool ShowProperty(string name)
        {
            #region Removed properties (HW-120)

            // These two properties are hidden before the base check runs, so the base class never
            // gets to show them.
            if ("PG_SupplierID" == name)
                return false;

            if ("PG_ManufacturerID" == name)
                return false;

            #endregion

            // A base-class veto wins over every rule below; each later check can only hide further
            // properties.
            if (!base.ShowProperty(name))
                return false;

            if (name == "ElOptions")
                return false;

            if (name == "LibraryName")
                return false;

            if (name == "LibraryVariant")
                return false;

            if (name == "ERPNumber")
                return false;

            if (name == "InBom")
                return false;

            if (name == "PG_Harness")
                return false;

            if ("LeadTime" == name)
                return false;

            if ("ManufacturingColor" == name)
                return false;

            if ("Temperature" == name)
                return false;

            if ("MinimumOrderQuantity" == name)
                return false;

            if ("LeadTime_RP" == name)
                return false;

            if ("Temperature_RP" == name)
                return false;

            if ("MinimumOrderQuantity_RP" == name)
                return false;

            // Exportable3D is hidden when the designer's ExportControlPoints setting is off. If
            // the organizer is not a FlexDesigner, the setting counts as true and the property
            // stays visible.
            if ("Exportable3D" == name)
            {
                if (IsExportable)
                {
                    if (!((_organizer as FlexDesigner)?.Settings.ExportControlPoints ?? true))
                        return false;
                }
            }

            // Color and the debug MasterPaths property are shown only while RedPillMod is active.
            if (name == "Color" || name == "MasterPaths")
                return (RedPillMod.IsActive);

            return true;
        }

        #endregion ****** EditableS Attributes ******

        #region ****** IOccStatus ******
        /// <summary>
        /// IOccStatus
        /// </summary>
        public override bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                // With propagation off, the requested value is stored directly. With propagation
                // on, it is OR-ed with each master control path's Visible, except for pins and
                // leading-part points. Hiding a point whose master path is visible therefore still
                // leaves it visible.
                bool newShowValue = value;

                if (!AutoPropagateVisibility)
                {
                    base.Visible = newShowValue;
                    return;
                }
                if (_organizer != null)
                {
                    foreach (BaseOccurrence occ in _organizer.GetMasterOccs(this))
                    {
                        if (occ is OccControlPath
                            && !(this is OccPin)
                            && !(this is OccEndPointLeadingPart)
                            && !(this is OccPointLeadingPart))
                        {
                            newShowValue |= occ.Visible;
                        }
                    }

                    // Non-oriented points additionally require the designer's ShowControlPoints
                    // setting: propagated true with ShowControlPoints off becomes false.
                    if (this is OccNonOrientedControlPoint)
                    {
                        if (newShowValue && (_organizer as FlexDesigner).Settings.ShowControlPoints)
                        {
                            newShowValue = true;
                        }
                        else
                        {
                            newShowValue = false;
                        }
                    }
                }

                // Without an organizer the requested value is stored unchanged.
                base.Visible = newShowValue;
            }
        }

        public override void SetVisibility(bool visible, object caller)
        {
            // A null caller, or a caller that IsTypeof counts as a BaseOccurrence, sets visibility
            // directly and skips propagation from the master paths. Any other caller goes through
            // the propagating Visible setter.
            if (caller == null || caller.IsTypeof<BaseOccurrence>())
            {
                base.Visible = visible;
                return;
            }
            Visible = visible;
        }

        /// <summary>
        /// IOccStatus
        /// </summary>
        public override bool VisibleByUser
        {
            get
            {
                return base.VisibleByUser;
            }
            set
            {
                // Same propagation as the Visible setter, but it ORs the master paths'
                // VisibleByUser and writes base.VisibleByUser.
                bool newShowValue = value;

                if (!AutoPropagateVisibility)
                {
                    base.VisibleByUser = newShowValue;
                    return;
                }

                if (_organizer != null)
                {
                    foreach (BaseOccurrence occ in _organizer.GetMasterOccs(this))
                    {
                        if (occ is OccControlPath
                            && !(this is OccPin)
                            && !(this is OccEndPointLeadingPart)
                            && !(this is OccPointLeadingPart))
                        {
                            newShowValue |= occ.VisibleByUser;
                        }
                    }

                    if (this is OccNonOrientedControlPoint)
                    {
                        if (newShowValue && (_organizer as FlexDesigner).Settings.ShowControlPoints)
                        {
                            newShowValue = true;
                        }
                        else
                        {
                            newShowValue = false;
                        }
                    }
                }

                base.VisibleByUser = newShowValue;
            }
        }

        #endregion ****** IOccStatus ******

        #region ****** IOccGetStructure ******

        public override SortedOccurrences GetStructure()
        {
            // Constraints are materialised into a list when the structure node is built, so later
            // constraint changes do not reach this node.
            return new SortedOccsControlPoint { Occurrence = this, Linked = GetLinkedStructure(), Constraints = GetConstraints().ToList() };
        }
        #endregion ****** IOccGetStructure ******

        #region ****** IOccMouseControl ******

        public override void OnHighlight()
        {
            // Enlarges points that appear too small while highlighted. One world pixel is taken as
            // the distance between the world images of window points (-1,-1,0) and (1,1,0),
            // divided by the view width. Dividing the bounding-sphere radius by it gives the
            // on-screen size.
            if (StudioSettings.Instance.PinsHighlightEnlarge)
            {
                // Standart
                ITransformRenderable rndBase = GetRenderable() as ITransformRenderable;
                if (rndBase == null || _organizer.CurrentView == null)
                {
                    return;
                }

                // A zero-sized view would divide by zero below, so highlighting is skipped.
                if (_organizer.CurrentView.Width == 0 || _organizer.CurrentView.Height == 0)
                    return;

                // Vezmeme pixely dle šířky
                int width = _organizer.CurrentView.Width;

                Point3 pix_1_1 = _organizer.CurrentView.WindowToWorld(new Point3(-1, -1, 0));
                Point3 pix_m1_m1 = _organizer.CurrentView.WindowToWorld(new Point3(1, 1, 0));

                float oneWorldPixel = new Vector3(pix_1_1 - pix_m1_m1).Length / width;

                float sizeOnScreen = rndBase.BoundingSphere.radius / oneWorldPixel;

                // The renderable is recorded before the size test, so OnDeHighlight can verify it
                // is still the same object.
                _prevHl = ToTypedRenderable();
                _scaledHl = sizeOnScreen < StudioSettings.Instance.PixelHighlightThreshold;

                if (_scaledHl)
                {
                    // The transform is saved before any scaling. A renderable that is already
                    // scaled keeps _scaledHl true but is not enlarged again, so de-highlighting
                    // just restores the saved transform.
                    _hlTransf = _prevHl.Transform;
                    if (!rndBase.Scale.EqualsWithEps(Vector3.Ones))
                        return;

                    // Process_Dirty is switched off for the scaling and then restored to its
                    // previous value, not to true.
                    bool dirty = RenderableConfig.Process_Dirty;
                    RenderableConfig.Process_Dirty = false;

                    // Example: a threshold of 8 px with a size on screen of 4 px gives a factor of
                    // 2, enlarging the point uniformly about the origin.
                    float scaleMul = StudioSettings.Instance.PixelHighlightThreshold / sizeOnScreen;

                    (_prevHl as ITransformRenderable).ScaleBy(scaleMul * Vector3.Ones, Vector3.Zero);

                    RenderableConfig.Process_Dirty = dirty;
                }
            }
        }


        public override void OnDeHighlight()
        {
            // Without a current view, nothing is restored.
            if (_organizer.CurrentView == null)
            {
                return;
            }

            if (StudioSettings.Instance.PinsHighlightEnlarge)
            {
                // Standart
                IRenderable curr = ToTypedRenderable();

                // Restores only if the renderable is still the one recorded at highlight time, so
                // a renderable replaced in between is left untouched.
                if (curr != _prevHl) return;
                if (curr == null) return;

                if (_scaledHl)
                {
                    bool dirty = RenderableConfig.Process_Dirty;
                    RenderableConfig.Process_Dirty = false;

                    // Assigning the saved transform undoes the enlargement exactly, with
                    // Process_Dirty suspended in the same way as in OnHighlight.
                    _prevHl.Transform = _hlTransf;

                    RenderableConfig.Process_Dirty = dirty;

                }
            }
        }

        /// <summary>
        /// Nedovoleno
        /// </summary>
        public override Vector3 Scale
        {
            get { return base.Scale; }
            set
            {
                // Any value other than Vector3.Ones is ignored, so a control point always keeps
                // unit scale.
                if (value != Vector3.Ones)
                    return;

                base.Scale = value;
            }
        }
        #endregion
        #region ****** Static phamtom methods ******

        /// <summary>
        /// Vytvoření instance bodu
        /// </summary>
        public static OccControlPoint CreatePointOcc<Tocc, Trnd>(OccControlPath parentPath, Point3 coords)
            where Tocc : OccControlPoint
            where Trnd : R3DControlPoint
        {
            // Colour is the path colour when ControlPointTakeoverColor is on, otherwise the studio
            // default. Radius = path radius × 0.01 × ratio, so radius 4 with ratio 50 gives 2.
            FlexDesigner wsp = parentPath.ParentOrganizer as FlexDesigner;
            FlexColor color = wsp.Settings.ControlPointTakeoverColor ? (FlexColor)parentPath.Color : StudioSettings.Instance.DefaultColor;
            float radius = parentPath.Radius * 0.01f * wsp.Settings.ControlPointSizeRatio;

            // The new point is attached to the parent of the path's renderable, or to the current
            // view's scene when the path has no renderable.
            IRenderable parent = parentPath.GetRenderable();
            parent = parent != null ? parent.Parent : wsp.CurrentView.Scene;

            return CreatePointOcc<Tocc, Trnd>(wsp, coords, radius, color, parent);
        }

        /// <summary>
        /// Funkce pro vytvoření instance tohoto kontrolního bodu <see cref="OccControlPoint"/>
        /// </summary>
        /// <typeparam name="Tocc">Occurrence - generická. Může to být jak non-oriented, tak point</typeparam>
        /// <typeparam name="Trnd">Renderable</typeparam>
        /// <param name="wsp">Workspace, kam patří</param>
        /// <param name="coords">Souřadnice bodu</param>
        /// <param name="rad">Poloměr bodu</param>
        /// <param name="col">Barva bodu</param>
        /// <param name="parentRnd">Rodičovský renderable, ke kterému se bod připojí</param>
        /// <returns>Novou instanci přidanou do workspace</returns>
        public static OccControlPoint CreatePointOcc<Tocc, Trnd>(FlexDesigner wsp, Point3 coords, float rad, FlexColor col, IRenderable parentRnd)
            where Tocc : OccControlPoint
            where Trnd : R3DControlPoint
        {
            //  Creation point
            Tocc cPoint = (Tocc)Activator.CreateInstance(typeof(Tocc), new object[] { wsp });

            // Tocc must have a public constructor taking the designer, and Trnd one taking
            // (Point3, float, renderable params); otherwise Activator throws. The renderable is
            // added to the parent first, GraphicLoaded is set before AttachGraphics, the
            // occurrence is registered in the workspace, and the colour is applied last.
            Trnd cPointRnd = CreatePointRnd<Trnd>(wsp, coords, rad, parentRnd);
            cPoint.AddRenderable(cPointRnd);
            cPoint.GraphicLoaded = true;
            cPoint.AttachGraphics(parentRnd);
            wsp.AddOccurrence(cPoint);

            cPointRnd.Color = col;
            return cPoint;
        }


        /// <summary>
        /// Vytvoří renderable bodu
        /// </summary>
        public static Trnd CreatePointRnd<Trnd>(FlexDesigner wsp, Point3 coords, float rad, IRenderable parent)
             where Trnd : R3DControlPoint
        {
            Trnd retval;
            // Arguments are passed in the order centre, radius, render parameters, matching the
            // constructor Trnd must provide.
            retval = (Trnd)Activator.CreateInstance(typeof(Trnd), new object[] { coords, rad, wsp.GetRenderableParams() });

            // With a null parent the renderable is created but not attached anywhere.
            if (parent != null) parent.Add(retval);
            return retval;
        }

        #endregion ****** Static phamtom methods ******

        #region ****** Dimension & signal routine ******
        /// <summary>
        /// vrací Dimension, kterej je svázán s ocurrence pomocí vazby
        /// </summary>
        public IEnumerable<OccActiveDimensionBase> GetAssociatedDimensions()
        {
            // Dimensions come from the organizer's slaved occurrences; the result is empty when
            // there is no organizer.
            return _organizer == null ? Enumerable.Empty<OccActiveDimensionBase>() : _organizer.GetSlavedOccsIs<OccActiveDimensionBase>(this).Cast<OccActiveDimensionBase>();
        }

        public IEnumerable<OccActiveDimensionBase> GetCommonDimensionsWith(OccControlPoint otherPoint)
        {
            // Intersect uses default equality and removes duplicates, so each dimension linked to
            // both points appears once.
            return GetAssociatedDimensions().Intersect(otherPoint.GetAssociatedDimensions());
        }

        #endregion
    }
}
