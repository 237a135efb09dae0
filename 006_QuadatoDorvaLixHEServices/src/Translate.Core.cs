// The workers of Translate: the displayed languages of a project are the host's (the native
// core's) to set and to take out.
using System.Collections.Generic;
using System.Collections.Specialized;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.HEServices
{
  public partial class Translate
  {
    /// <summary>Sets the languages (separated by ";") the texts of the project are displayed in.</summary>
    public void SetDisplayedLanguages(Project pProject, string strDisplayedLanguages)
    {
      NativeHEServices.SetDisplayedLanguages(HostObjects.ProjectId(pProject), strDisplayedLanguages);
    }

    /// <summary>Removes the display languages from the project: true on success, false when the project does not display one of them.</summary>
    public bool RemoveProjectLanguages(Project pProject, StringCollection strColLanguages)
    {
      List<string> languages = new List<string>();
      foreach (string strLanguage in strColLanguages)
        languages.Add(strLanguage);
      return NativeHEServices.RemoveDisplayedLanguages(HostObjects.ProjectId(pProject), languages);
    }
  }
}
