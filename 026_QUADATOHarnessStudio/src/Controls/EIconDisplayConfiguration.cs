namespace QUADATO.Harness.Studio.Controls
{
    /// <summary>
    /// Indices into the image list of the display-configuration tree (written for issue 21: the cable drawing's
    /// editor names the enum and no file of the first commit holds it). Organizer is the surface-protection group
    /// node, the index the nailboard's editor sets as a number (NailboardDisplayStyleCtrl: 24).
    /// </summary>
    public enum EIconDisplayConfiguration
    {
        Organizer = 24
    }
}
