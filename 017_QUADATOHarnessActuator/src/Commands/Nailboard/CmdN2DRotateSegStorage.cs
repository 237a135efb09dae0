/*
 * Records a rotation of nailboard parts about an anchor so that it can be undone and redone. The
 * constructor stores the anchor and the delta angle. For each part it stores the IMove angle and
 * distance, and for each control path its IMove update flags, all as they stand at construction.
 * Undo and Redo both reapply the part rotation from these stored values and differ only in the
 * delta they pass. Each then refreshes the paths, spreads fan settings from fan points, replays
 * any combined command and renders the view.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Actuator.Operators;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    /// <summary>
    /// Rotation diri iMoveOrgAnchor oleh delta angle diterapkan ke iMove yang berubah saat undo juga
    /// </summary>
    public class CmdN2DRotateSegStorage : BaseN2DSegmentStorageCmd
    {
        #region Fields

        private Point3 _centerAnchor;
        private float _deltaAngle;

        //rotating
        private List<float> _imoveAngles;
        /// <summary>
        /// Entry i of the angle and distance lists belongs to part i in _occNearParts, since all
        /// three are filled in one loop.
        /// </summary>
        private List<float> _imoveDistances;
        /// <summary>
        /// One flag list per path, in the same order as _occNearPaths.
        /// </summary>
        private List<List<Boolean>> _imoveUpdates;

        #endregion

        #region Constructor Methods

        public CmdN2DRotateSegStorage(FlexNailboard nailboard, Point3 center, float deltaAngle, Dictionary<String, OccNControlPath> occPaths, Dictionary<string, OccBaseNailWorkBunch> occParts)
            : base(nailboard)
        {            
            _repeatable = false;
            _centerAnchor = center;
            _deltaAngle = deltaAngle;
            _imoveAngles = new List<float>();
            _imoveDistances = new List<float>();
            _imoveUpdates = new List<List<bool>>();
            _occNearPaths = new List<OccNControlPath>();
            _occNearParts = new List<OccBaseNailWorkBunch>();

            foreach (OccBaseNailWorkBunch part in occParts.Values)
            {
                _occNearParts.Add(part);
                _imoveAngles.Add(part.IMoveAngle);
                _imoveDistances.Add(part.IMoveDistance);
            }
            foreach (OccNControlPath path in occPaths.Values)
            {
                _occNearPaths.Add(path);
                _imoveUpdates.Add(path.IMoveUpdates);
            }
        }
        #endregion

        #region ICommand Members
        /// <summary>
        /// Undo membawa iMove kembali ke info yang tersimpan (sebelum undo)
        /// </summary>
        public override void Undo()
        {
            for (int i = 0; i < _occNearParts.Count; i++)
            {
                // Rotates by a zero delta from the stored distance and angle. For example, with a
                // delta of 15, Undo passes 0 where Redo passes 15.
                _occNearParts[i].RotateOnceByAnchor(_centerAnchor, 0f, _imoveDistances[i], _imoveAngles[i]); 
            }
            for (int i = 0; i < _occNearPaths.Count; i++)
            {                
                // Paths are refreshed only after every part has been placed, using the flags
                // stored at construction.
                _occNearPaths[i].Update2DRenderable(_imoveUpdates[i]);
            }

            foreach (OccBaseNailboard occ in _occNearParts)
            {
                // Parts that are fan points push their fan settings out from their center once all
                // parts have moved.
                if (occ is IFanPoint)
                {
                    (occ as IFanPoint).FanSupp.PropageteFanSettings((occ as IFanPoint).Center);
                }
            }
            
            if (_multiCmd != null)
            {
                // A combined command, when set, is undone only after the parts and paths are
                // restored.
                _multiCmd.Undo();
            }

            _nailboard.CurrentView.Render();
        }
        /// <summary>
        /// Redo mengaplikasikan kembali delta rotasi dari iMove yang tersimpan
        /// </summary>
        public override void Redo()
        {
            for (int i = 0; i < _occNearParts.Count; i++)
            {
                // The same stored distance and angle as in Undo, now with the recorded delta
                // applied.
                _occNearParts[i].RotateOnceByAnchor(_centerAnchor, _deltaAngle, _imoveDistances[i], _imoveAngles[i]); 
            }
            for (int i = 0; i < _occNearPaths.Count; i++)
            {
                _occNearPaths[i].Update2DRenderable(_imoveUpdates[i]);
            }

            foreach (OccBaseNailboard occ in _occNearParts)
            {
                if (occ is IFanPoint)
                {
                    (occ as IFanPoint).FanSupp.PropageteFanSettings((occ as IFanPoint).Center);
                }
            }
            
            //Hati-hati: selalu check null 
            //redo multicmd sebelumnya supaya sesuai dengan state sekarang
            if (_multiCmd != null)
            {
                _multiCmd.Redo();
            }

            // A single render at the end shows every change from this step.
            _nailboard.CurrentView.Render();
        }
        #endregion
    }
}
