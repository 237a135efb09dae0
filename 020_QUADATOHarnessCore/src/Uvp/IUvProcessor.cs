/*
 * Converts one value, reporting its source and return types, and supplies a UvProcessorControl.
 */
namespace QUADATO.Harness.Core.Uvp
{
    using System;

    public interface IUvProcessor
    {
        object Process(object Value);

        UvProcessorControl GetControl();

        Type SourceType { get; }
        Type ReturnType { get; }
    }
}
