/*
 * Notification severities; Undefined has the value 0, so it is the default of an unset field.
 */
namespace Connector
{
  public enum NotificationMessageType
  {
    Undefined,
    Debug,
    Message,
    Warning,
    Error
  }
}
