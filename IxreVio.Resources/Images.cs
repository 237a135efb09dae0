namespace IxreVio.Resources
{
    using System.Drawing;

    /// <summary>
    /// The add-in's images: IxreVioIcon.ico is a blank 16x16
    /// placeholder, embedded in this assembly.
    /// </summary>
    public static class Images
    {
        public static Icon IxreVioIcon
        {
            get
            {
                using (var stream = typeof(Images).Assembly.GetManifestResourceStream("IxreVio.Resources.IxreVioIcon.ico"))
                {
                    return new Icon(stream);
                }
            }
        }
    }
}
