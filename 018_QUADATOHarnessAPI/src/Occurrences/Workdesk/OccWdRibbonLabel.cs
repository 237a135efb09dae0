/*
 * Exposes a designer label as a ribbon label in the API, adding only Rotation to what BaseWdLabel
 * provides. Both accessors use the same bracket: the inherited HpdAccessBegin resolves the
 * OccLabel, the value is read or a transform command is issued, and HpdAccessEnd syncs the ID. Any
 * exception passes through ResolveAllExceptions before it is rethrown.
 */
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using QUADATO.Harness.API.ApiProperties;
using System.Linq.Expressions;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    public class OccWdRibbonLabel: BaseWdLabel, IOccRibbonLabel
    {
        internal OccWdRibbonLabel(string id) : base(id)
        {
        }


        #region IRotateable
        /// <summary>
        /// Gets the rotation angle of occurrences.
        /// Setting this property will change rotation of occurrence by given value.
        /// </summary>
        /// <returns name="Rotation">Rotation angle of occurrence.</returns>
        public TransformProperty<AngleProperty> Rotation
        {
            get
            {
                try
                {
                    OccLabel hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Rotation_VH is read at indices 0, 1 and 2, and those entries become the
                    // first, second and third components of the returned TransformProperty, in
                    // that order.
                    global::QUADATO.Harness.Core.Props.Collections.ValueHolderList vhList = hpdObject.Rotation_VH;
                    TransformProperty<AngleProperty> angle = new TransformProperty<AngleProperty>(new AngleProperty(vhList[0]), new AngleProperty(vhList[1]), new AngleProperty(vhList[2]));
                    HpdAccessEnd(hpdObject);
                    return angle;
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }

            set
            {
                try
                {
                    global::QUADATO.Harness.ProjectCore.Occurrences.Designer.OccLabel hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The change is not written to Rotation_VH but goes through
                    // Invoke3DTransformCommand with TransformTypeDesigner.Rotation; a null value
                    // fails at GetValueHolderList inside the try.
                    Invoke3DTransformCommand(hpdObject, value.GetValueHolderList(), TransformTypeDesigner.Rotation);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }
        #endregion

    }
}
