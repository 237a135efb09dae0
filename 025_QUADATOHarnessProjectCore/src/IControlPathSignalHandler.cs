/*
 * Adds handlers for control point translation and rotation, which both receive
 * OccControlPath.ActionData, and a tie update to the modifiable control path.
 */
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.ProjectCore
{
    public interface IControlPathSignalHandler: IControlPathModifiable
    {
        void OnControlPointTranslated(OccControlPath.ActionData data);
        void OnControlPointRotated(OccControlPath.ActionData data);
        void UpdateTie(OccTie tie);
    }
}
