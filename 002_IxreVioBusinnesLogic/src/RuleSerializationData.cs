/*
 * A serializable record of one rule: its calculation type, its name, up to three parameter values,
 * and whether it applies to all worksheets.
 */
using System;

namespace IxreVio.BusinnesLogic
{
    [Serializable]
    public class RuleSerializationData
    {
        public RuleDefinition.RuleCalculationType CalculationType;
        public String Name;
        public String Parameter1;
        public String Parameter2;
        public String Parameter3;
        public bool ApplyToAllWorksheets;

        public RuleSerializationData()
        {
        }
    }
}
