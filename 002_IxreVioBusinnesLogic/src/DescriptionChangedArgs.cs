namespace IxreVio.BusinnesLogic
{
    /// <summary>
    /// Das Event, das den Änderung des Testes repräsentiert
    /// </summary>
    public class DescriptionChangedArgs 
    {
        /// <summary>
        /// Initialisiert mit dem Text
        /// </summary>
        /// <param name="description">Änderung des Testes</param>
        public DescriptionChangedArgs(string description)
        {
            // The text may be null; it is stored without a check.
            Description = description;
        }

        /// <summary>
        /// Testwert
        /// </summary>
        public string Description { get; set; }
    }
}
