/*
 * Models a control point shared by several bundles. It keeps the oriented-point behavior, draws
 * with the designer's share-point color and acts as its own complex-entity and cable-unit
 * representative. Its electrical options are derived from its master occurrences. When an attached
 * bundle is deleted, SendSignal stops the relation signal and queues a conversion to an end point.
 * Filter, run over a snapshot's command list, drops conversion commands unless exactly one master
 * bundle survives the active session's deletions.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Commands.SessionMessaging;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.CodeGenAttributes;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    [Serializable]
    [ApiClass(ApiName = "OccWsSharedControlPoint", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Project)]
    [ApiClass(ApiName = "OccWdSharedControlPoint", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Drawing)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Selectable", "Supplier", "Manufacturer", "InBom", "P8Exportable", "Color" })]
    [SerializedClass("o3_shpt")]
    public class OccSharedPoint : OccOrientedControlPoint, IDynCmdFilter
    {
        #region constructors

        public OccSharedPoint()
            : base()
        {
            _type = OCC_TYPE.wSHARED_POINT;
        }

        public OccSharedPoint(FlexBaseOrganizer workspace)
            : base(workspace)
        {
            _type = OCC_TYPE.wSHARED_POINT;
        }

        #endregion constructors

        #region public methods

        public IEnumerable<OccBundle> GetMasterBundles()
        {
            // Keeps only those master bundles of this point that confirm they are the master
            // bundle on this point.
            return _organizer.GetMasterOccsIs<OccBundle, OccBundle>(this)
                             .Where(bb => bb.IsMasterBundleOnPoint(this));
        }

        #endregion public methods
        #region relations

        public override List<DynamicCommandItem> SendSignal(
            object origInvoker, object forcedInvoker, object prevInvoker,
            RelationAction action, RelationHolder2 relHolder, object data,
            out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData
            , bool useSnapshot)
        {
            List<DynamicCommandItem> lst = new List<DynamicCommandItem>();
            // A deleted bundle ends propagation here. Every output is neutralized (action Nothing,
            // no continue) and the base signal is not sent, so the only result is the queued
            // conversion.
            if (action == RelationAction.Deleted && prevInvoker is OccBundle)
            {
                outData = null;
                outAction = RelationAction.Nothing;
                outContinue = false;
                outForcedInvoker = null;
                List<OccBundle> masterBundles = GetMasterBundles().ToList();
                if (masterBundles.Contains(prevInvoker as OccBundle))
                {
                    masterBundles.Remove(prevInvoker as OccBundle);
                }
                
                    // prevent shared point doing any acttion - it is going to be converted to endpoint - but for session and with bundle restore information 
                    lst.Add(new DynamicCommandItem(this, DynamicCommands.CmdConvertControlPoint,
                    new OccControlPoint.ConvertActionData(this.ID, OccControlPoint.ConvertActionData.ConversionType.ToEndPoint, false)));
                return lst;
            }
            // The base signal runs for every other action.
            lst.AddRange(base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data,
                out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot));
            return lst;
        }

        #endregion relations
        #region renderable methods

        override public void AddRenderable(IRenderable br)
        {
            base.AddRenderable(br);
            // Once the base has added the renderable, its color is replaced with the designer's
            // share-point color.
            br.Color = (ParentOrganizer as FlexDesigner).Settings.SharePointColor;
        }

        #endregion renderable methods
        #region other methods

        public override bool ShowProperty(string name)
        {
            // Exportable3D is shown when the designer exports control points, even if the base
            // would hide it. The base, which also handles Anchored, decides the rest, and
            // Selectable is always hidden.
            if (name == "Exportable3D" && IsExportable)
            {
                if (_organizer as FlexDesigner != null && (_organizer as FlexDesigner).Settings.ExportControlPoints)
                {
                    return true;
                }
            }
                if (!base.ShowProperty(name))
                return false;
            if (name == "Selectable")
                return false;

            return true;
        }

        #endregion other methods
        #region IOccHasElOptions

        public override List<string> ElOptionsIDs
        {
            get
            {
                // Reads are recomputed from the master occurrences on every call. The setter
                // writes to the base storage, which this getter does not read.
                return GetSharedElOptionsIDs();
            }
            set
            {
                base.ElOptionsIDs = value;
            }
        }

        #endregion IOccHasElOptions

        #region shared control point abstract methods

        public override void UpdateStyle(bool tryKeepRndColor = true)
        {
            // The style is found or created in the loading context's cache by share-point color.
            // It is applied only when a typed renderable exists.
            Style style = this.Designer.LoadingContext.StyleCache.FindOrCreateStyle(((FlexDesigner)_organizer).Settings.SharePointColor);
            if (ToTypedRenderable() == null)
                return;
            ToTypedRenderable().Style = style;
        }

        protected override R3DControlPoint CreateRenderable(Point3 center, float radius)
        {
            // Shared points are drawn with an end-point renderable.
            return new R3DEndPoint(center, radius, RndParams);
        }

        #endregion shared control point abstract methods
        #region standard point abstract methods

        public override void AfterDeserialize()
        {
            base.AfterDeserialize();
            // Set after base loading, so a loaded shared point is never independent.
            Independent = false;
        }

        public override BaseOccurrence GetComplexEntityRepresentative()
        {
            // The shared point represents itself instead of delegating to a path.
            return this;
        }

        public override BaseOccurrence GetCableUnitRepresentative()
        {
            return this;
        }

        public override bool ShouldHaveCURelation
        {
            get
            {
                // Shared points keep no cable-unit relation.
                return false;
            }
        }

        #endregion standard point abstract methods
        #region IDynCmdFilter

        /// <summary>
        /// Filtrira listu svih dynamic commandi, koje u ovom slucaju izvrsava snapshot,
        /// zato sto se ceo workspace nalazi u istom context-u.
        /// Ovde se tako filtriraju commandi visestruke konverzije.
        /// </summary>
        /// <param name="cmdList">Lista svih dynamyc commandi.</param>
        /// <param name="occsToRemove">Lista id-a okurrenca za brisanje.</param>
        /// <returns></returns>
        public List<DynamicCommandItem> Filter(List<DynamicCommandItem> cmdList, List<string> occsToRemove)
        {
            // Keeps every command except CmdConvertControlPoint commands that would convert a shared
            // point more than once within one snapshot.
            var outList = new List<DynamicCommandItem>();
            foreach (var cmd in cmdList)
            {
                if (cmd.Command == DynamicCommands.CmdConvertControlPoint)
                {
                    // Ako se ovaj shared point konvertuje, ali su njemu u okviru snapshota konvertovane sve master bundle references
                    // onda znaci da konvertujemo i ovaj, pa moramo izgubiti informaciju o drugoj konverziji.
                    var data = cmd.Data as OccControlPoint.ConvertActionData;

                    // Without an active session every conversion command is dropped, because the
                    // surviving bundles cannot be counted.
                    if (CmdSessionManager.Instance.ActiveSession == null)
                    {
                        continue;
                    }

                    OccSharedPoint pnt = SelfControler<BaseOccurrence>.FindInstance(data.SourcePointID) as OccSharedPoint;

                    // Commands whose source is not a shared point are kept. Otherwise a command is
                    // kept only when exactly one master bundle is not being deleted. With masters
                    // B1 and B2, deleting B1 keeps it; deleting both, or neither, drops it.
                    if (pnt != null)
                    {
                        // Unutar podataka ove komande se nalazi ID shared pointa koji se konvertuje.
                        if (!pnt.GetMasterBundles().Select(b => b.ID)
                            .Where(bid => !CmdSessionManager.Instance.ActiveSession.OccsToDelete.Contains(bid))
                            .CountIs(1))
                            continue;
                    }
                }
                // Commands other than conversions always reach here and keep their original order.
                outList.Add(cmd);
            }
            return outList;
        }

        #endregion
    }
}
