/*
 * Extension methods used while a control path is being drawn, plus helpers that gather virtual
 * pins and the wires attached to them. When UseWYSIWYG is on, the last control point follows the
 * given position and orientation and is made visible and selectable. AddControlPoint appends or
 * replaces a point and applies the rounded-path radius and colour. On the first point it also
 * appends a second point at the same centre, which then serves as the moving end.
 * GetPinConnectedWiresStructure maps each virtual pin of a carrier to the wires attached to it.
 */
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Core.Common;
using System.Linq;

namespace QUADATO.Harness.Actuator.Commands.Designer.Support {

    public static class ControlPathWYSIWYG
      {

      #region ControlPath

      public static void UpdateLastPointSelectability(this ICmdControlPathConstructorWYSIWYG cmd)
      {
         if (!cmd.UseWYSIWYG)
            return;

         var cp = cmd.GetLastControlPoint();
         if (cp != null)
         {
            // Makes the last point selectable, highlightable and visible, then refreshes its
            // radius.
            cp.Selectable = cp.Highlightable = true;
            cp.Visible = true;
            cp.UpdateRadius(true);
         }
      }

      public static void UpdateLastPointPosition(this ICmdControlPathConstructorWYSIWYG cmd, OrientedPoint pos)
      {
         if (!cmd.UseWYSIWYG)
            return;

         var cp = cmd.GetLastControlPoint();
         if (cp == null)
            return;

         // Moves the last point to the given coordinates. Orientation is applied only to flat
         // points, and only when it is valid, with the same value for both orientations.
         cp.Center = pos.Coordinates;
         if (pos.Orientation.IsValid())
         {
            var flatp = cp as OccFlatPoint;
            flatp?.SetOrientations(pos.Orientation, pos.Orientation);
         }

         // The created path then updates its shape from the moved point.
         cmd.CreatedIPath.UpdatePositionFromCP(cp, pos);
      }

      public static void SetRoundAlgorithmRadius( this ICmdControlPathConstructorWYSIWYG cmd, OccControlPoint cp)
      {
         var path = cmd.CreatedIPath as OccControlPath;
         // Does nothing unless the path is an OccControlPath using rounded interpolation and a
         // point is given.
         if (path == null || cp == null || path.Algorithm != PathInterpolationAlg.Rounded)
            return;

         path.SetRadiusAtPoint(cp);
      }

      public static void AddControlPoint(this ICmdControlPathConstructorWYSIWYG cmd, bool replaceLastPoint, bool is1stPoint,
         OccControlPoint cp, OccControlPoint precedingPoint = null)
      {
         // When replacing, cp goes to DestroyLastPoint instead of being appended.
         if (replaceLastPoint)
            cmd.DestroyLastPoint(cp);
         else
         {
            // A preceding point is used only by the flat cable constructor; other commands append
            // cp without it.
            if(precedingPoint != null && cmd is CmdD3DFlatCableConstructor cfc)
               cfc.AddControlPointToPathWithPreceding(cp, precedingPoint);
            else
               cmd.AddControlPointToPath(cp);
         }
         // Radius and colour are applied even when WYSIWYG is off; the steps below only affect
         // display.
         cmd.SetRoundAlgorithmRadius(cp);
         cp.UpdateColorRadius(true);
         
         if (!cmd.UseWYSIWYG)
            return;


         var lastPointLeadingPart = cp as OccPointLeadingPart;
         // A newly appended point that is not a leading-part point gets alpha set and is hidden.
         if (!replaceLastPoint && lastPointLeadingPart == null)
         {
            cmd.SetAlpha(cp);
            cp.SetVisibility(false, cmd);
         }

         // For the first point, a second point is created at the same centre. The current last
         // point is made selectable, then the new point is appended with is1stPoint false, which
         // stops any further recursion, and hidden. A first click at P therefore leaves two points
         // at P.
         if (!is1stPoint)
            return;

         var cp2 = cmd.CreateControlPoint(cp.Center);
         if (cp2 == null)
            return;

         cmd.UpdateLastPointSelectability();
         cmd.AddControlPoint(false, false, cp2);
         cp2.SetVisibility(false, cmd);
      }

      public static List<BaseOccurrence> GetVirtualPinList(this IVirtualPinCarrierRP carrier)
      {
         // Returns null for a carrier that is not an occurrence.
         if (!(carrier is BaseOccurrence occ))
            return null;

         List<BaseOccurrence> pins;
         if (occ is OccConnectionPin)
         {
            // For connection pins, two slave queries are concatenated, so a pin returned by both
            // may appear twice.
            pins = occ.ParentOrganizer.GetSlavedOccs(occ, RelationType.OriginPart |
               RelationType.VirtualSubpart);
            pins.AddRange(occ.ParentOrganizer.GetSlavedOccs(occ, RelationType.VirtualSubpart));
         }
         else
            pins = occ.ParentOrganizer.GetSlavedOccs(occ, RelationType.VirtualSubpart);

         return pins;
      }

      public static Dictionary<IOccPin, List<BaseOccurrence>> GetPinConnectedWiresStructure(this IVirtualPinCarrierRP carrier,
         List<BaseOccurrence> virtualPins = null)
      {
         var res = new Dictionary<IOccPin, List<BaseOccurrence>>();
         if (!(carrier is BaseOccurrence carOcc))
            return res;

         // When no pin list is passed in, it is built from the carrier.
         if (virtualPins == null)
            virtualPins = GetVirtualPinList(carrier);

         foreach (BaseOccurrence pin in virtualPins)
         {
            List<BaseOccurrence> wires = new List<BaseOccurrence>();
            foreach (BaseOccurrence wire in pin.ParentOrganizer.GetMasterOccsIs<IOccWire, BaseOccurrence>(pin))
            {
               // For a connection-pin carrier, a wire is kept only if it has the carrier as a
               // direct slave, or if its ID is among the children of a cables subpart graph that
               // masters the carrier.
               if (carrier is OccConnectionPin)
               {
                  if (wire.ParentOrganizer.ContainsSlaveOccurrence(wire, carOcc) || 
                     carOcc.ParentOrganizer.GetMasterOccsIs<OccCablesSubpartGraph>(carOcc).Any(c => 
                     c.GetAllChildrenOccurrences().Any(cs => cs.ID == wire.ID)))
                        wires.Add(wire is OccShieldWire shwLocal ? shwLocal.ParentShield : wire);
               }
               else
                  wires.Add(wire is OccShieldWire shw ? shw.ParentShield : wire);
            }

            // A pin listed twice in virtualPins keeps a single entry.
            res[pin as IOccPin] = wires;
         }

         return res;
      }

      #endregion
   }
}
