namespace QUADATO.Harness.Studio.Controls
{
    /// <summary>
    /// Indices into the image list of the display-configuration tree (the cable drawing's
    /// and the nailboard's editors name the enum). Organizer is the surface-protection group
    /// node.
    /// </summary>
    public enum EIconDisplayConfiguration
    {
        Organizer = 24
    }
}
