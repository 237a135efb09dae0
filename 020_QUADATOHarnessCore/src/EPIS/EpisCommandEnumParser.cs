/*
 * Maps a command name to EpisCommandEnum without regard to case by comparing lowercased text
 * against a fixed chain of names. Any text that matches none of them gives
 * EpisCommandEnum.Unknown.
 */
using QUADATO.Harness.Common.Interfaces;

namespace QUADATO.Harness.Core.EPIS
{
    public class EpisCommandEnumParser
    {
        public static EpisCommandEnum Parse(string cmd)
        {
            // Stays Unknown when no branch below matches.
            EpisCommandEnum enm = EpisCommandEnum.Unknown;
            // The input is lowercased once, and each literal is lowercased for the comparison, so
            // "STARTPDM" and "startPdm" both give StartPdm. A null cmd throws here.
            cmd = cmd.ToLower();
            if      (cmd == "StartPDM".ToLower()             ) { enm = EpisCommandEnum.StartPdm;                 }
            else if (cmd == "StartPDMWithProject".ToLower()  ) { enm = EpisCommandEnum.StartPdmWithProject;      }
            else if (cmd == "OpenProjectFromPDM".ToLower()   ) { enm = EpisCommandEnum.OpenProjectFromPDM;       }
            else if (cmd == "OpenProjectFromPDM_RO".ToLower()) { enm = EpisCommandEnum.OpenProjectFromPDM_RO;    }
            else if (cmd == "CheckInProject".ToLower()       ) { enm = EpisCommandEnum.CheckInProject;           }
            else if (cmd == "SaveProject".ToLower()          ) { enm = EpisCommandEnum.SaveProject;              }
            else if (cmd == "ExportDocuments".ToLower()      ) { enm = EpisCommandEnum.ExportDocuments;          }
            else if (cmd == "ExportStructuredBOM".ToLower() ||
                     cmd == "ExportBOM".ToLower()            ) { enm = EpisCommandEnum.ExportBom;                }
            else if (cmd == "ProjectHeaderPdmToHpd".ToLower()) { enm = EpisCommandEnum.ProjectHeaderPdmToHpd;     }
            else if (cmd == "ProjectHeaderHpdToPdm".ToLower()) { enm = EpisCommandEnum.ProjectHeaderHpdToPdm;     }
            else if (cmd == "UndoCheckOutProject".ToLower()  ) { enm = EpisCommandEnum.UndoCheckOutProject;      }
            else if (cmd == "MessagePdmToHpd".ToLower()      ) { enm = EpisCommandEnum.MessagePdmToHpd;          }
            else if (cmd == "OpenProject".ToLower()          ) { enm = EpisCommandEnum.OpenProject;              }
            else if (cmd == "GetProject".ToLower()           ) { enm = EpisCommandEnum.GetProject;               }
            else if (cmd == "CloseProject".ToLower()         ) { enm = EpisCommandEnum.CloseProject;             }
            
            return enm;
        }
    }
}
