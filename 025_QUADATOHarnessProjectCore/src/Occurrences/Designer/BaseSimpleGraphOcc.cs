/*
 * Base for transient, simple designer graphic objects. Each constructor forwards to
 * BaseGraphOccWsp with the flag true; the workspace-only constructor passes an empty library ID
 * and version 0. SendSignal answers Remove, Inserted and Modify with a single command item each
 * and lets the signal propagate, while every other action goes to the base class.
 * InternalSnaphotCreate always lets propagation continue and stores a transform snapshot only for
 * Transform actions.
 */
using System;
using System.Collections.Generic;

using QUADATO.Harness.MathLib;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.CodeGenAttributes;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Jednoduchý grafický objekt pro návrháře (objects)
    /// </summary>
    /// <remarks>Transient graphical element for designer (obects)</remarks>
    [ApiPropertyRedefine(ApiName = "QuadatoExport", DocumentationFile = @"../../Documentation/docsOccProperties.xml", DocumentationPath = @"docs/members[@name='Properties']/QuadatoExport/*", PropertyType = "BooleanProperty", DataRequest = ApiDataReaderRequest.Write, IsRpEnabled = GenerateRpProperty.None,HpdName = "P8Exportable")]
    [Serializable]
    public abstract class BaseSimpleGraphOcc : BaseGraphOccWsp
    {
        #region construction
        public BaseSimpleGraphOcc()
        {
        }

        /// <param name="workspace">Reference na roota - modelaru nebo pracovni cast konfiguratoru, v zavislosti z toho kam se objekt umistuje </param>
        public BaseSimpleGraphOcc(FlexBaseOrganizer workspace)
            : base(workspace, string.Empty, 0, true)
        {
        }

        /// <summary>
        /// Library ID and version are passed through unchanged, unlike the workspace-only
        /// constructor.
        /// </summary>
        public BaseSimpleGraphOcc(FlexBaseOrganizer organizer, string libID, int libVersion)
            : base(organizer, libID, libVersion, true)
        {
        }
        #endregion construction

        #region overrides

        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action,
                                                RelationHolder2 relHolder, object data, out object outForcedInvoker,
                                                out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            // C# requires every out parameter to be set; these defaults stop propagation with no
            // action.
            outData = null;
            outAction = RelationAction.Nothing;
            outContinue = false;
            outForcedInvoker = null;

            var ret = new List<DynamicCommandItem>();
            switch (action)
            {
                case RelationAction.Remove:
                {
                    // A removal is reported as a Modification command, not as a removal.
                    ret.Add(new DynamicCommandItem(this, DynamicCommands.Modification));
                    outData = null;
                    outAction = action;
                    outContinue = true;
                    break;
                }
                case RelationAction.Inserted:
                {
                    ret.Add(new DynamicCommandItem(this, DynamicCommands.Addition));
                    outData = null;
                    outAction = action;
                    outContinue = true;
                    break;
                }
                case RelationAction.Modify:
                {
                    // A modification is reported as a change of the attached renderable's
                    // properties.
                    ret.Add(new DynamicCommandItem(this, DynamicCommands.AttachRndPropertiesChange));
                    outData = null;
                    outAction = action;
                    outContinue = true;
                    break;
                }
                default:
                    // Returns the base result directly, including its out values, so ret is not
                    // used for these actions.
                    return base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
            }
            // For the three handled actions the list holds exactly one item and propagation
            // continues with the same action.
            return ret;
        }

        public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data,
            out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
        {
            outData = null;
            // The action is passed through and propagation continues for every action, not just
            // Transform.
            outAction = action;
            outContinue = true;
            outForcedInvoker = null;
            
            if (action == RelationAction.Transform)
            {
                // Records the current translation, rotation, scale and matrix, replacing any
                // earlier snapshot; other actions leave the storage untouched.
                _internalCustomStorage = new TransformSnapshot(Translation, Rotation, Scale, Transform.Matrix);
            }
        }       
        #endregion overrides
    }
}
