/*
 * Pairs a camera with a view name and an enabled flag, persisted under short keys and shown in
 * grids by its view name. Checked reads and writes the same flag as Enabled.
 */
using System;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.Core.Graphicals;

[Serializable]
[SerializedClass("cambool")]
public class CamBool : IObjBool, IGridDisplayable
{
    [Serialized("c")] public CameraBase Camera;

    [Serialized("e")] public bool Enabled;

    [Serialized("n")] public string ViewName;

    public CamBool()
    {
    }

    public CamBool(string name, CameraBase campos, bool enabled)
    {
        Camera = campos;
        ViewName = name;
        Enabled = enabled;
    }

    public bool Checked
    {
        get
        {
            return Enabled;
        }

        set
        {
            Enabled = value;
        }
    }

    public string GetDisplayedText()
    {
        return ViewName;
    }

    public override string ToString()
    {
        return ViewName;
    }

    /// <summary>
    /// Camera must be non-null here, or the call throws NullReferenceException.
    /// </summary>
    public CamBool Clone()
    {
        return new CamBool(ViewName, Camera.Clone(), Enabled);
    }
}
