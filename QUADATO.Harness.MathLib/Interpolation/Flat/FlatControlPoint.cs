using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.MathLib.Interpolation.Flat
{
    /// <summary>
    /// Kind of a control point of a flat (ribbon) cable: how the cable runs through it. Flags: the fold direction and
    /// the print flag combine with the kind. One member per meaning; callers also spell
    /// None as Plain, Straight, Normal; Bend as BEND; Angled as ANGLED; Folded as FOLDED, SimpleValid, Simple;
    /// DoubleFold as DOUBLE_FOLD, Double; FoldDir as FOLD_DIR, LineDown; DoesPrint as DOES_PRINT. 017's
    /// CmdD3DFlatCableConstructor switches on Plain, Folded, Split, Fold, DoubleFold, DoubleFolded, DoubleSplit as
    /// distinct values, so Fold and DoubleFolded stand as members of their own.
    /// </summary>
    [Flags]
    public enum FoldType
    {
        /// <summary>The cable runs straight through.</summary>
        None = 0,
        /// <summary>The cable bends within its own plane.</summary>
        Bend = 1,
        /// <summary>The cable turns out of its plane without being folded flat.</summary>
        Angled = 2,
        /// <summary>The cable is folded once.</summary>
        Folded = 4,
        /// <summary>The cable is folded twice.</summary>
        DoubleFold = 8,
        /// <summary>Flag: the fold goes the other way (up).</summary>
        FoldDir = 16,
        /// <summary>Flag: the point is left out of printed drawings.</summary>
        DoesPrint = 32,
        /// <summary>The cable splits into branches here.</summary>
        Split = 64,
        /// <summary>A split with a double fold.</summary>
        DoubleSplit = Split | DoubleFold,
        /// <summary>A double fold turning the cable to the left.</summary>
        DoubleLeft = DoubleFold | 128,
        /// <summary>A double fold turning the cable to the right.</summary>
        DoubleRight = DoubleFold | 256,
        /// <summary>A single fold that editing may not change.</summary>
        SimpleValidProtected = Folded | 512,
        /// <summary>A fold point as 017's flat cable constructor tells it from <see cref="Folded"/> (no split there).</summary>
        Fold = Folded | 1024,
        /// <summary>A double fold as 017's flat cable constructor tells it from <see cref="DoubleFold"/>.</summary>
        DoubleFolded = DoubleFold | 2048,
        // Appended for 025's flat cable points (no member above means them), each a value of its own:
        /// <summary>A point of a flat super pin (025 OccFlatCable tells it from the others).</summary>
        Point = 4096,
        /// <summary>An in-line super pin's point.</summary>
        Line = 8192,
        /// <summary>A point where a spline part of the cable begins (025 OccCableUnit groups rows by it).</summary>
        SplineStart = 16384,
        /// <summary>A quadratic spline's middle point.</summary>
        Q2 = 32768,
        /// <summary>The middle point of a flat cable, the one point that may link to an in-line super pin (017 CmdD3DPoint2Point).</summary>
        Center = 1048576
    }

    /// <summary>
    /// A branch of a flat cable: which wires (from <see cref="StartIndex"/>, <see cref="Count"/> of them) of the
    /// cable's <see cref="WireCount"/> run in it.
    /// </summary>
    [Serializable]
    public class BranchInfo
    {
        public BranchInfo(string id, int startIndex, int count, int wireCount)
        {
            ID = id;
            StartIndex = startIndex;
            Count = count;
            WireCount = wireCount;
        }

        public string ID { get; set; }
        public int StartIndex { get; set; }
        public int Count { get; set; }
        public int WireCount { get; set; }

        /// <summary>Index of the branch's last wire.</summary>
        public int Last => StartIndex + Count - 1;

        public override string ToString() => ID + " [" + StartIndex + "+" + Count + "/" + WireCount + "]";
    }

    /// <summary>
    /// A control point of a flat cable path: its kind (<see cref="FoldType"/>), position, orientation and section,
    /// how the branches meeting in it are placed (<see cref="SplitInfo"/>) and the cross sections the path is
    /// interpolated with around it (<see cref="Interpolated"/>).
    /// </summary>
    [Serializable]
    public class FlatControlPoint : FlatPoint
    {
        public FlatControlPoint(FoldType type, Point3 pathPoint, Vector3Pair orientation, float width, float height)
            : base(pathPoint, orientation, width, height)
        {
            Type = type;
            OrientationOut = orientation;
            FoldInfo = new FoldInfoData();
            SplitInfo = new SplitPointInfo();
            Interpolated = new List<FlatPoint> {new FlatPoint(pathPoint, orientation, width, height)};
        }

        public FoldType Type { get; set; }

        /// <summary>The point of the path (the same as <see cref="OrientedPoint.Coordinates"/>).</summary>
        public Point3 PathPoint
        {
            get => Coordinates;
            set => Coordinates = value;
        }

        /// <summary>Orientation of the cable arriving at the point (the same as <see cref="OrientedPoint.Orientation"/>).</summary>
        public Vector3Pair OrientationIn
        {
            get => Orientation;
            set => Orientation = value;
        }

        /// <summary>Orientation of the cable leaving the point (differs from <see cref="OrientationIn"/> at folds).</summary>
        public Vector3Pair OrientationOut { get; set; }

        /// <summary>True at a single or double fold.</summary>
        public bool IsFolded => (Type & (FoldType.Folded | FoldType.DoubleFold)) != 0;

        public bool IsSplitPoint => (Type & FoldType.Split) != 0;

        /// <summary>Shape of the fold at this point.</summary>
        public FoldInfoData FoldInfo { get; }
        /// <summary>Placement of each branch (by branch ID) leaving this point, and the branches arriving at it.</summary>
        public SplitPointInfo SplitInfo { get; }

        /// <summary>The cross sections of the path around this point, in path order.</summary>
        public List<FlatPoint> Interpolated { get; set; }

        public override string ToString() => Type + " " + PathPoint;

        /// <summary>Shape of a fold: bend radius and whether the cable folds upwards.</summary>
        [Serializable]
        public class FoldInfoData
        {
            public float BendRad { get; set; }
            public bool BendUp { get; set; }
        }

        /// <summary>
        /// How the branches of a split point are laid out: the placement of each branch leaving it, by branch ID
        /// (set through the indexer), and the branches arriving at it (<see cref="InBranches"/>, filled by whoever
        /// builds the path: the branch the point ends).
        /// </summary>
        [Serializable]
        public class SplitPointInfo : Dictionary<string, SplitPointInfo.BranchInfo>
        {
            public SplitPointInfo()
            {
            }

            protected SplitPointInfo(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
                : base(info, context)
            {
            }

            /// <summary>The branches leaving the point: (placement, branch ID), in the order they were set.</summary>
            public List<Tuple<BranchInfo, string>> OutBranches => this.Select(kv => Tuple.Create(kv.Value, kv.Key)).ToList();

            /// <summary>The branches arriving at the point: (placement, branch ID).</summary>
            public List<Tuple<BranchInfo, string>> InBranches { get; } = new List<Tuple<BranchInfo, string>>();

            /// <summary>A branch leaving a split point: its width and its offset across the cable from the middle.</summary>
            [Serializable]
            public class BranchInfo
            {
                public BranchInfo(float width, float offset, bool folded)
                {
                    Width = width;
                    Offset = offset;
                    Folded = folded;
                }

                public float Width { get; set; }
                public float Offset { get; set; }
                public bool Folded { get; set; }
            }
        }
    }
}
