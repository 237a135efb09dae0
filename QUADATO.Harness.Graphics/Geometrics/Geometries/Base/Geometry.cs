using System;
using System.ComponentModel;
using System.IO;
using QUADATO.Harness.Graphics.Geometrics;

namespace QUADATO.Harness.Graphics.Geometrics.Geometries.Base
{
    /// <summary>
    /// Root of every geometry a scene node holds. <see cref="InternalId"/> is the handle the
    /// graphics plug-in gives the drawn shape (0 while not drawn).
    /// </summary>
    public abstract class Geometry : BaseIdentifiable, INotifyPropertyChanged, IDisposable
    {
        public Guid ID { get; set; } = Guid.NewGuid();


        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Render quality the plug-in draws with (0..1); polycylinders interpolate their bends by it.
        /// </summary>
        public static float Quality { get; set; } = 0.5f;

        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string name)
        {
            IsModified = true;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>The geometry changed since the plug-in last drew it.</summary>
        public bool IsModified { get; set; }

        /// <summary>The geometry was moved to another node since it was last drawn.</summary>
        public bool IsMoved { get; set; }

        /// <summary>Raised after the plug-in has drawn the geometry again.</summary>
        public event EventHandler AfterUpdate;

        public void RaiseAfterUpdate() => AfterUpdate?.Invoke(this, EventArgs.Empty);

        /// <summary>The geometry counts as drawn as it is.</summary>
        public void ClearChanges()
        {
            IsModified = false;
            IsMoved = false;
        }

        /// <summary>
        /// Writes the geometry's own data; the serializers write the type name before it.
        /// </summary>
        public abstract void Write(BinaryWriter w);

        public abstract void Read(BinaryReader r);

        public virtual Geometry1 CloneGeometry()
        {
            var copy = (Geometry1)Activator.CreateInstance(GetType(), true);
            CopyDataTo(copy);
            return copy;
        }

        /// <summary>Gives <paramref name="to"/>, a geometry of this type, this geometry's own data.</summary>
        public void CopyDataTo(Geometry to)
        {
            using (var ms = new MemoryStream())
            {
                var w = new BinaryWriter(ms);
                Write(w);
                w.Flush();
                ms.Position = 0;
                to.Read(new BinaryReader(ms));
            }
        }

        public void Dispose()
        {
            IsDisposed = true;
            ReleaseInternal();
        }
    }

    /// <summary>
    /// Base of the concrete geometries (the plug-in's handlers take this type).
    /// </summary>
    public abstract class Geometry1 : Geometry
    {
        /// <summary>Triangle mesh of the geometry, when it has one (imported shells).</summary>
        public float[] VertexArray { get; set; }

        public int[] FaceArray { get; set; }
    }
}
