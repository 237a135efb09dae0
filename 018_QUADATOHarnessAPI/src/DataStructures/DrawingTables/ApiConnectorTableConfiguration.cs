#region References

using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Graphics.Renderables.Lib2D;

#endregion

namespace QUADATO.Harness.API.DataStructures.DrawingTables
{
    /// <summary>
    /// Table configuration for the connector report, where the title keeps the value read from the
    /// internal configuration.
    /// </summary>
    public class ApiConnectorTableConfiguration : ApiTableConfiguration
    {
        /// <summary>
        /// Header text for connector report.
        /// </summary>
        public override ApiProperties.TextProperty TitleText
        {
            get => base.TitleText;
            // The title is read-only for connector tables; any assignment throws, even one with an
            // equal value.
            set => throw new PropertyIsNotEnabledException("Property is not enabled for editing at this moment.");
        }

        #region Constructors

        /// <summary>
        /// Creates an instance of connector report table configuration that wraps the internal Harness.Graphics.Renderables.Lib2D.TableConfiguration, as a derived type of the ApiTableConfiguration class.
        /// </summary>
        internal ApiConnectorTableConfiguration(TableConfiguration tConfig) : base(tConfig)
        {
        }

        #endregion
    }
}
