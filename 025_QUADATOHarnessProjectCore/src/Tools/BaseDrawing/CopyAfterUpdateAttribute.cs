/*
 * Declares an internal attribute that carries a single flag, AvoidDirectAssignment, which the
 * optional constructor argument sets and which defaults to false.
 */
namespace QUADATO.Harness.ProjectCore.Tools.BaseDrawing
{
    internal class CopyAfterUpdateAttribute : System.Attribute
    {
        private bool _avoidDirectAssignment;

        public CopyAfterUpdateAttribute(bool avoidDirectAssignment = false)
        {
            AvoidDirectAssignment = avoidDirectAssignment;
        }

        public bool AvoidDirectAssignment
        {
            get { return _avoidDirectAssignment; }
            set { _avoidDirectAssignment = value; }
        }
    }
}
