/*
 * Declares a disposable dialog for deriving a symbol. It takes a 3D model and a 2D symbol,
 * refreshes both previews and shows modally with a DialogResult. It also reports data changes,
 * closing, the entered input and the resulting symbol.
 */
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Renderables.Common;
using System;
using System.Windows.Forms;


namespace QUADATO.Harness.Actuator.Operators.InputOperators.Dialog
{
    public interface ISymbolDerivation : IDisposable
    {
        event EventHandler DataChanged;
        event EventHandler FormClosed;
        void Refresh2DPreview();
        void Refresh3DPreview();
        Input GetInputData();
        DialogResult ShowDialog();
        void Set3DModel(SceneNode model);
        void Set2DSymbol(IRenderable symbol);
        IRenderable GetSymbol();
    }
}
