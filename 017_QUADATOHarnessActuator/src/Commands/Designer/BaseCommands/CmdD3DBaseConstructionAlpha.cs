/*
 * Adds construction transparency and original-alpha bookkeeping to 3D designer commands. A type
 * rule picks a display alpha: control paths and flat cables get 0.65, everything else 1. SetAlpha
 * saves each occurrence's current alpha once, and RestoreAlpha writes the saved value back through
 * SetColor and drops the entry. Break clears the saved alphas in the vertical-cable environment,
 * detaches the sorted occurrences and renders. Finish reattaches all command occurrences to
 * ParentRenderable and renders before the base class completes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Actuator.Commands.Designer.Support;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Actuator.Commands.Designer.BaseCommands
{
    public abstract class CmdD3DBaseConstructionAlpha : CmdD3DBaseWithOpAction, ICmdBaseWYSIWYG
    {
        /// <summary>
        /// Maps each occurrence to the alpha it had before the command touched it; an occurrence is
        /// recorded at most once.
        /// </summary>
        private readonly Dictionary<BaseGraphOccWsp, float> _occAlpha = new Dictionary<BaseGraphOccWsp, float>();

        protected CmdD3DBaseConstructionAlpha(FlexDesigner wsp, BaseOccurrence occ)
            : base(wsp, occ)
        {
            // Taken from the current view once at construction, so a later view change does not
            // move it.
            ConstructionParent = wsp.CurrentView.ConstructionVolWYSIWYG;
        }

        #region Overrides

        public override void Break()
        {
            // Only occurrences that are both saved here and still used by the command are picked.
            var wyMods = _occAlpha.Keys.Intersect(_occurrences.EmptyIfNull().Concat(_sortedOccs.EmptyIfNull())).OfType<BaseGraphOccWsp>().ToList();
            if (UseWYSIWYG) { RestoreAlphaAll(wyMods); }

            if (_sortedOccs != null)
            {
                DetachAndRemoveOccurrences();
            }

            RenderControl();

            base.Break();
        }

        protected virtual void DetachAndRemoveOccurrences()
        {
            DetachAndRemove(_sortedOccs, true, true);
        }

        public override void Finish()
        {
            // Warns when a derived command still fills _occurrences; both collections are
            // reattached anyway.
            RedPillMod.Assert(_occurrences.IsNullOrEmpty(), "dev.owner", "Command {0} still uses _occurrences, _sortedOccs should be used instead...".FormatMe(GetType().Name));
            _occurrences.EmptyIfNull().Concat(_sortedOccs != null ? _sortedOccs.AllOccurrences : Enumerable.Empty<BaseOccurrence>())
                .ForEach(bo => bo.ReAttachGraphics(ParentRenderable));
            RenderControl();

            base.Finish();
        }

        #endregion

        public bool ContructionAlphaEnabled { get { return true; } }
        protected IRenderable ConstructionParent { get; set; }

        public bool UseWYSIWYG
        {
            get { return IsInEnvironment(CmdRunEnv.D3DvertCable); }
        }


        protected float GetConstructionAlphaByType(Type occType)
        {
            // ContructionAlphaEnabled is always true, so this guard and the ones below never
            // return early.
            if (!ContructionAlphaEnabled) { return 1f; }

            // Only strict subclasses match here, but an exact OccControlPoint also ends up at 1
            // through the final return.
            if (occType.IsSubclassOf(typeof(OccControlPoint)))
            {
                return 1f;
            }

            if (occType == typeof(OccControlPath) || occType.IsSubclassOf(typeof(OccControlPath)) ||
                occType == typeof(OccFlatCable) || occType.IsSubclassOf(typeof(OccFlatCable)))
            {
                return 0.65f;
            }

            return 1f;
        }

        public void SetAlpha(BaseGraphOccWsp occ)
        {
            if (occ == null) { return; }
            SetAlpha(occ, GetConstructionAlphaByType(occ.GetType()));
        }

        private void SetAlpha(BaseGraphOccWsp occ, float alpha)
        {
            // Skips occurrences without a renderable and ones already recorded, so the first saved
            // alpha is kept.
            if (!ContructionAlphaEnabled || occ == null || _occAlpha.ContainsKey(occ) || occ.GetRenderable() == null) { return; }

            _occAlpha.Add(occ, GetColor(occ).Major.A);
        }

        protected void RestoreAlphaAll()
        {
            RestoreAlphaAll(_occAlpha.Keys);
        }
        /// <summary>
        /// Clears every saved alpha whatever occs holds, writing no colours back.
        /// </summary>
        protected void RestoreAlphaAll(IEnumerable<BaseOccurrence> occs)
        {
            if (!ContructionAlphaEnabled) { return; }
            _occAlpha.Clear();
        }

        protected void RestoreAlpha(BaseGraphOccWsp occ)
        {
            if (!ContructionAlphaEnabled || !_occAlpha.ContainsKey(occ)) { return; }
            // Alpha example: a colour saved with alpha 1 and now shown at 0.65 gets 1 again,
            // keeping its current colour channels.
            SetColor(occ, GetColor(occ).ChangeAlpha(_occAlpha[occ]));
            RemoveFromAlphaDict(occ);
        }

        protected void RemoveFromAlphaDict(BaseGraphOccWsp occ)
        {
            if (_occAlpha.ContainsKey(occ)) { _occAlpha.Remove(occ); }
        }

        private static void SetColor(BaseGraphOccWsp occ, FlexMultiColor col)
        {
            // A control path takes the full multi-colour; a flat cable and the special renderables
            // of a control point take only the major colour.
            var cTube = occ as OccControlPath;
            if (cTube != null) { cTube.Color = col; }

            var cab = occ as OccFlatCable;
            if (cab != null && cab.FlatPathRnd != null) { cab.FlatPathRnd.Color = col.Major; }

            if (!Core.Utils.Utils.ObjectIs<OccControlPoint>(occ)) { return; }

            foreach (IRenderable rnd in occ.GetSpecialRenderables().Where(br => br != null))
            {
                rnd.Color = col.Major;
            }

        }

        private FlexMultiColor GetColor(BaseGraphOccWsp occ)
        {
            if (Core.Utils.Utils.ObjectIs<OccControlPath>(occ)) { return ((OccControlPath)occ).Color; }

            // The first non-null renderable with a valid colour decides; if none qualifies,
            // FlexColor.Invalid is returned.
            foreach (IRenderable rnd in occ.GetSpecialRenderables())
            {
                if (rnd == null || !rnd.Color.IsValid()) { continue; }
                return rnd.Color;
            }

            return FlexColor.Invalid;
        }
    }
}
