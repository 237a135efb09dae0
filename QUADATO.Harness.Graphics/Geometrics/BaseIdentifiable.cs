using System;

namespace QUADATO.Harness.Graphics.Geometrics
{
    /// <summary>
    /// Something the graphics plug-in draws under a handle of its own (scene nodes, geometries,
    /// styles, textures and their images): <see cref="InternalId"/> is that handle (0 while not
    /// drawn), and <see cref="DisposeImplementation"/> is how the plug-in frees it when the item is
    /// disposed.
    /// </summary>
    public abstract class BaseIdentifiable : Geometries.IDisposeImplementation
    {
        public long InternalId { get; set; }

        public bool IsCreated => InternalId != 0;

        /// <summary>Set by the plug-in when it draws the item; called with the item when the item is disposed.</summary>
        public Action<object> DisposeImplementation { get; set; }

        /// <summary>Lets the plug-in free what it made for the item, and forgets the handle.</summary>
        protected void ReleaseInternal()
        {
            var release = DisposeImplementation;
            DisposeImplementation = null;
            release?.Invoke(this);
            InternalId = 0;
        }
    }
}
