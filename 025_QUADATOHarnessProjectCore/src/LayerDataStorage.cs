/*
 * Pairs a layer identifier with the LayerManager passed to the constructor, which callers can read
 * back or release.
 */
namespace QUADATO.Harness.ProjectCore
{
    public class LayerDataStorage
    {
        public string LayerId;

        LayerManager _layerMan;

        public LayerDataStorage(LayerManager layerMan)
        {
            _layerMan = layerMan;
        }

        public LayerManager GetLayerManager()
        {
            return _layerMan;
        }

        /// <summary>
        /// GetLayerManager returns null after this, since nothing else sets the field again.
        /// </summary>
        public void ClearLayerManager()
        {
            _layerMan = null;
        }
    }
}
