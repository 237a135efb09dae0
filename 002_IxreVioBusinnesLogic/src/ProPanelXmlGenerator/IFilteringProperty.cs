using Connector.ProPanelFilter;

namespace IxreVio.BusinnesLogic.ProPanelXmlGenerator
{
    /// <summary>
    /// One project structure filter criterion; Negated inverts the match and only Active criteria
    /// apply.
    /// </summary>
    public  interface IFilteringProperty
    {
        /// <summary>
        /// We get ID from filter.
        /// Project structure ID needed for placing. (ID on Voltages tab for example is 'F')
        /// </summary>
        int ID { get; set; }
        /// <summary>
        /// The same ID read as a project structure enum value.
        /// </summary>
        ProjectStructure IdAsEnum { get; }
        string Description { get; }
        string Value { get; set; }
        bool Active { get; set; }
        bool Negated { get; set; }

        bool ContainsValue(string value);
    }
}
