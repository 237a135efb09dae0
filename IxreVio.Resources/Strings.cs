namespace IxreVio.Resources
{
    /// <summary>
    /// The add-in's user-visible texts (the first commit names them but holds no resource file).
    /// </summary>
    public static class Strings
    {
        public static string ProblemOccurendInQuadatoGenerator => "A problem occurred in the generator.";

        public static string IdAndIndex => "The id and index must be two whole numbers joined by an underscore, e.g. 10011_3.";
    }
}
