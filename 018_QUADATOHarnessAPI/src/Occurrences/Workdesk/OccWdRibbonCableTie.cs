using System;
using QUADATO.Harness.Core.Commands.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    using Common.Enums;
    using ApiProperties;
    using Common;
    using Exceptions;
    using Interfaces;
    using ProjectCore.Occurrences.Designer;

    /// <summary>
    /// Describes a Ribbon Cable Tie occurrence on a plot. Ribbon cable ties are used to group co-routed ribbon cable wires.
    /// </summary>
    public class OccWdRibbonCableTie : BaseWdCableTie, IOccRibbonCableTie
    {
        /// <summary>
        /// For internal use only.
        /// Creates an API object for a plot's Ribbon Cable Tie.<br/>
        /// <b>Required Boost license.</b>
        /// </summary>
        /// <param name="id">The ID of the Ribbon Cable Tie occurrence.</param>
        internal OccWdRibbonCableTie(string id) : base(id) { }

        /// <summary>Gets or sets the rotation angle of the occurrence.</summary>
        public TransformProperty<AngleProperty> Rotation
        {
            get
            {
                try
                {
                    // The returned object is read only; HpdAccessEnd is reached only when
                    // construction succeeds, so a throw skips the ID sync and goes to the
                    // resolver.
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var rotationVh = hpdObject.Rotation_VH;
                    // Rotation_VH is indexed 0, 1 and 2, so it must hold at least three
                    // components; the order is kept as given into the three transform axes.
                    var result = new TransformProperty<AngleProperty>(
                        new AngleProperty(rotationVh[0]),
                        new AngleProperty(rotationVh[1]),
                        new AngleProperty(rotationVh[2]));
                    HpdAccessEnd(hpdObject);
                    return result;
                }
                catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
            }
            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The rotation goes through a 3D transform command instead of writing
                    // Rotation_VH, so the change is applied the way the designer applies a rotate.
                    Invoke3DTransformCommand(hpdObject, value.GetValueHolderList(), TransformTypeDesigner.Rotation);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex) { throw ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }
    }
}
