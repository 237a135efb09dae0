/*
 * Groups document comparison changes into presence, properties, routing, connection, P8 ID and
 * custom property categories.
 */
namespace QUADATO.Harness.ProjectCore.Tools.DocComparer
{
    public enum ChangeCategoryEnum
    {
        PresenceChanged,
        PropertiesChanged,
        RoutingChanged,
        ConnectionChanged,
        P8IdChanged,
        CustomPropertiesChanged
    }
}
