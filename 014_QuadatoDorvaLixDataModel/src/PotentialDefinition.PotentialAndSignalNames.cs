// Members of PotentialDefinition.
namespace Quadato.DorvaLix.DataModel
{
    public partial class PotentialDefinition
    {
        /// <summary>
        /// Both setters here store a null name as an empty string, so neither the PotentialName nor
        /// the SignalName attribute is ever set to null through them.
        /// </summary>
        private unsafe void internalSetPotentialName(string strName) => Module1.SetAttribute(this.getHandle(), "PotentialName", strName ?? string.Empty);

        private unsafe void internalSetSignalName(string strName) => Module1.SetAttribute(this.getHandle(), "SignalName", strName ?? string.Empty);
    }
}
