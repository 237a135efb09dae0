/*
 * Places a symbol on its controlling occurrence. The symbol is translated so its origin lands on
 * the occurrence's centre. When the occurrence has connecting-point data for the symbol's library
 * view, the symbol is also rotated and shifted so that this point sits on the centre, oriented
 * against a neighbouring point.
 */
using System;
using System.Linq;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Arrangers
{


    internal class PointSymbolArranger
    {
        public static void ArrangeSymbol(BaseGraphOcc symbol, BaseGraphOcc controllingOcc)
        {
            if(symbol == null || controllingOcc == null)            
                return;                            
            var transformOcc = controllingOcc.GetRenderable() as BaseTransformRenderable_NI;
            if (transformOcc == null)            
                return;                                

            var occCenter = (Point3) transformOcc.GetNetTransform(true).Translation;

            // Control point renderables supply their own Center, which replaces the net-transform
            // translation.
            if (transformOcc is R2DControlPoint)
            {                
                occCenter = ((R2DControlPoint)transformOcc).Center;
            }
                
            var connectionPointInfo = GetConnectionPointInfo(controllingOcc, symbol.LibPrevId);

            var translationReq = symbol.GetRenderable();

            if (translationReq == null)
                return;
                       
            var symbolCenter = (Point3)translationReq.GetNetTransform(true).Translation;

            // Moves the symbol's current origin onto the occurrence centre; without
            // connecting-point info this is the whole transform.
            var tm = Matrix4.FromTranslation(occCenter - symbolCenter);
            
            if (connectionPointInfo != null)
            {
                var orientation = GetOrientation(controllingOcc as OccNBasePoint);
                // Takes the angle between the connecting point's rotated X direction and the
                // neighbour orientation, then adds π to turn the symbol around. For example,
                // rotation 0 with orientation UnitX gives π.
                var angle = Vector2.UnitX.GetRotated(connectionPointInfo.Rotation).GetMinimalAngleTo(orientation.ToVector2()) + (float)Math.PI;
                var tmRot = Matrix4.FromRotation(new Vector3(0, 0, angle));
                // The negated position makes the connecting point, rather than the symbol origin,
                // end up on the centre.
                var tmTrans = Matrix4.FromTranslation(-1 * connectionPointInfo.Position);

                tm = tm * tmRot * tmTrans;
            }
            translationReq.TransformBy(tm);                      
        }

        private static Core.LibEntities.ConnectingPointInfo GetConnectionPointInfo(BaseGraphOcc controllingOcc, string viewID)
        {
            var controllingOccAsLib = controllingOcc as ILib2DViewOccurrence;
            if (controllingOccAsLib != null)            
                return controllingOccAsLib.GetConnectingPointInfo(viewID);  
                                          
            return null;
        }

        private static Vector3 GetOrientation(OccNBasePoint controllingOcc)
        {
            if (controllingOcc == null)
                return Vector3.UnitX;

            var points = controllingOcc.GetNeighbourhoodPointsIDs().Select(ptID => controllingOcc.ParentOrganizer.GetOccurrenceByID(ptID)).OfType<OccNBasePoint>().Select(pt => pt.Center).ToList();

            if (points.Count == 0)
                return Vector3.UnitX;
                     
            // With one neighbour, the control point's own centre supplies the second point so a
            // vector can still be formed. Occurrences that are not base points, and points without
            // neighbours, use UnitX.
            if(points.Count == 1)
                points.Add(controllingOcc.Center);


            var res = new Vector3(points[0], points[1]);
            res.Normalize();

            return res;
        }
    }
}
