using System;
using System.Collections.Generic;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Flat;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Renderables.Nailboard
{
    /// <summary>
    /// A splice spider diagram: from <see cref="Center"/> one leg of <see cref="LegLength"/> per
    /// conductor at its angle (radians from X), each leg ending in its text (the columns of
    /// <see cref="TextDefinition"/> filled for that conductor).
    /// </summary>
    public class R2DSpliceSpider : BaseTransform2DVHSyncRenderable
    {
        private float[] _angles;
        private string[] _texts;
        private float _legLength;
        private FlexFont _textFont;

        public R2DSpliceSpider(Point3 center, float[] angles, string[] texts, float legLength, SpliceSpiderCols textDefinition, FlexFont textFont, bool register)
            : base(null)
        {
            Center = center;
            _angles = angles ?? new float[0];
            _texts = texts ?? new string[0];
            _legLength = legLength;
            TextDefinition = textDefinition;
            _textFont = textFont;
            if (register)
                Register();
            Update();
        }

        public Point3 Center { get; }

        /// <summary>The columns the leg texts are made of.</summary>
        public SpliceSpiderCols TextDefinition { get; private set; }

        public float LegLength
        {
            get => _legLength;
            set { _legLength = value; Update(); }
        }

        public FlexFont TextFont
        {
            get => _textFont;
            set { _textFont = value; Update(); }
        }

        /// <summary>Point where the leg at <paramref name="angle"/> ends.</summary>
        private Point3 LegEnd(float angle) => Center + new Vector3((float)Math.Cos(angle) * _legLength, (float)Math.Sin(angle) * _legLength, 0f);

        /// <summary>Takes new columns and the leg texts made of them.</summary>
        public void ChangeColumns(SpliceSpiderCols textDefinition, string[] texts)
        {
            TextDefinition = textDefinition;
            _texts = texts ?? new string[0];
            Update();
        }

        /// <summary>Takes new legs (angles) and their texts.</summary>
        public void ChangeUpdateLegs(float[] angles, string[] texts)
        {
            _angles = angles ?? new float[0];
            _texts = texts ?? new string[0];
            Update();
        }

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            float size = _textFont.Size;
            for (int i = 0; i < _angles.Length; i++)
            {
                var end = LegEnd(_angles[i]);
                Node.Add(new Line3DGeometry(Center, end));
                if (i < _texts.Length)
                    Node.Add(new TextGeometryZoomable(_texts[i] ?? string.Empty, end, size) { Rotation = _angles[i] });
            }
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            yield return Center;
            foreach (var a in _angles)
                yield return LegEnd(a);
        }
    }
}
