/*
 * Captures a camera's position, target, up vector, height and width in serializable form, and
 * turns them back into a CameraBase through InputConvertor.
 */
using System.Xml.Serialization;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    [XmlRoot("camera")]
    public class CameraInput : Input
    {
        public const string XMLId = "camera";

        public PointInput CameraPosition { get; set; }
        public PointInput CameraTarget { get; set; }
        public PointInput CameraUp { get; set; }
        [XmlAttribute]
        public float CameraHeight { get; set; }
        [XmlAttribute]
        public float CameraWidth { get; set; }


        public CameraInput()
        {
        }
        
        public CameraInput(CameraBase cam)
        {
            CameraPosition = new PointInput(cam.Position);
            CameraTarget = new PointInput(cam.Target);
            // Up is cast to Point3 so it can be stored as a PointInput.
            CameraUp = new PointInput((Point3)cam.Up);

            CameraHeight = cam.Height;
            CameraWidth = cam.Width;
        }

        public CameraBase GetCamera()
        {
            return (CameraBase)InputConvertor.ToObject(this);
        }

        /// <summary>
        /// Applies the standard view to a clone of baseCamera, or to a new camera when none is
        /// given, never to baseCamera itself, and records the result.
        /// </summary>
        public static CameraInput FromStdView(ViewMode mode, CameraBase baseCamera = null) 
        {
            var cmr = baseCamera == null ? new CameraBase() : baseCamera.Clone();
            cmr.SetUpSTDView(mode);

            return new CameraInput(cmr);
        }

    }
}
