/*
 * Sorts ErrorCodes values into message, warning, error and debug kinds, and flags generation
 * breakers.
 */
namespace Connector
{
  public interface IErrorCodeClassifier
  {
    bool IsMessage(ErrorCodes erroCode);

    bool IsWarning(ErrorCodes erroCode);

    bool IsError(ErrorCodes erroCode);

    bool IsDebug(ErrorCodes erroCode);

    bool IsGenerationBreaker(ErrorCodes erroCode);
  }
}
