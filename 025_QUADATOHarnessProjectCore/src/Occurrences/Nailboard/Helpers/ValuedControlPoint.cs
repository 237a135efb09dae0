namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Helpers
{
    /// <summary>
    /// Helper class that assigns complexity and width evaluation to each candidate for new optimized route's bend point.
    /// </summary>
    internal class ValuedControlPoint
    {
        public PointRelation RelationPoint { get; private set; }
        public int Complexity { get; private set; }
        public float Width { get; private set; }

        public ValuedControlPoint(PointRelation relationPoint, int complexity, float width)
        {
            this.RelationPoint = relationPoint;
            this.Complexity = complexity;
            this.Width = width;
        }

    }
}
