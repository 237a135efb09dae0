/*
 * Imports a geometry file through the base graphics import command, exposes the base's file name
 * as a settable path, and returns false for the license check flag.
 */
using QUADATO.Harness.Graphics.GraphicsControls;

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    public class Cmd3DImportQuadatoGeometry : Cmd3DImportGraphics2
    {
        public Cmd3DImportQuadatoGeometry(IGraphicsControl graphicsControl, string fileName) :
            base(graphicsControl, fileName)
        {
            
        }

        public string ImportFilePath
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        public override bool CheckLicense
        {
            get
            {
                return false;
            }
        }
    }
}
