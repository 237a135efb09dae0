/*
 * Read-write folder paths for projects, templates, macros and translations.
 */
namespace Connector
{
  public interface IPlatformDirectorySettings
  {
    string Projects { get; set; }
    string Templates { get; set; }
    string Macros { get; set; }
    string Translations { get; set; }
  }
}
