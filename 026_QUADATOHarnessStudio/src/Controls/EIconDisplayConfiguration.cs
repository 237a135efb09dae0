namespace QUADATO.Harness.Studio.Controls
{
    /// <summary>
    /// Indices into the image list of the display-configuration tree (the cable drawing's
    /// editor names the enum). Organizer is the surface-protection group
    /// node, the index the nailboard's editor sets as a number (NailboardDisplayStyleCtrl: 24).
    /// </summary>
    public enum EIconDisplayConfiguration
    {
        Organizer = 24
    }
}
