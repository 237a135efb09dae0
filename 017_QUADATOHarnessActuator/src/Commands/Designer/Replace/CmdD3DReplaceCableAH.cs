/*
 * Swaps the library part behind each selected cable occurrence and lets the swap be undone and
 * redone. Redo saves each cable's previous library GuidVer by position the first time it runs,
 * then applies PartGuidVer. Undo puts the saved GuidVers back in the same order. Both refresh the
 * bundles the cables cross and redraw.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer.Replace
{
    [Obsolete("Not supported since HEx 2.0")]
    public class CmdD3DReplaceCableAH : CmdD3DRePlaceBase_Deprecated<OccCableAH>
    {
        /// <summary>
        /// Only the keys are used, as the set of bundles to refresh; the dictionary keeps each
        /// bundle once even when several cables cross it.
        /// </summary>
        private Dictionary<OccControlPath, bool> _bundles;
        public CmdD3DReplaceCableAH(FlexBaseOrganizer org, BookmarkList bmk) : base(org, bmk)
        {
            _bundles = new Dictionary<OccControlPath, bool>();
            this._category = new CategoryType[] { CategoryType.Cable };
        }
        protected override bool TestOcc(BaseOccurrence what)
        {
            return what is OccCableAH;
        }

        protected override void AfterSSTest()
        {
            // Each selected occurrence is read as an OccControlPath, and only crossing bundles
            // that are OccBundle instances are recorded.
            foreach (OccControlPath occCableAH in _occurrences)
            {
                foreach (IOccBundle bundle in occCableAH.GetAllCrossingBundles())
                {
                    if (bundle is OccBundle)
                    {
                        _bundles[bundle as OccControlPath] = false;
                    }
                }
            }
        }
        /// <summary>
        /// Entry i of _newLibGuidVers holds the GuidVer that cable i had before the first Redo, so
        /// _occurrences must keep the order it had then.
        /// </summary>
        public override void Undo()
        {
            base.Undo();

            if ((PartGuidVer.GUID != null))
            {
                int i = 0;
                foreach (OccCableAH occ in _occurrences)
                {
                    occ.UpdateLibEntity(_newLibGuidVers[i]);
                    i++;
                }

                CmdD3DRouteBase.UpdateBundles(_bundles.Keys);
                RenderControl();
            }
        }
        public override void Redo()
        {
            base.Redo();

            if ((PartGuidVer.GUID != null))
            {
                // The GuidVer list is filled only while it is empty, so repeated Redos never
                // overwrite the GuidVers captured before the first replacement.
                bool firstPass = (this._newLibGuidVers.Count == 0);

                foreach (OccCableAH occ in _occurrences)
                {
                    if (firstPass)
                        _newLibGuidVers.Add(occ.GetLibEntity().GuidVer);
                    occ.UpdateLibEntity(PartGuidVer);
                }

                CmdD3DRouteBase.UpdateBundles(_bundles.Keys);
                this._organizer.SelectSet.Clear();

                RenderControl();
            }
        }

        public override object Clone()
        {
            return null;
        }
        public override bool IsReplaceble(BaseOccurrence oldOccurrence, GUIDVer newPart)
        {
            return TestOcc(oldOccurrence);
        }
    }
}
