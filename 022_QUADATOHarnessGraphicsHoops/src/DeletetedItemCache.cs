/*
 * Collects node keys and texture ids to remove, then removes them in one batch when Clear is
 * called. A lazily created single instance holds both pending lists, and the Add overloads append
 * to them. ClearOnly drops the pending entries without deleting anything. Clear deletes the keys
 * newest-first through a node handler, skipping keys that no longer exist, then undefines the
 * textures newest-first and empties both lists.
 */
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Hoops;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Graphics.Hoops
{
    using HgsGeometryHandler = QUADATO.Harness.Hoops.GeometryHandlerImpl;
    using HgsNodeHandler = QUADATO.Harness.Hoops.NodeHandlerImpl;
    internal class DeletetedItemCache
    {
        private static DeletetedItemCache _Instance;
        internal static DeletetedItemCache Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new DeletetedItemCache();
                }
                return _Instance;
            }
        }
        private List<long> _keyToDelete = new List<long>();
        private List<string> _textures = new List<string>();
        /// <summary>
        /// Only the key is recorded; the second argument is not stored.
        /// </summary>
        public void Add(long key, BaseIdentifiable d)
        {
            this._keyToDelete.Add(key);
        }

        public void Add(string textureId)
        {
            this._textures.Add(textureId);
        }
        public void ClearOnly()
        {
            this._keyToDelete.Clear();
            this._textures.Clear();
        }
        public void Clear()
        {
            // Returning early here avoids creating a node handler when there is nothing to remove.
            if (_textures.Count == 0 && _keyToDelete.Count == 0)
            {//nothing has to be delete
                return;
            }

            var nh = new HgsNodeHandler();
            //to be sure all dependancy items are delete,we should delete sin reverse order
            foreach (var deletedKey in _keyToDelete.AsEnumerable().Reverse())
            {
                // A key can already be gone, for example when it belonged to a node deleted
                // earlier in this loop, so it is checked before deleting.
                if (nh.KeyExists(deletedKey))
                {
                    nh.Delete(deletedKey);
                }
            }
            foreach (var texture in _textures.AsEnumerable().Reverse())
            {
                nh.UnDefineTexture(texture);
            }
            this._keyToDelete.Clear();
            this._textures.Clear();
        }
    }
}
