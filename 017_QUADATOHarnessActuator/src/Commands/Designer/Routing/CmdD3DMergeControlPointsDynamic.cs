/*
 * Merges two control points. sourceCp stays the source when IsFefasibleForSrc accepts it;
 * otherwise the two points swap roles. Execute runs the base Execute, then ExecuteInternal.
 */
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
   public class CmdD3DMergeControlPointsDynamic : CmdD3DPoint2Point
   {
      public CmdD3DMergeControlPointsDynamic(FlexDesigner designer, OccControlPoint sourceCp, OccControlPoint destinationCp) : base(designer)
      {
         if (IsFefasibleForSrc(sourceCp))
         {
            _srcCP = sourceCp;
            _destCP = destinationCp;
         }
         else
         {
            _srcCP = destinationCp;
            _destCP = sourceCp;
            // Set only when the points are swapped: it is true when the new destination is a
            // special component, a leading-part point or an in-line superpin.
            _moveDst = (_destCP.ObjectIs<OccSpecialComponentBase>() || 
                        _destCP.IsTypeof<OccPointLeadingPart>() ||
                           _destCP.IsTypeof<OccInLineSuperPin>());
         }
      }


      public override void Execute()
      {
         base.Execute();
         ExecuteInternal();
      }

      /// <summary>
      /// Accepts an occurrence that fits either the source role or the destination role.
      /// </summary>
      public bool CanSelectOccurrence(BaseOccurrence occ) => IsFefasibleForSrc(occ) || IsFeasibleForDest(occ);
   }
}
