/*
 * Import tasks that each build a placement command for the designer. AddCableAHTask always returns
 * a forked-cable placement command, built with two UI controls from the current view; a flag picks
 * the rapid-prototype variant. AddOccImportTask carries the ImportItems.ItemID target. After
 * placement it renames the occurrence and copies the P8 identifiers onto it. AddConnSpliceTask
 * extends it for connectors, splices and special components. It picks a library part when no
 * GUIDVer is given and checks for an existing target inside named subassemblies.
 */
using QUADATO.Harness.Actuator.Commands;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.Import;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.ImportExport;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Linq;
using System;
using QUADATO.Harness.Common;
using static QUADATO.Harness.Actuator.Commands.Designer.CmdD3DPlaceCableBase;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SpecialComponents;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.UIFactory;
using static QUADATO.Harness.Actuator.Commands.Designer.CmdD3DPlaceCableForked;

namespace QUADATO.Harness.Actuator.Tasks
{
    class AddCableAHTask : Tasks.AddOccTasks
    {
        /// <summary>
        /// Passes no library id or variant, the single category None and OCC_TYPE.wCABLESUBPART to
        /// the base task.
        /// </summary>
        public AddCableAHTask(string occname, FlexBaseOrganizer org, bool useRapidProtype, bool caseSensitiveName, Type typeOfOcc)
            : base(org, occname, null,null, new CategoryType[] { CategoryType.None }, OCC_TYPE.wCABLESUBPART, useRapidProtype, caseSensitiveName, true, typeOfOcc) { }
        protected override Command CreateCommand(GUIDVer gv)
        {
            // The GUIDVer is ignored; the command depends only on the designer and the
            // rapid-prototype flag.
            return CreatePlaceCommand(Designer, _useRapidProtype);
        }
        public static Core.Commands.Command CreatePlaceCommand(FlexDesigner dsg, bool useRapidPrototype)
        {
            IfrmConnectWires ifrmConnectWires = dsg.CurrentView.UserControlFactory_Create<IfrmConnectWires>(UIObject.frm_Designer_ConnectCableWires);
            // Both controls come from the current view's factory, and the forked-path control is
            // created for SIDE.Right.
            IForkedCableControl forkedCable = dsg.CurrentView.UserControlFactory_Create<IForkedCableControl>(UIObject.ctrl_Designer_ForkedPathPlace, OccCablesSubpartGraph.SIDE.Right);
            if (useRapidPrototype)
            {
                return new CmdD3DPlaceRPCableForkedAH(dsg, null, ifrmConnectWires, forkedCable, dsg.GetRuntimeEnvironment());
            }
            return new CmdD3DPlaceCableForkedAH(dsg, null, ifrmConnectWires, forkedCable, dsg.GetRuntimeEnvironment());
        }
    }

    /// <summary>
    /// Command to add Connector or Special Components
    /// </summary>
    public class AddConnSpliceTask : AddOccImportTask
    {
        /// <summary>
        /// Types searched by name at top level when no subassembly with the target's assembly name
        /// exists.
        /// </summary>
        static Type[] _simpleTypes = { typeof(OccConnector), typeof(OccSplice)};
        public AddConnSpliceTask(FlexBaseOrganizer org, Commands.Designer.Import.ImportItems.ItemID itemID, bool useRapidProtype, bool caseSensitiveName)
            : base(org, itemID, CategoryTypeExtension.GetTypes(ct => ct.IsInConnectorGroup(), ct => ct.IsInSpecialComponentGroup(),ct=>ct.IsInAssemblyGroup(), ct=>ct==CategoryType.Splice).ToArray(), OCC_TYPE.wCONNECTOR, useRapidProtype, caseSensitiveName, true,
                typeof(OccSplice), typeof(OccFuse), typeof(OccLight), typeof(OccCapacitor), typeof(OccResistor), typeof(OccConnector), typeof(OccDevice), typeof(OccAssembly)) { }
        /// <summary>
        /// Both part paths turn rapid-prototype mode off around the base call and then restore it,
        /// so the field keeps its value for later calls.
        /// </summary>
        protected override Command CreateCommand(GUIDVer gv)
        {
            if(!gv.isEmpty())
            {
                bool currentOccrapidprototypemode = _useRapidProtype;
                _useRapidProtype = false;
                var result = base.CreateCommand(gv);
                _useRapidProtype = currentOccrapidprototypemode;
                return result;
            }

            // With no part given, the part browser is asked for one filtered by this task's
            // categories; obsolete parts are hidden according to the studio setting.
            var filteredPart = LibrarySystem.PartBrowser.GetPart(_libCat.ToQueryFilter(), null, null, false, false, StudioSettings.Instance.HideObsoletePart);
            if(filteredPart != null)
            {
                gv = filteredPart.GuidVer;
            }
            else
            {
                //no part found
                if (_useRapidProtype && ShowRapidMessage())
                {
                    // A rapid-prototype connector command is returned only when no part was
                    // chosen, rapid mode is on and ShowRapidMessage returns true; otherwise the
                    // result is null.
                    return new CmdD3DPlaceRPConnectorR(GetOrganizer() as FlexDesigner);
                }
                return null;
            }
            bool originalresult = _useRapidProtype;
            _useRapidProtype = false;
            var result2 = base.CreateCommand(gv);
            _useRapidProtype = originalresult;
            return result2;
        }
        public override bool IsActual()
        {
            // For assembly targets the result is true when the named connector or splice is not
            // found: at top level if no subassembly has the assembly name, otherwise among the
            // children of those subassemblies.
            if (_targetID != null && _targetID.IsFromAssembly)
            {
                //pick assembly
                var occ = GetOrganizer();

                var subasses = occ.GetOccurrencesByName(_targetID.AsmOccName, typeof(BaseAssemblyOcc), _caseSensitive).ToList();
                if (subasses.Count == 0)
                {
                    //there is no subassebly - accept for simple connectors and splices
                    return !_simpleTypes.SelectMany(t => occ.GetOccurrencesByName(_targetID.OccName, t, _caseSensitive)).Any();
                }
                foreach (var item in subasses)
                {
                    // Child names are compared with ==, whatever _caseSensitive is set to.
                    if (item.Children.OfType<OccConnector>().Any(c => c.Name == _targetID.OccName))
                    {
                        return false;
                    }
                    if (item.Children.OfType<OccSplice>().Any(c => c.Name == _targetID.OccName))
                    {
                        return false;
                    }
                }
                return true;
            }
            return base.IsActual();
        }
    }

    /// <summary>
    /// Task for adding occurrences based on type, part of component will be from library
    /// </summary>
    public abstract class AddOccImportTask : AddOccTasks
    {
        /// <summary>
        /// The import identity that supplies the names and P8 identifiers written in
        /// UpdatePlacedOcc.
        /// </summary>
        protected Commands.Designer.Import.ImportItems.ItemID _targetID;
        /// <summary>
        /// Constructor needed knowledge about parameters of new command
        /// </summary>
        public AddOccImportTask(FlexBaseOrganizer org, Commands.Designer.Import.ImportItems.ItemID itemID,
           CategoryType[] libCat, OCC_TYPE octype, bool useRapidProtype, bool caseSensitiveName, bool placeGraphically, params Type[] typeOfOcc)
            : base(org, itemID.OccName, itemID.OccLibID, itemID.Variant, libCat, octype, useRapidProtype, caseSensitiveName, placeGraphically, typeOfOcc)
        {
            _targetID = itemID;
        }
        /// <summary>
        /// Special handling of updatePlacedOcc nanaging the rename occurrence
        /// </summary>
        /// <param name="occ"></param>
        protected override void UpdatePlacedOcc(BaseOccurrence occ)
        {
            // Assembly case: the assembly takes AsmOccName and its first OccConnector child takes
            // OccName, while the base update is skipped.
            if (_targetID != null && _targetID.IsFromAssembly && occ is BaseAssemblyOcc)
            {
                //change name of assembly occ
                //Always P8Object will be the same as assembly occurrences aren't presented on documentaion
                //but from O file
                var assocc = (BaseOccurrence)(BaseAssemblyOcc)occ;
                assocc.Name = _targetID.AsmOccName;
                //change subcomponent
                var subocc = (occ as BaseAssemblyOcc).Children.OfType<OccConnector>().FirstOrDefault();
                if (subocc != null)
                {
                    subocc.Name = _targetID.OccName;
                    // In the assembly case the P8 identifiers go to the sub-connector, not to the
                    // assembly.
                    if (_targetID.IsP8IDFormat)
                    {
                        subocc.FullDt = _targetID.P8FullDT;
                        subocc.FullObjectId = new FullObjectId(_targetID.P8ObjectID);
                    }
                }
                return;
            }
            // Non-assembly case: the base update runs first, so the P8 identifiers set next
            // overwrite whatever it assigned to those properties.
            base.UpdatePlacedOcc(occ);
            if(_targetID != null && _targetID.IsP8IDFormat)
            {
                occ.FullDt = _targetID.P8FullDT;
                occ.FullObjectId = new FullObjectId(_targetID.P8ObjectID);
            }
        }       
    }
}
