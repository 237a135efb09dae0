// Members of the place holder that the files call and no file holds.
namespace Quadato.DorvaLix.DataModel.Graphics
{
    public partial class PlaceHolder
    {
        /// <summary>Whether the place holder shows the page's properties.</summary>
        public virtual unsafe bool ArePagePropertiesDisplayed
        {
            get { return Module1.GetAttribute(this.getHandle(), "ArePagePropertiesDisplayed", false); }
            set { Module1.SetAttribute(this.getHandle(), "ArePagePropertiesDisplayed", value); }
        }
    }
}
