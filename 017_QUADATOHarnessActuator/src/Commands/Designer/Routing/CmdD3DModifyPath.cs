/*
 * Replays one recorded control-point edit on a control path, choosing what to do from the action
 * stored in an ActionData. Execute just runs Redo once and then finishes, so the first run and
 * every later redo share one code path. Modify and Rotation make the same calls in both
 * directions. Add removes the control point on Redo and reinserts it on Undo, using the cylinder
 * indices that Redo captured. Deleted does nothing either way. Undo of an Add therefore depends on
 * Redo having filled _data.cylinderIndices first.
 */
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.SessionMessaging;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
    /// <summary>
    /// This command is used when undo/redoing control point modifications 
    /// </summary>
    public class CmdD3DModifyPath : BasePointCommand
    {
        protected FlexBaseOrganizer _wsp;
        protected IControlPathSignalHandler _path;
        /// <summary>
        /// Holds the action kind, the control point ID and the cylinder-to-index map; Redo
        /// overwrites the map for Add, so the field is shared state between Undo and Redo.
        /// </summary>
        protected OccControlPath.ActionData _data;

        public CmdD3DModifyPath(FlexBaseOrganizer wsp, IControlPathSignalHandler path, OccControlPath.ActionData data)
            : base(wsp.CurrentView, null)
        {
            _wsp = wsp;
            _path = path;
            _data = data;
        }

        public override void Dispose()
        {
            _wsp = null;
            _path = null;
            // _data is reset to a fresh ActionData rather than nulled, after the path and
            // organizer references are dropped.
            _data = new OccControlPath.ActionData();
            base.Dispose();
        }

        public override void Execute()
        {
            base.Execute();

            // This must run before Redo, whose Add branch reads ActiveSession to translate
            // cylinder IDs.
            GetActiveSession(); // Needed

            Redo();

            base.Finish();
        }

        #region ICommand Members
        /// <summary>
        /// Clones this command
        /// </summary>
        /// <returns>The clone of this command</returns>
        public override object Clone()
        {
            // The clone is built from the same organizer, path and action data as this command.
            return new CmdD3DModifyPath(_wsp, _path, _data);
        }
        
        public override void Undo()
        {
            base.Undo();

            switch (_data.action)
            {
                case RelationAction.Modify:
                    // Undo and Redo make the identical call for Modify, so whatever position gets
                    // applied comes from the contents of _data.
                    _path.OnControlPointTranslated(_data);
                    break;
                case RelationAction.Add:
                    // Each entry maps a cylinder ID to the index where the point sat; the point is
                    // reinserted into every cylinder that Redo's removal reported.
                    foreach (var kvp in _data.cylinderIndices)
                    {
                        _path.InsertControlPointAndRelations(kvp.Value, _data.controlPointID, kvp.Key);
                    }
                    break;
                case RelationAction.Rotation:
                    // Translation is applied before rotation, and both happen inside one begin/end
                    // edit of the special renderables.
                    _path.BeginEditSpecialRenderables();
                    _path.OnControlPointTranslated(_data);
                    _path.OnControlPointRotated(_data);
                    _path.EndEditSpecialRenderables();
                    break;
                case RelationAction.Deleted:
                    //nothing
                    break;
            }
        }

        public override void Redo()
        {
            base.Redo();
            switch (_data.action)
            {
                case RelationAction.Modify:
                    _path.OnControlPointTranslated(_data);
                    break;
                case RelationAction.Add:
                    // Session messages are sent only for bundles, and only while a session is
                    // active.
                    if (CmdSessionManager.Instance.ActiveSession != null && _path is OccBundle)
                    {
                        Dictionary<string, int> dict = new Dictionary<string, int>();
                        foreach (KeyValuePair<string,int> pair in _data.cylinderIndices)
                        {
                            string cylId = pair.Key;
                            if (ActiveSession != null)
                                cylId = ActiveSession.TranslateID(pair.Key);
                            dict.Add(cylId, pair.Value);
                            // add polycylinder information to message
                            var points = _path.Indexer.GetPointsOfCyl(cylId, true);
                            CmdSessionManager.Instance.ActiveSession.SendMessage(
                            new CmdSessionMessage(_path.ID,
                                CmdSessionMessage.SubjectType.Reconnect,
                                new KeyValuePair<string, string>(_data.controlPointID, points[pair.Value == 0 ? 0 : points.Count - 1])));
                        }
                        _data.cylinderIndices = dict;
                    }
                    // The removal's returned cylinder indices become the map that Undo's Add
                    // branch replays.
                    _data.cylinderIndices = _path.RemoveControlPointAndRelations(_data.controlPointID);
                    break;
                case RelationAction.Rotation:
                    _path.BeginEditSpecialRenderables();
                    _path.OnControlPointTranslated(_data);
                    _path.OnControlPointRotated(_data);
                    _path.EndEditSpecialRenderables();
                    break;
                case RelationAction.Deleted:
                    //nothing
                    break;
            }

        }
        #endregion ICommand Members
    }
}
