/*
 * Caches designers by ID for a cable drawing run. PreLoad fills the cache from the organizer's
 * source designers and forces a full read on each data source's parent designer. UnLoad restores
 * the electrical configuration of each used cable unit, then disposes background-read data. The
 * two dictionaries are the state shared between these calls, so UnLoad only acts on designers
 * already cached.
 */
namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using QUADATO.Harness;
    using C1.Win.C1FlexGrid;
    using MathLib;
    using CodeGenAttributes;

    /// <summary>
    /// Cable drawing creation tool.
    /// </summary>
    public abstract class CableDrawingToolBase
    {
        #region Dynamic members

        protected Dictionary<string, FlexDesigner> _loadedDesigners = new Dictionary<string, FlexDesigner>();
        /// <summary>
        /// Saved configurations handed to SetBackElConfiguration when unloading.
        /// </summary>
        protected Dictionary<string, string> _oldEConfigs = new Dictionary<string, string>();

        protected void UnLoadCableDrawingSources(Flex2DDrawingInputs inputs)
        {
            foreach (var cu in inputs.CableUnits.Values)
            {
                // Cable units that are unused, or whose designer was never cached, are skipped.
                if (cu.Use && _loadedDesigners.ContainsKey(cu.DesignerID))
                {
                    Flex2DDrawing.SetBackElConfiguration(_loadedDesigners[cu.DesignerID], inputs.SelectedElConfig, _oldEConfigs);
                }
            }
            //Background reading.
            foreach (var d in _loadedDesigners.Values)
            {
                // This runs for every cached designer, not only those of used cable units.
                d.DisposeDataReadOnBackground();
            }
        }

        protected void PreLoadCableDrawingSources(QUADATO.Harness.ProjectCore.Organization.FlexCableDrawing organizer2D)
        {
            foreach (var d in organizer2D.GetSourceDesigners())
            {
                // Designers whose reader failed are left out, and the ContainsKey check keeps Add
                // from throwing on a duplicate ID.
                if (!_loadedDesigners.ContainsKey(d.ID)
                    && d.ReaderStatus != DataReaderStatus.Failed)
                {
                    _loadedDesigners.Add(d.ID, d);
                }
            }

            foreach (var dsource in organizer2D.CableDrawingDataSource)
            {
                if (dsource != null)
                {
                    FlexDesigner designer = SelfControler<FlexBaseOrganizer>.FindInstance(dsource.ParentID) as FlexDesigner;
                    // Read runs only when the designer is not yet fully read, and a failed read
                    // leaves the cache unchanged.
                    if (designer != null
                        && designer.ReaderStatus != DataReaderStatus.Full
                        && designer.Read(DataReaderRequest.Full))
                    {
                        // The indexer adds or replaces, unlike Add above, so an ID cached earlier
                        // is overwritten.
                        _loadedDesigners[designer.ID] = designer;
                    }
                }
            }
        }

        #endregion
    }
}
