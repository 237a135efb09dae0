/*
 * Extends the layer editor for a single harness occurrence. The layer shown is the one shared by
 * all nailboard occurrences slaved to that harness, and the change is applied through an undoable
 * command rather than by writing a value back. SetValue records the harness ID and the IDs of its
 * nail occurrences. PrepareCommand later resolves those IDs again and builds a
 * CmdN2DChangeHarnessLayer that sets the chosen layer on each of them.
 */
using QUADATO.Harness.Actuator.Commands.Nailboard;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System.Collections.Generic;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    public class LayerHarnessEditor : LayerEditor, IPropertyBarControlCMD
    {
        #region Fields

        /// <summary>
        /// Set by SetValue and read by PrepareCommand, which needs the harness's organizer.
        /// </summary>
        string _occHarnessID;

        /// <summary>
        /// ID гвоздей пучка.
        /// </summary>
        List<string> _occNailsIDs;

        #endregion Fields

        #region Methods

        #region #Interface methods

        public override void SetValue(object[] vals, object[] senders)
        {
            string layerId = "";
            bool isSame = true;
            int newLayerIndex = -1;

            _occNailsIDs = new List<string>();

            _killEvents = true;

            // Any selection other than exactly one OccNHarness disables the editor.
            if (vals.Length == 1 && vals[0] is OccNHarness)
            {
                this.Enabled = true;
                _occHarnessID = (vals[0] as OccNHarness).ID;

                // Collects the IDs of the nailboard occurrences that the harness's organizer lists
                // as slaved to it.
                foreach (OccBaseNailboard occNail in OccNHarness.FindInstance(_occHarnessID).ParentOrganizer.GetSlavedOccsIs<OccBaseNailboard, OccBaseNailboard>(OccNHarness.FindInstance(_occHarnessID)))
                {
                    _occNailsIDs.Add(occNail.ID);
                }

                // With no nails, layerId stays empty and _layerMan keeps its previous value.
                if (_occNailsIDs.Count>0)
                {
                    layerId = (OccNNail.FindInstance(_occNailsIDs[0])as OccBaseNailboard).LayerId;

                    _layerMan = ((FlexNailboard)(OccNNail.FindInstance(_occNailsIDs[0])as OccBaseNailboard).ParentOrganizer).LayerMan;

                    // As in the base class, a single nail on a different layer makes the layer
                    // mixed and leaves the combo without a selection.
                    foreach (string occNailID in _occNailsIDs)
                    {
                        if ((OccNNail.FindInstance(occNailID) as OccBaseNailboard).LayerId != layerId)
                        {
                            isSame = false;
                            break;
                        }
                    }
                }

                // The list is always rebuilt here, unlike the base class, which checks NeedReload
                // first.
                cmbLayer.SelectedIndex = newLayerIndex;
                cmbLayer.Items.Clear();

                if (_layerMan != null)
                {
                    for (int i = 0; i < _layerMan.LayersCount; i++)
                    {
                        cmbLayer.Items.Add(_layerMan.Layers[i]);
                        if (isSame && _layerMan.Layers[i].ID == layerId)
                        {
                            newLayerIndex = i;
                        }
                    }
                }
                if (newLayerIndex >= 0)
                {
                    cmbLayer.SelectedIndex = newLayerIndex;
                }
            }
            else
            {
                this.Enabled = false;
            }
            _killEvents = false;
        }

        /// <summary>
        /// Returns null because the new layer is carried by the command from PrepareCommand
        /// instead.
        /// </summary>
        public override object PrepareValueForSetToObj(object valueinObj)
        {
            return null;
        }

		#endregion	
	    
		#region IPropertyBarControlCMD
		public IUndoable PrepareCommand(IEnumerable<object> changedobj,IGraphicsControl ctrl)
        {
       	    CmdN2DChangeHarnessLayer cmdLayerChl=new CmdN2DChangeHarnessLayer((FlexNailboard)OccNNail.FindInstance(_occHarnessID).ParentOrganizer);

            List<OccBaseNailboard> changedOccurrences=new List<OccBaseNailboard>();

            foreach (string nailID in _occNailsIDs)
            {
                changedOccurrences.Add(OccNNail.FindInstance(nailID) as OccBaseNailboard);
            }

            cmdLayerChl.ChangedOccurrences = changedOccurrences;

            // When nothing is selected, no command is returned, even though one was built above.
            if (cmbLayer.Text != null && cmbLayer.Text != "")
            {
                cmdLayerChl.NewLayerId = ((Layer)(cmbLayer.SelectedItem)).ID;
            }
            else
            {
                return null;
            }

            return cmdLayerChl;
        }
        #endregion

        #endregion Methods
    }
}
