/*
 * Builds one undoable command that applies an edited translation, rotation or scale to every
 * changed occurrence. Each subclass fixes the transform type. PrepareCommand takes the organizer
 * from the first changed object and asks the base label editor for the edited value list. For a
 * plain object it wraps a CmdD3DTransform directly; for a rigid group master it builds a matrix
 * from the change measured against the master's current values. All resulting commands are
 * gathered in one CmdOccMultiCmdHandler.
 */
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.AppCore.PropGrid;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using HA = QUADATO.Harness.Actuator;
using HD = QUADATO.Harness.Designer;
using D3D = QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.Designer.Controls.PropEditors
{
    public abstract class ctrlPositionEditor : nLabCtrl, IPropertyBarControlCMD
    {
        /// <summary>
        /// transfType selects which value holder is edited and which branch builds the command.
        /// </summary>
        public ctrlPositionEditor(TransformTypeDesigner transfType)
            : base()
        {
            _TT = transfType;
        }

        public IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl)
        {
            // Only the first changed object supplies the organizer, and that organizer is used for
            // every object.
            FlexBaseOrganizer organizer = null;
            foreach (object o in changedobj)
            {
                organizer = (o as BaseOccurrence).ParentOrganizer;
                break;
            }
            CmdOccMultiCmdHandler result = new CmdOccMultiCmdHandler(organizer, true, false, false);
            foreach (object o in changedobj)
            {
                ValueHolderList valuesForAll;
                IUndoable cmd = null;
                // A group master is moved by transforming its slaved children rather than by
                // setting values on the master itself.
                if (o is IRigidOccGroupMaster)
                {
                    List<BaseGraphOccWsp> childList = organizer.GetSlavedOccsIs<BaseGraphOccWsp, BaseGraphOccWsp>(o as BaseOccurrence);
                    if (childList.Count > 0)
                    {
                        IRigidOccGroupMaster master = o as IRigidOccGroupMaster;
                        MathLib.Matrix4 transform = MathLib.Matrix4.Invalid;
                        switch (_TT)
                        {
                            case TransformTypeDesigner.Translation:
                                // The new values are derived from the first child's translation,
                                // and the master's translation is subtracted so the matrix moves
                                // by the difference; for example, an edited X of 10 against a
                                // master X of 4 gives a move of 6 along X.
                                valuesForAll = (ValueHolderList)base.PrepareValueForSetToObj(childList[0].Translation_VH);
                                transform = MathLib.Matrix4.FromTranslation(new MathLib.Vector3((float)valuesForAll[0].NumVal, (float)valuesForAll[1].NumVal, (float)valuesForAll[2].NumVal) - new MathLib.Vector3((float)master.Translation_VH[0].NumVal, (float)master.Translation_VH[1].NumVal, (float)master.Translation_VH[2].NumVal));
                                break;
                            case TransformTypeDesigner.Rotation:
                                valuesForAll = (ValueHolderList)base.PrepareValueForSetToObj(childList[0].Rotation_VH);
                                // For rotation, the edited angles minus the master's angles are
                                // applied about the master's origin.
                                MathLib.Point3 origin = master.GetOrigin();
                                MathLib.DataHolders.Transform t = new MathLib.DataHolders.Transform();
                                t.RotateBy(new MathLib.Vector3((float)valuesForAll[0].NumVal, (float)valuesForAll[1].NumVal, (float)valuesForAll[2].NumVal) - new MathLib.Vector3((float)master.Rotation_VH[0].NumVal, (float)master.Rotation_VH[1].NumVal, (float)master.Rotation_VH[2].NumVal), origin);
                                transform = t.Matrix;
                                break;
                            // For group masters, Scale reaches this default branch and is handled
                            // as a translation.
                            default:
                                valuesForAll = (ValueHolderList)base.PrepareValueForSetToObj(childList[0].Translation_VH);
                                transform = MathLib.Matrix4.FromTranslation(new MathLib.Vector3((float)valuesForAll[0].NumVal, (float)valuesForAll[1].NumVal, (float)valuesForAll[2].NumVal) - new MathLib.Vector3((float)master.Translation_VH[0].NumVal, (float)master.Translation_VH[1].NumVal, (float)master.Translation_VH[2].NumVal));
                                break;
                        }
                        cmd = new CmdOccMultiCmdHandler(organizer, true, false, false);
                        // The break leaves the loop after the first child, so only childList[0]
                        // gets a transform command, built by applying the delta matrix to that
                        // child's current renderable transform.
                        foreach (BaseGraphOccWsp child in childList)
                        {
                            CmdD3DTransform cmdTransf = new CmdD3DTransform(organizer, child, child.GetRenderable().Transform.TransformBy(transform), false, false, true);
                            (cmd as CmdOccMultiCmdHandler).AddCommand(cmdTransf, true);
                            break;
                        }
                    }
                }
                else
                {
                    switch (_TT)
                    {
                        case TransformTypeDesigner.Translation:
                            valuesForAll = (ValueHolderList)base.PrepareValueForSetToObj((o as BaseGraphOccWsp).Translation_VH);
                            break;
                        case TransformTypeDesigner.Rotation:
                            valuesForAll = (ValueHolderList)base.PrepareValueForSetToObj((o as BaseGraphOccWsp).Rotation_VH);
                            break;
                        case TransformTypeDesigner.Scale:
                            valuesForAll = (ValueHolderList)base.PrepareValueForSetToObj((o as BaseGraphOccWsp).Scale_VH);
                            break;
                        default:
                            valuesForAll = (ValueHolderList)base.PrepareValueForSetToObj((o as BaseGraphOccWsp).Translation_VH);
                            break;
                    }
                    // A plain occurrence gets the edited value list directly, together with the
                    // transform type.
                    cmd = new CmdD3DTransform((o as BaseOccurrence).ParentOrganizer, o as BaseGraphOccWsp, valuesForAll, _TT, false, false, true);
                }
                // Each object's command goes into the shared result, so the whole edit is undone
                // as one step.
                result.AddCommand(cmd, true);
            }
            return result;
        }

        /// <summary>
        /// This is set only by the constructor and chooses the branch in PrepareCommand.
        /// </summary>
        TransformTypeDesigner _TT;
    }

    /// <summary>
    /// This editor fixes the type to Translation, so edits move objects, or move group children by
    /// the delta.
    /// </summary>
    public class ctrlD3DTranslationEditor : ctrlPositionEditor
    {
        public ctrlD3DTranslationEditor()
            : base(TransformTypeDesigner.Translation)
        {
        }
    }

    /// <summary>
    /// This editor fixes the type to Rotation, so group children turn about the master's origin.
    /// </summary>
    public class ctrlD3DRotationEditor : ctrlPositionEditor
    {
        public ctrlD3DRotationEditor()
            : base(TransformTypeDesigner.Rotation)
        {
        }
    }

    /// <summary>
    /// This editor fixes the type to Scale, which group masters handle through the translation
    /// branch.
    /// </summary>
    public class ctrlD3DScaleEditor : ctrlPositionEditor
    {
        public ctrlD3DScaleEditor()
            : base(TransformTypeDesigner.Scale)
        {
        }
    }
}
