namespace IxreVio.Common.Settings
{
    using Connector;

    /// <summary>
    /// The generation settings that a typical transform reads: the typical settings and the
    /// generator options written into the instruction XML.
    /// </summary>
    public interface IReadOnlySettingsDao : ITypicalSettings
    {
        string Language { get; }

        LogLevel LogLevel { get; }

        bool ShowLog { get; }

        bool ScalingMode { get; }

        bool BreakGenerationOnErrors { get; }

        MeasuringUnit MeasureUnit { get; }

        string Ladder { get; }

        string ProjectName { get; }
    }
}
