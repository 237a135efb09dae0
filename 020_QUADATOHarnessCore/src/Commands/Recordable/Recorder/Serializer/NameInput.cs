/*
 * Records a name step as either a given Name or a Generated flag. It also defines small wrappers
 * that let a string travel as a typed value and turn back into a string implicitly.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    [XmlRoot(XMLId)]
    public class NameInput : Input
    {
        public const string XMLId = "name";

        /// <summary>
        /// With DefaultValue false, the serializer leaves the attribute out whenever Generated is
        /// false.
        /// </summary>
        [XmlAttribute("generated")]
        [DefaultValue(false)]
        public bool Generated { get; set; }

        [XmlAttribute("name")]
        public string Name { get; set; }

        public NameInput() { }

        public NameInput(bool generated)
        {
            Generated = generated;
        }

        public NameInput(string name)
        {
            Name = name;
        }
    }
    public class NameData : StringData
    {
        public NameData(string v)
            : base(v)
        { }
    }

    public class StringData
    {
        private readonly string _val;

        protected StringData() { }

        public StringData(string v)
        {
            _val = v;
        }

        public override string ToString()
        {
            return _val;
        }

        public static implicit operator string(StringData sd)
        {
            // A null StringData converts to null instead of throwing on the field access.
            if (sd == null) return null;

            return sd._val;
        }
    }
}
