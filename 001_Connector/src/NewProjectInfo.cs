/*
 * Serializable description of a project to create. The constructor fixes the path, template,
 * creator and date. The result flags and the error message have public setters and start as false
 * and null until they are set.
 */
using System;
using System.Runtime.Serialization;

namespace Connector
{
    [DataContract]
    public class NewProjectInfo
    {
        public NewProjectInfo(string projectPath, string projectTemplatePath, string creator, DateTime creationDate)
        {
            ProjectPath = projectPath;
            ProjectTemplatePath = projectTemplatePath;
            Creator = creator;
            CreationDate = creationDate;
        }

        [DataMember] public string ProjectPath { get; private set; }

        [DataMember] public string ProjectTemplatePath { get; private set; }

        [DataMember] public string Creator { get; private set; }

        [DataMember] public DateTime CreationDate { get; private set; }

        [DataMember] public bool CreationResult { get; set; }

        [DataMember] public bool RemovingError { get; set; }

        [DataMember] public string CreationErrorMessage { get; set; }
    }
}
