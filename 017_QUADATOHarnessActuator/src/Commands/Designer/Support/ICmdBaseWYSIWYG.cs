using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer.Support
{
    /// <summary>
    /// Commands that can show a point as it will look once placed.
    /// </summary>
    public interface ICmdBaseWYSIWYG
    {
        bool UseWYSIWYG { get; }
        void SetAlpha(BaseGraphOccWsp cp);
    }

    /// <summary>
    /// Builds a control path point by point with a WYSIWYG last point.
    /// </summary>
    public interface ICmdControlPathConstructorWYSIWYG : ICmdBaseWYSIWYG
    {
        OccControlPoint GetLastControlPoint();

        void DestroyLastPoint(OccControlPoint pointToReplace);
        
        /// <summary>
        /// ControlPath can be going to be created. psent CP is last and is WYSIWYG
        /// </summary>
        void AddControlPointToPath(OccControlPoint pointToAdd);
        OccControlPoint CreateControlPoint(MathLib.Point3 pos);

        ProjectCore.IControlPathModifiable CreatedIPath { get; }
    }
}
