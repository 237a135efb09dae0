using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Renderables.Nailboard
{
    /// <summary>A nail of a nailboard: a dot of its size at its centre.</summary>
    public class R2DNail : R2DNailboardPoint
    {
        public R2DNail(Point3 center, float size) : this(center, size, false) { }

        public R2DNail(Point3 center, float size, bool register) : base(center, size)
        {
            if (register)
                Register();
            Update();
        }
    }

    /// <summary>A pin of a nailboard: a dot of its size with the pin's note text.</summary>
    public class R2DPinInfo : R2DNailboardPoint
    {
        private string _noteText;

        public R2DPinInfo(string noteText, float size, bool register) : base(Point3.Zero, size)
        {
            _noteText = noteText;
            if (register)
                Register();
            Update();
        }

        public string NoteText
        {
            get => _noteText;
            set { _noteText = value; Update(); }
        }

        public override void Update()
        {
            if (IsEditing)
                return;
            base.Update();
            if (!string.IsNullOrEmpty(_noteText))
                Node.Add(new Geometrics.Geometries.Flat.TextGeometryZoomable(_noteText, _center + new Vector3(Size, 0f, 0f), Size));
        }
    }
}
