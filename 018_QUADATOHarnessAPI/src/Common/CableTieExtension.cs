/*
 * Extension methods that read and change the tie color and size of a 2D cable tie through its
 * underlying core tie-point occurrence. Each method casts the API occurrence to BaseOccurrence,
 * opens core access with HpdAccessBegin, works on it as IOccNTiePoint and closes with
 * HpdAccessEnd. The setters also pass the property name and the old and new values to
 * InvokePropertyStorageCommand. Any exception is rethrown after it passes through
 * ResolveAllExceptions.
 */
using System;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Nailboard;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;
using HPD = QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Common {
    internal static class CableTieExtension {
        internal static ColorProperty GetTieColor( this Occurrences.Interfaces.IOcc2DCableTie occ ) {
            try {
                var baseOcc = (BaseOccurrence)occ;
                var hpdOcc = baseOcc.HpdAccessBegin();
                var hpdTieOcc = hpdOcc as HPD.Interfaces.IOccNTiePoint;
                // The core TieColor is wrapped into an API ColorProperty before access is closed.
                var result = new ColorProperty( hpdTieOcc.TieColor );
                baseOcc.HpdAccessEnd( hpdOcc );
                return result;
            } catch (Exception ex) {
                throw ex.ResolveAllExceptions();
            }
        }

        internal static void SetTieColor( this Occurrences.Interfaces.IOcc2DCableTie occ, ColorProperty color ) {
            try {
                var baseOcc = (BaseOccurrence)occ;
                var hpdOcc = baseOcc.HpdAccessBegin();
                var typedHpdOcc = hpdOcc as HPD.Interfaces.IOccNTiePoint;
                // Color edits are refused while ShowTies is on, and this check runs before any
                // value is touched.
                if (typedHpdOcc.ShowTies) {
                    throw new PropertyIsNotEnabledException( "Cannot set tie color if show ties enabled." );
                }

                // The old value is read before assignment so that both old and new colors can be
                // reported.
                var currValue = typedHpdOcc.TieColor;
                // The API color is cast to System.Drawing.Color to build the core FlexColor.
                var newValue = new FlexColor( (System.Drawing.Color)color.Value );
                typedHpdOcc.TieColor = newValue;
                baseOcc.InvokePropertyStorageCommand( hpdOcc, "TieColor", currValue, newValue );
                baseOcc.HpdAccessEnd( hpdOcc );
            } catch (Exception ex) {
                throw ex.ResolveAllExceptions();
            }
        }

        internal static LengthProperty GetSize( this Occurrences.Interfaces.IOcc2DCableTie occ ) {
            try {
                var baseOcc = (BaseOccurrence)occ;
                var hpdOcc = baseOcc.HpdAccessBegin() as HPD.Interfaces.IOccNTiePoint;

                // The size shown depends on ShowTies. With ties shown, a point reports its
                // TieSize_VH. Otherwise it reports Size_VH, the value that SetSize writes.
                var result = hpdOcc.ShowTies ? new LengthProperty( hpdOcc.TieSize_VH ) : new LengthProperty( hpdOcc.Size_VH );

                baseOcc.HpdAccessEnd( hpdOcc as QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence );

                return result;
            } catch (Exception ex) {
                throw ex.ResolveAllExceptions();
            }
        }

        internal static void SetSize( this Occurrences.Interfaces.IOcc2DCableTie occ, LengthProperty value ) {
            try {
                Validations.ValidateNonNullArguments( () => new object[] { value } );
                var baseOcc = (BaseOccurrence)occ;
                var hpdOcc = baseOcc.HpdAccessBegin();
                var typedHpdOcc = hpdOcc as HPD.Interfaces.IOccNTiePoint;
                if (typedHpdOcc.ShowTies) {
                    throw new PropertyIsNotEnabledException( "Cannot set size of tie point if show ties enabled." );
                }

                var currValue = typedHpdOcc.Size_VH;
                var newValue = value.GetValueHolder();
                // Size_VH is written through reflection, and the same PropertyInfo then supplies
                // the property name and the EditorAttribute lookup for the storage command.
                var pi = typedHpdOcc.GetType().GetProperty( "Size_VH" );
                pi.SetValue( typedHpdOcc, newValue );
                var attr = pi.GetCustomAttributes( typeof(System.ComponentModel.EditorAttribute), true );
                var groupName = pi.Name;
                // The group name is the property name only when Size_VH carries an
                // EditorAttribute, inherited ones included; otherwise an empty group name is
                // passed.
                if (attr == null || attr.Length == 0) {
                    groupName = string.Empty;
                }

                baseOcc.InvokePropertyStorageCommand( hpdOcc, pi.Name, currValue, newValue, groupName );
                baseOcc.HpdAccessEnd( hpdOcc );
            } catch (Exception ex) {
                throw ex.ResolveAllExceptions();
            }
        }
    }
}
