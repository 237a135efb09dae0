/*
 * Extends the 3D window with checks for whether bundle organizations and path endings belong to
 * the current organizer, a hover-image lookup for occurrences, and a factory that builds designer
 * dialogs and controls. The factory maps each designer UIObject value to a concrete form or
 * control, reading constructor arguments positionally from ctorParams, and passes every other
 * request to the studio factory.
 */
using DevComponents.AdvTree;

using QUADATO.Harness.AppCore;
using QUADATO.Harness.AppCore.ActuatorControls;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.AppCore.FormsDebug;
using QUADATO.Harness.AppCore.StudioCommon.TreeView;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.UIFactory;
using QUADATO.Harness.Designer.Forms;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

using System;
using System.Drawing;
using System.Windows.Forms;

namespace QUADATO.Harness.Designer.Controls
{
    public partial class ctrl3Dwnd : BaseStudioControl
    {
        private bool IsOrganizerBundleOrganization(BundleInnerOrganization bio)
        {
            return bio.Designer == _organizer;
        }

        /// <summary>
        /// A path ending is matched through the organizer's selection set, not through a direct
        /// reference to the organizer.
        /// </summary>
        private bool IsOrganizerPathEnding(PathEndingInfos pei)
        {
            return pei.SelectSet == _organizer.SelectSet;
        }

        private System.Drawing.Image GetOccurrenceHoverImage(IOccurrence occ)
        {
            if (occ == null)
            {
                return null;
            }
            // An occurrence that is not a BaseOccurrence reaches GetHoverImage as null through the
            // as cast.
            return GetHoverImage(occ as BaseOccurrence);
        }

        public class UserControlFactory_Designer : UserControlFactory_Studio
        {
            /// <summary>
            /// The image-index selector and tree view go straight to the base factory.
            /// </summary>
            public UserControlFactory_Designer(Func<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence, int> imageIndexSelector, EntityTreeViewEx treeView)
                : base(imageIndexSelector, treeView)
            {
            }

            public override IFlexDynamicControl CreateUIControl(UIObject requestedType, params object[] ctorParams)
            {
                switch (requestedType)
                {
                    case UIObject.frm_Designer_TerminalSelector:
                        // The caller must pass a Type first and the occurrence second; an argument
                        // of the wrong type becomes null through as, and too few arguments throws.
                        return new SelectOccForTerminal(ctorParams[0] as Type, ctorParams[1] as BaseOccurrence, _treeView.ImageList);

                    case UIObject.frm_Designer_AssemblyReplace:
                        return new AssemblyReplaceDialog(ctorParams[0] as QUADATO.Harness.ProjectCore.Occurrences.Designer.BaseAssemblyOcc);

                    case UIObject.frm_Designer_ConnectCableWires:
                        // Ignores ctorParams.
                        return new frmConnectWires();

                    case UIObject.ctrl_Designer_ForkedPathPlace:
                        // The direct cast throws if the first argument is not a SIDE value.
                        return new ctrlPlaceForkedPath((OccCablesSubpartGraph.SIDE)ctorParams[0], _treeView.ImageList, _SelectImageIndex);

                    case UIObject.ctrl_Designer_FlatPathPlace:
                        return new ctrlPlaceFlatPath();

                    default:
                        // Requests not handled here, including non-designer UI objects, fall back
                        // to the studio factory.
                        return base.CreateUIControl(requestedType, ctorParams);
                }
            }
        }
    }
}
