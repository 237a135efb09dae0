/*
 * Label variant of the control-point symbol command. It supplies the label placement operator, the
 * text key base and a label symbol occurrence built from whichever parent point the base command
 * stored. The base class drives selection, the symbol dialog and the relations.
 */
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

namespace QUADATO.Harness.Nailboard.Commands
{
    public class CmdN2DPlaceLabelSymbol : CmdN2DPlaceCPSymbolBase
    {

        #region Constructor

        public CmdN2DPlaceLabelSymbol(Flex2DDrawing drawing, IRenderable parentNode)
            : base(drawing, parentNode) { }

        #endregion Constructor

        #region Properties
        protected override string LrsKeyBase { get { return "csdPlaceSymbolToLabel"; } }

        #endregion Properties

        #region Methods

        protected override OpN2DPlaceToControlPoint GetOperator()
        {
            return new OpN2DPlaceToLabelPoint(Drawing, _parentNode);
        }

        /// <summary>
        /// The nailboard point wins if both parent fields are set; each `as` cast yields null when
        /// the point is not of that type, and that null is passed on unchanged.
        /// </summary>
        protected override OccBaseNailWorkSymbol GetSymbolOccurrence()
        {
            if (_occParentPt != null)
            {
                return new OccNLabelSymbol(Drawing, _occParentPt as IOccNLabelPoint);
            }
            else if (_occCParentPt != null)
            {
                return new OccNLabelSymbol(Drawing, _occCParentPt as OccCLabel);
            }
            // With no parent point set, null makes the base handlers skip placement.
            return null;
        }

        public override object Clone()
        {
            // A fresh command on the current scene, with no stored parent points.
            return new CmdN2DPlaceLabelSymbol(Drawing, Drawing.CurrentView.Scene);
        }

        #endregion Methods

    }
}
