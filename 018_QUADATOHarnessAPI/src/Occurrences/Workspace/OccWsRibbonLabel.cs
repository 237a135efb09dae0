/*
 * Workspace ribbon label that adds a rotation which can be read and set. Each accessor opens the
 * occurrence with HpdAccessBegin, works on it, then closes it with HpdAccessEnd. Any exception
 * thrown is handed to ExceptionResolver, and the resolved exception is rethrown.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    public class OccWsRibbonLabel : BaseWsLabel, IOccRibbonLabel
    {
        internal OccWsRibbonLabel(string id) : base(id) { }

        public TransformProperty<AngleProperty> Rotation
        {
            get
            {
                try
                {
                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var rot = occ.Rotation_VH;
                    // Rotation_VH is indexed at 0, 1 and 2, giving the three angle components of
                    // the returned transform in that order.
                    var res = new TransformProperty<AngleProperty>(new AngleProperty(rot[0]), new AngleProperty(rot[1]), new AngleProperty(rot[2]));
                    HpdAccessEnd(occ);
                    return res;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    var m = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Setting the property routes the value holders of the given transform into a
                    // rotation-type 3D transform command.
                    Invoke3DTransformCommand(m, value.GetValueHolderList(), Core.Commands.Interfaces.TransformTypeDesigner.Rotation);

                    HpdAccessEnd(m);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }


    }
}
