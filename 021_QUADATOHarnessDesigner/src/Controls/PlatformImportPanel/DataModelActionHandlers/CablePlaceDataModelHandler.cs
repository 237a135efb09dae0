/*
 * Picks the placement command for an imported cable line. It resolves the library cable and may
 * swap it for a generated flat cable. It then chooses an undefined, interactive forked, dynamic or
 * flat-cable command from whether the line is rapid and which ends are valid or flat super pins.
 * After a rapid cable is placed, it queues one latent wire per named child wire. The flat-cable
 * branch overwrites the endpoint fields.
 */
using System;
using System.Linq;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.PlatformCore.ProjectImport;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.Actuator.Commands.Designer.Place_Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.UIFactory;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.PlatformCore.DataModels.Interfaces;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.DataModelActionHandlers
{
    public class CablePlaceDataModelHandler : PlaceDataModelHandler
    {
        /// <summary>
        /// Endpoints given at construction and read through ControlPoint and IsValid; the
        /// flat-cable branch replaces them with the first wire's ends, so later calls on the same
        /// handler see those values.
        /// </summary>
        private ControlPointReference _sourcePoint;
        private ControlPointReference _targetPoint;
        protected bool AutoplacingWires;

        public CablePlaceDataModelHandler(FlexDesigner org, PlatformDataSearcher dataSearcher, ControlPointReference sourcePoint, ControlPointReference targetPoint, bool autoplacing, bool autoplacingWires) : base(org,dataSearcher, autoplacing)
        {
            _sourcePoint = sourcePoint;
            _targetPoint = targetPoint;
            AutoplacingWires = autoplacingWires;
        }

        protected override Command GetCommand(BaseLine model, ProjectImportSettings settings)
        {
            if (model == null)
            {
                return null;
            }

            // Models that don't implement IRapidifiable count as non-rapid.
            bool isRapid = (model as IRapidifiable)?.IsRapid ?? false;

            // The last argument is true only when neither autoplacement flag is set.
            CableBase cableBase = DataModelActionHandler.GetLibEntity<CableBase>(model, isRapid, _org, !Autoplacing && !AutoplacingWires);

            if (cableBase == null)
            {
                return null;
            }

            // A rapid Cable from an STC exchange with both ends on flat super pins is swapped for
            // a generated flat cable, so it takes the FlatCable branch instead of this Cable
            // branch.
            if ((cableBase is Cable && settings.ExchangeFileType == P8ExchangeFileType.STC && IsCableConnectedtoToBothFlatConnectors(_sourcePoint.ControlPoint, _targetPoint.ControlPoint)) && isRapid)
            {
               ChangeCableTypeToFlat(model,ref cableBase);
            }




            if (cableBase is Cable)
            {
                // A Cable with even one end on a flat super pin gets no command.
                if (IsCableConnectedtoToFlatConnector(_sourcePoint.ControlPoint, _targetPoint.ControlPoint))
                {
                    return null;
                }

                Cable cable = cableBase as Cable;
                // An empty non-rapid cable is refused with a message; a rapid one with no wires
                // goes on.
                if (cable.CountWires() == 0 && !isRapid)
                {
                    FlexMessageBox.Info(FlexMessageBox.Buttons.OK, "Commands", "errEmptyCableNotSupported");
                    return null;
                }

                // True when either end is not valid, e.g. a valid source with an invalid target.
                bool isPartiallyDefinedConnection = !_sourcePoint.IsValid() || !_targetPoint.IsValid();
                // Through short-circuit evaluation, the ObjectLine cast and the part number check
                // run only when the exchange type is not STC.
                if ((settings.ExchangeFileType == P8ExchangeFileType.STC || (((ObjectLine)model).PartNumber.Equals(string.Empty))) && isPartiallyDefinedConnection && isRapid)
                {
                    return new CmdD3DPlaceRPUndefinedCableR(_org, cable, model as CableLine, _dataSearcher);
                }

                if (isPartiallyDefinedConnection)
                {
                    // Other partial cables use interactive forked placement with UI controls from
                    // the current view, placing the part by GuidVer and ignoring mapped
                    // connectors.
                    var cabelForkedControl = _org.CurrentView.UserControlFactory_Create<CmdD3DPlaceCableForked.IForkedCableControl>(UIObject.ctrl_Designer_ForkedPathPlace, OccCablesSubpartGraph.SIDE.Left);
                    var frm_ConnectWires = _org.CurrentView.UserControlFactory_Create<CmdD3DPlaceCableBase.IfrmConnectWires>(UIObject.frm_Designer_ConnectCableWires);

                    return new CmdD3DPlaceCableForkedAH(_org, null, frm_ConnectWires, cabelForkedControl, _org.GetRuntimeEnvironment())
                    {
                        PartGuidVer = cable.GuidVer,
                        IgnoreMappedConnectors = true
                    };
                }
                return new CmdD3DPlaceCableForkedAHDynamic(_org, cable, _sourcePoint, _targetPoint, LinkType.None, model.GetName());
            }

            if (cableBase is FlatCable)
            {
                FlatCable flatCable = cableBase as FlatCable;
                CableLine flatCableLine = model as CableLine;
                // One WireEnds per child wire; a model that is not a CableLine yields null here
                // and so no command.
                var wireEnds = flatCableLine?.ChildrenWires.Select(connectionLine => (GetWireEnds(connectionLine))).ToList();
                if (wireEnds == null || wireEnds.IsEmpty() || wireEnds.Any(we => we.SourceConnectablePart == null || we.TargetConnectablePart == null))
                {
                    return null;
                }

                // Only the first wire's ends become the placement endpoints; with three wires, the
                // other two serve only the null check above.
                _sourcePoint = new ControlPointReference(wireEnds[ 0 ].SourceConnectablePartCp);
                _targetPoint = new ControlPointReference(wireEnds[ 0 ].TargetConnectablePartCp);

                if (isRapid)
                {
                    return new CmdD3DPlaceRpFlatCableDynamic(_org, flatCable, _sourcePoint, _targetPoint, LinkType.None, model.GetName(), flatCableLine, _dataSearcher);
                }

                return new CmdD3DPlaceFlatCableDynamic(_org, flatCable, _sourcePoint, _targetPoint, LinkType.None, model.GetName(), flatCableLine, _dataSearcher);
            }

            return null;
        }

        /// <summary>
        /// Leaves cableBase unchanged when the model has no article. Otherwise it sets the imported
        /// article's subgroup to Flat and fills a copy of the project's RP flat cable definition:
        /// wire count from the child wires (3 wires give 3), no dialog before placing, and a new
        /// GUID at version 1. If the pool returns no FlatCable, cableBase becomes null and
        /// GetCommand returns null.
        /// </summary>
        private void ChangeCableTypeToFlat(BaseLine model, ref CableBase cableBase)
        {
            var article = model.GetDataObject().Articles.FirstOrDefault();

            if (article != null)
            {
                article.ProductSubGroup = ProductSubGroups.Flat;
                var configuration = (RPFlatCableDefinition)_org.Project.Settings.RPFlatCableDefinition.Clone();
                configuration.WireCount.ValueHolder = new ValueHolder(((CableLine)model).ChildrenWires.Count);
                configuration.ShowBeforePlace = false;
                configuration.ID = new GUIDVer(GuidUtils.GenerateGUID(), 1);
                cableBase = _org.FlexLibraryPool.GetEntityRPFlatCable(configuration) as FlatCable;
            }
        }

        protected override void CreateAdditionalCommandsAfterExecute(Command cmd, BaseLine model)
        {
            OccCable occCable = (cmd as ICreateOccCommand)?.CreatedOccurrence as OccCable;
            // A MainArticleLine stands for its parent, so the parent is checked for being a rapid
            // CableLine.
            CableLine cable = (model is MainArticleLine ? model.GetParentLine() : model) as CableLine;
            if (occCable != null && cable != null && cable.IsRapid)
            {
                // For example, four wires of which two have a P8 name queue two latent wires. Base
                // processing runs after these.
                foreach (ConnectionLine conLine in cable.ChildrenWires.Where(w => w.P8Name.IsNotNullOrEmpty()))
                {
                    Command latent = new CmdD3DCreateRPLatentWire(_org, occCable.GetTopCableEntity(), 1) {Wirename = conLine.P8Name};
                    AddInnerCommand(latent, false);
                }
            }

            base.CreateAdditionalCommandsAfterExecute(cmd, model);
        }

        private bool IsCableConnectedtoToFlatConnector(OccControlPoint soureCp, OccControlPoint targetCp)
        {
            if (soureCp is OccFlatSuperPin || targetCp is OccFlatSuperPin)
            {
                return true;
            }
            return false;
        }

        private bool IsCableConnectedtoToBothFlatConnectors(OccControlPoint soureCp, OccControlPoint targetCp)
        {
            if (soureCp is OccFlatSuperPin && targetCp is OccFlatSuperPin)
            {
                return true;
            }
            return false;
        }

        private WireEnds GetWireEnds(ConnectionLine connectionLine) { return PlatformSearchHelper.GetWireEnds(connectionLine, _dataSearcher); }
    }
}
