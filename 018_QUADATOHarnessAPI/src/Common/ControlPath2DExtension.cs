/*
 * Extension methods that resolve the ordered control points of nailboard, ribbon and cable-drawing
 * paths, and that read or write the overridden bend direction of cable-drawing edges. The point
 * getters open full core access, read the core's ordered list of point IDs and match each ID to a
 * child of the API occurrence. The result therefore follows the core order, not the child order.
 * The direction methods require a core occurrence that is a user-bendable path and that shows
 * OverriddenDirection. Every method rethrows failures after ResolveAllExceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.CableDrawing;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Occurrences.Nailboard;
using QUADATO.Harness.Common.Extensions;
using ArgumentException = QUADATO.Harness.API.Exceptions.ArgumentException;
using HPC = QUADATO.Harness.ProjectCore;
using HPD = QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

namespace QUADATO.Harness.API.Common {
    internal static class ControlPath2DExtension {
        internal static IReadOnlyList<BaseNbControlPoint> GetControlPointsNb( this INbControlPath path ) {
            try {
                // Only occurrences deriving from BaseNbDrawableOccurrence can be resolved; any
                // other INbControlPath is rejected with an ArgumentException.
                var nbOcc = path as BaseNbDrawableOccurrence;
                if (nbOcc == null) {
                    throw new ArgumentException( $"Occurrence {path.Name} does not support GetControlPoints method." );
                }

                // Full data is requested, and the core occurrence must be an OccNControlPath; any
                // other core type yields the same ArgumentException.
                var nbHpdOcc = nbOcc?.HpdAccessBegin( ApiDataReaderRequest.Full ) as HPC.Occurrences.Nailboard.OccNControlPath;
                if (nbHpdOcc == null) {
                    throw new ArgumentException( $"Occurrence {path.Name} does not support GetControlPoints method." );
                }

                // IDs keep the order that GetPathControlPoints returns. The child list is built
                // once so that every ID lookup scans the same list.
                var pointIdList = nbHpdOcc.GetPathControlPoints().Select( cp => cp.ID ).ToList();
                var nbChildren = nbOcc.Children.OfType<BaseNbControlPoint>().ToList();

                var resultCollection = new List<BaseNbControlPoint>();
                foreach (var pointId in pointIdList) {
                    // An ID with no matching child adds null here. For example, IDs [a, b, c] with
                    // children only for a and c give [a, null, c], which WhereNotNull below
                    // reduces to [a, c].
                    var point = nbChildren.FirstOrDefault( p => p.ID == pointId );
                    resultCollection.Add( point );
                }

                nbOcc.HpdAccessEnd( nbHpdOcc );
                return resultCollection.WhereNotNull().ToReadOnlyList();
            } catch (Exception ex) {
                throw ex.ResolveAllExceptions();
            }
        }

        internal static IReadOnlyList<BaseNbControlPoint> GetRibbonControlPointsNb( this INbControlPath path ) {
            try {
                var nbOcc = path as BaseNbDrawableOccurrence;
                if (nbOcc == null) {
                    throw new ArgumentException( $"Occurrence {path.Name} does not support GetControlPoints method." );
                }

                var nbHpdOcc = nbOcc?.HpdAccessBegin( ApiDataReaderRequest.Full ) as HPC.Occurrences.Nailboard.OccNFlatCable;
                if (nbHpdOcc == null) {
                    throw new ArgumentException( $"Occurrence {path.Name} does not support GetControlPoints method." );
                }

                // Ribbon paths take their point IDs directly from MyPoints of the core
                // OccNFlatCable.
                var pointIdList = nbHpdOcc.MyPoints;
                var nbChildren = nbOcc.Children.OfType<BaseNbControlPoint>().ToList();

                var resultCollection = new List<BaseNbControlPoint>();
                foreach (var pointId in pointIdList) {
                    var point = nbChildren.FirstOrDefault( p => p.ID == pointId );
                    resultCollection.Add( point );
                }

                nbOcc.HpdAccessEnd( nbHpdOcc );
                // Unmatched IDs are not filtered here, so the list keeps one entry per ID in
                // MyPoints, with null where no child matched.
                return resultCollection.ToReadOnlyList();
            } catch (Exception ex) {
                throw ex.ResolveAllExceptions();
            }
        }

        internal static IReadOnlyList<ICdControlPoint> GetControlPointsCd( this ICdControlPath path ) {
            try {
                var cdOcc = path as BaseCdDrawableOccurrence;
                if (cdOcc == null) {
                    throw new ArgumentException( $"Occurrence {path.Name} does not support GetControlPoints method." );
                }

                var cdHpdOcc = cdOcc?.HpdAccessBegin( ApiDataReaderRequest.Full ) as HPD.OccCControlPath;
                if (cdHpdOcc == null) {
                    throw new ArgumentException( $"Occurrence {path.Name} does not support GetControlPoints method." );
                }

                // Cable-drawing IDs come from ControlPointsOccs, and children are matched through
                // the ICdControlPoint interface.
                var pointIdList = cdHpdOcc.ControlPointsOccs.Select( p => p.ID ).ToList();
                var cdChildren = cdOcc.Children.OfType<ICdControlPoint>().ToList();

                var resultCollection = new List<ICdControlPoint>();
                foreach (var pointId in pointIdList) {
                    var point = cdChildren.FirstOrDefault( p => p.ID == pointId );
                    resultCollection.Add( point );
                }

                cdOcc.HpdAccessEnd( cdHpdOcc );
                // As with ribbons, the list holds one entry per core ID and can contain nulls.
                return resultCollection.ToReadOnlyList();
            } catch (Exception ex) {
                throw ex.ResolveAllExceptions();
            }
        }

        internal static Common.Enums.ApiBendEdgeDirection GetOverriddenDirection( this ICdOverriddenDirection occ ) {
            // The result is declared outside the try, so it is returned only after access has
            // ended without an exception.
            Common.Enums.ApiBendEdgeDirection result;
            try {
                var typedOcc = occ as BaseCdDrawableOccurrence;
                // If occ is not a BaseCdDrawableOccurrence, hpdOcc is null and the type check
                // below throws the ArgumentException.
                var hpdOcc = (occ as BaseCdDrawableOccurrence)?.HpdAccessBegin();
                var hpdBendCrv = hpdOcc as HPC.Occurrences.CableDrawing.Base.IUserBendableControlPath;
                if (hpdBendCrv == null) {
                    throw new ArgumentException( $"Invalid type of occurrence {occ.Name}." );
                }

                // ShowProperty gates the value; according to the message, only the main edge
                // exposes it, and other edges raise PropertyIsNotEnabledException.
                if (!hpdOcc.ShowProperty( "OverriddenDirection" )) {
                    throw new PropertyIsNotEnabledException( "Property is enabled on the main edge only." );
                }

                // The core DirectionEnum is cast to the API enum by underlying value, so the two
                // enums must keep matching numeric members.
                result = (Common.Enums.ApiBendEdgeDirection)hpdBendCrv.OverriddenDirection;
                typedOcc.HpdAccessEnd( hpdOcc );
            } catch (Exception ex) {
                throw ex.ResolveAllExceptions();
            }

            return result;
        }

        internal static void SetOverriddenDirection( this ICdOverriddenDirection occ, Common.Enums.ApiBendEdgeDirection value ) {
            try {
                var typedOcc = occ as BaseCdDrawableOccurrence;
                var hpdOcc = (occ as BaseCdDrawableOccurrence)?.HpdAccessBegin();
                var hpdBendCrv = hpdOcc as HPC.Occurrences.CableDrawing.Base.IUserBendableControlPath;
                if (hpdBendCrv == null) {
                    throw new ArgumentException( $"Invalid type of occurrence {occ?.Name}." );
                }

                if (!hpdOcc.ShowProperty( "OverriddenDirection" )) {
                    throw new PropertyIsNotEnabledException( "Property is enabled on the main edge only." );
                }

                // The current core value is captured before assignment so that both old and new
                // values reach InvokePropertyStorageCommand.
                var curr = hpdBendCrv.OverriddenDirection;
                // The API value maps to the core DirectionEnum by numeric value, the reverse of
                // the cast in GetOverriddenDirection.
                var next = (HPC.Occurrences.CableDrawing.Enums.DirectionEnum)value;
                hpdBendCrv.OverriddenDirection = next;
                typedOcc.InvokePropertyStorageCommand( hpdOcc, "OverriddenDirection", curr, next );
                typedOcc.HpdAccessEnd( hpdOcc );
            } catch (Exception ex) {
                throw ex.ResolveAllExceptions();
            }
        }
    }
}
