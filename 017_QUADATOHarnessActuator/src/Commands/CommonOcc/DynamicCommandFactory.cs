/*
 * Turns a DynamicCommandItem into a concrete command, chosen by its DynamicCommands value. Each
 * case reads the payload from dci.Data by a direct cast or an as cast, and often reads the target
 * from dci.Item. The instance CreateCommand methods hand off to the static overload, using either
 * the organizer given at construction or one passed in. Many cases convert the organizer with as
 * FlexDesigner or as FlexNailboard, so another organizer type reaches those commands as null. The
 * result is null for a non-dynamic item, for an unmatched command, or when a case's guard rejects
 * its data.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.Import;
using QUADATO.Harness.Actuator.Commands.Designer.Replace;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Actuator.Commands.Nailboard;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.Import.Old;

namespace QUADATO.Harness.Actuator.Commands.CommonOcc
{
	public class DynamicCommandFactory : IStudioCommandFactory
	{
		private readonly FlexBaseOrganizer _org;

		/// <summary>
		/// Leaves _org null, so CreateCommand(CommandItem) passes a null organizer on; cases that
		/// read org.CurrentView would then throw.
		/// </summary>
		public DynamicCommandFactory()
		{
		}

		public DynamicCommandFactory(FlexBaseOrganizer org)
		{
			_org = org;
		}

		public Command CreateCommand(CommandItem ci)
		{
			return CreateCommand(_org, ci);
		}

		public virtual Command CreateCommand(FlexBaseOrganizer org, CommandItem ci)
		{
			// A CommandItem that is not a DynamicCommandItem becomes null here, and the static
			// overload returns null for it.
			return CreateCommand(org, ci as DynamicCommandItem);
		}

		public static Command CreateCommand(FlexBaseOrganizer org, DynamicCommandItem dci)
		{
			if (dci == null)
			{
				return null;
			}

			// Declared null on every call, so both property cases below always build a fresh
			// command. Because a CmdPropertyChange is assigned to this variable, CmdPropertyChange
			// derives from CmdPropertyStorage.
			CmdPropertyStorage cmdChgProps = null;

			Command cmd = null;

			// Null when dci.Item is not a BaseOccurrence. Only the CmdDeleteOcc and
			// CreateConnection cases use this variable; the other cases read dci.Item directly.
			BaseOccurrence item = dci.Item as BaseOccurrence;
			DynamicCommands command = dci.Command;

			switch (command)
			{
				case DynamicCommands.CmdDeleteOcc:
					cmd = new CmdDeleteOcc(org, item);
					((CmdDeleteOcc)cmd).CheckRelations = dci.Data is bool && (bool)dci.Data;
					break;

				case DynamicCommands.DeleteMultipleOcc:
					{
						// A null Data, or a Data that is not a sequence of occurrences, yields an
						// empty list instead of failing.
						List<BaseOccurrence> list = ((dci.Data as IEnumerable<BaseOccurrence>) ?? new List<BaseOccurrence>()).EmptyIfNull().ToList();

						cmd = new CmdDeleteOcc(org, org.CurrentView, list, false);
						break;
					}

				case DynamicCommands.CmdPropertyStorage:
					{
						if (cmdChgProps == null)
						{
							cmdChgProps = new CmdPropertyStorage(org.CurrentView, false);
						}
						
						// Direct cast: a Data that is neither null nor a List<ChangedItem> throws
						// InvalidCastException.
						cmdChgProps.AddChangedItems((List<ChangedItem>)dci.Data);
						
						cmd = cmdChgProps;
						break;
					}

				case DynamicCommands.CmdPropertyChange:
					{
						if (cmdChgProps == null)
						{
							cmdChgProps = new CmdPropertyChange(org.CurrentView, false, false);
						}

						cmdChgProps.AddChangedItems((List<ChangedItem>)dci.Data);

						cmd = cmdChgProps;
						break;
					}

				case DynamicCommands.CmdModifyPath:
					cmd = new CmdD3DModifyPath(org, dci.Item as IControlPathSignalHandler, (OccControlPath.ActionData)dci.Data);
					break;

				case DynamicCommands.CmdRemoveWireFromBundle:
					{
						OccBundle.TransferOutData tod = dci.Data as OccBundle.TransferOutData;
						// If Data is not TransferOutData, tod is null and reading tod.Bundle
						// throws. The organizer is cast directly, so a non-FlexDesigner organizer
						// throws InvalidCastException.
						cmd = new CmdD3DRemoveFromBundlePreservePathFullDynamic((FlexDesigner)org, dci.Item as OccControlPath, new[] { tod.Bundle }, tod.Ocp1ID, tod.Ocp2ID);
						break;
					}

				case DynamicCommands.CmdMergeBundlesSP:
					{
						OccBundle.MergeSPData md = (OccBundle.MergeSPData)dci.Data;

						cmd = new CmdD3DMergeBundlesSPDynamic(org, md.SpliceID, new[] { md.BundleID_1, md.BundleID_2 });
						break;
					}

				case DynamicCommands.CmdAttachParts:
					{
						BaseNonGraphOcc.AttachedPartHelpStruct apa = (BaseNonGraphOcc.AttachedPartHelpStruct)dci.Data;
						cmd = new CmdD3DAttachPart(org, apa.Parent, dci.Item as BaseOccurrence, apa.CmdType, apa.ShowAttachedPartsDialog, apa.AutoAttached);
						break;
					}

				case DynamicCommands.CmdInvokeRelatedObjects:
					// The item's ID is read without a check, so a null or non-occurrence Item
					// throws here.
					cmd = new CmdD3DInvokeRelatedObjects(org, (dci.Item as BaseOccurrence).ID, (RelationAction)dci.Data, null);
					break;

				case DynamicCommands.CmdConvertControlPoint:
					{
						OccControlPoint.ConvertActionData data = dci.Data as OccControlPoint.ConvertActionData;
						string id = data.SourcePointID;

						// Only the shared-point conversion passes false as the third argument, and
						// it shares the R3DEndPoint renderable with two other cases. A conversion
						// type that is not listed leaves cmd null.
						switch (data.Type)
						{
							case OccControlPoint.ConvertActionData.ConversionType.ToNonOrientedPoint:
								cmd = new CmdD3DConvertPoint<OccNonOrientedControlPoint, QUADATO.Harness.Graphics.Renderables.Lib3D.R3DNonOrientedControlPoint>(org as FlexDesigner, id, true, data.RemoveLinkedOccs);
								break;

							case OccControlPoint.ConvertActionData.ConversionType.ToEndPoint:
								cmd = new CmdD3DConvertPoint<OccEndPoint, QUADATO.Harness.Graphics.Renderables.Lib3D.R3DEndPoint>(org as FlexDesigner, id, true, data.RemoveLinkedOccs);
								break;

							case OccControlPoint.ConvertActionData.ConversionType.ToSharedPoint:
								cmd = new CmdD3DConvertPoint<OccSharedPoint, QUADATO.Harness.Graphics.Renderables.Lib3D.R3DEndPoint>(org as FlexDesigner, id, false, data.RemoveLinkedOccs);
								break;

							case OccControlPoint.ConvertActionData.ConversionType.ToMultilayerEndPoint:
								cmd = new CmdD3DConvertPoint<OccMultiLayerEndPoint, QUADATO.Harness.Graphics.Renderables.Lib3D.R3DEndPoint>(org as FlexDesigner, id, true, data.RemoveLinkedOccs);
								break;
						}

						break;
					}

				case DynamicCommands.CmdReconnectPath:
					{
						OccControlPath.ReconnectData rd = (OccControlPath.ReconnectData)dci.Data;

						cmd = new CmdD3DReconnectPathDynamic(org as FlexDesigner, rd);
						break;
					}

				case DynamicCommands.CmdConditionalPostDelete:
					{
						BaseOccurrence baseOccurrence = (BaseOccurrence)dci.Item;

						// The first matching type picks a specialised post-delete command; any
						// other occurrence falls back to the generic one.
						if (baseOccurrence.ObjectIs<OccControlPoint>())
						{
							cmd = new CmdD3DPostDeleteCP(org as FlexDesigner, baseOccurrence.ID);
						}
						else if (baseOccurrence.ObjectIs<OccSurfaceProtectionBase>())
						{
							cmd = new CmdD3DPostDeleteSF(org as FlexDesigner, baseOccurrence.ID);
						}
						else if (baseOccurrence.ObjectIs<OccActiveDimensionBase>())
						{
							cmd = new CmdD3DPostDeleteAD(org as FlexDesigner, baseOccurrence.ID);
						}
						else
						{
							cmd = new CmdD3DPostDelete<BaseOccurrence>(org as FlexDesigner, baseOccurrence.ID);
						}

						break;
					}

				case DynamicCommands.CmdUpdateBundleSP:
					cmd = new CmdD3dUpdateBundleSP(dci.Item as OccBundle, dci.Data as OccSurfaceProtectionBase);
					break;

				case DynamicCommands.CmdUpdateBundleRad:
					{
						cmd = new CmdD3DUpdateBundleRad(dci.Item as OccBundle);

						// SkipActionOn is set only when Data holds a CommandSkipAction; otherwise
						// the command keeps its own default.
						if (dci.Data != null && dci.Data.IsTypeof<OccBundle.CommandSkipAction>())
						{
							((CmdD3DUpdateBundleRad)cmd).SkipActionOn = (OccBundle.CommandSkipAction)dci.Data;
						}

						break;
					}

				case DynamicCommands.CmdUpdateControlPoint:
					cmd = new CmdD3DUpdateCP(org as FlexDesigner, (dci.Item as BaseOccurrence).ID, (OccControlPoint.UpdateMode)dci.Data);
					break;

				case DynamicCommands.CmdValidatePath:
					{
						// The tuple's Item2 (bundles) is passed before Item1 (string), which
						// matches the constructor's parameter order.
						Tuple<string, List<IOccBundle>> data = (Tuple<string, List<IOccBundle>>)dci.Data;
						cmd = new CmdD3DValidatePath(org as FlexDesigner, dci.Item as OccControlPath, data.Item2, data.Item1);
						break;
					}

				case DynamicCommands.CmdMoveClip:
					cmd = new CmdD3DRemoveClipFromBundleDynamic(org as FlexDesigner, ((QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence)dci.Item).ID, dci.Data as string);
					break;

				case DynamicCommands.CmdUpdateVects:
					cmd = new CmdD3DUpdateVectorsDynamic(org as FlexDesigner, dci.Data as IEnumerable<string>);
					break;

				case DynamicCommands.CmdUpdateWireFanInWire:
					{
						// A null Data gives a null colour; any other value is turned into text
						// with ToString.
						string destWireColor = dci.Data != null ? dci.Data.ToString() : null;
						cmd = new CmdN2DUpdateWireFanInWire(org as FlexNailboard, ((QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailboard)dci.Item).ID, destWireColor, false);
						break;
					}

				case DynamicCommands.CmdEnableDisableOccs:
					{
						cmd = new CmdN2DEnableDisableOccs(org as FlexNailboard, (QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailboard)dci.Item, (bool)dci.Data, false);
						break;
					}

				case DynamicCommands.CmdReattachNode:
					{
						OccNode.CmdReattachData data = dci.Data as OccNode.CmdReattachData;

						// An empty ToPointID selects the overload that takes the cylinder, the
						// source point and the SourcePointIsLast flag. Otherwise the overload
						// taking both point IDs is used.
						if (data.ToPointID == string.Empty)
						{
							cmd = new CmdD3DNodeReattachDynamic(org as FlexDesigner, (OccNode)dci.Item, data.CylinderID, data.FromPointID, data.SourcePointIsLast);
						}
						else
						{
							cmd = new CmdD3DNodeReattachDynamic(org as FlexDesigner, (OccNode)dci.Item, data.FromPointID, data.ToPointID);
						}

						break;
					}

				case DynamicCommands.CmdReevaluateInnerOuterPointsFirst:
					cmd = new CmdD3DInvalidateInnerOuterPointsFirst(org, dci.Item as BaseOccurrence);
					break;

				case DynamicCommands.CmdReevaluateInnerOuterPointsLast:
					cmd = new CmdD3DInvalidateInnerOuterPointsLast(org, dci.Item as BaseOccurrence);
					break;

				case DynamicCommands.UpdateOccurrence:
					{
						// Item is asserted to implement IUpdatable before the command is built. If
						// execution continues past a failed assert, the as cast hands the command
						// a null.
						RedPillMod.Assert(dci.Item is IUpdatable, "dev.owner", "Spatne pouziti UpdateOccurrence: objekt [{0}] neimplementuje IUpdatable !".FormatMe(dci.Item.GetTypeName()), true, false, false);
						cmd = new CmdUpdateOccurrence(org, dci.Item as IUpdatable, (DoUpdateOn)dci.Data);
						break;
					}
				
				case DynamicCommands.PublishTask:
					{
						// Missing data, or data of the wrong type, leaves cmd null instead of
						// throwing.
						CmdPublishOccTask.Data data = (dci.Data as CmdPublishOccTask.Data);
						if(data != null)
						{
							cmd = new CmdPublishOccTask(data.TaskList, data.Task);
						}
						break;
					}

				case DynamicCommands.ReplaceConnector:
					{
						ReplaceOccInfo roi = dci.Data as ReplaceOccInfo;
						if (roi != null && roi.OccToReplace is OccConnector)
						{
							// Looks up the new part only among connector-group categories; an
							// empty result leaves cmd null.
							var gv = ProjectLibPool.GetGVByPartNumberCat(roi.NewLibraryID, false, true, CategoryTypeExtension.GetTypes(ct => ct.IsInConnectorGroup()).ToArray());

							if (!gv.isEmpty())
							{
								// The command is created without items. The connector being
								// replaced is then added, and rendering is switched off.
								CmdD3DReplaceConnector cmdReplace = new CmdD3DReplaceConnector(org, null);

								cmdReplace.PartGuidVer = gv;
								cmdReplace.Items.Add(roi.OccToReplace as OccConnector);
								cmdReplace.AllowRender = false;
								cmd = cmdReplace;
							}
						}

						break;
					}

				case DynamicCommands.CreateConnection:
					{
						var connection = dci.Data as BaseOccurrence;
						// Only terminal-strip data produces a command; it links that strip to item
						// through the terminal-strip connection relation.
						if (connection != null && connection is OccTerminalStrip)
						{
							cmd = new CmdOccRelAddDynamic(org as FlexDesigner, connection, item, RelationType.OccOcc_TerminalStripConnection, 0, RelationActionDefaults.TerminalStrip, true);
						}

						break;
					}
			}

			// Null reaches callers whenever no case matched or a case's guard failed, so the
			// result must be checked.
			return cmd;
		}
	}
}
