/*
 * Abstract base for inputs that identify a selected entity by id, or by name and type, with an
 * optional parent selection.
 */
using System.Xml.Serialization;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    public abstract class SelectedEntityInput : Input
    {
        protected SelectedEntityInput()
        {
            
        }

        protected SelectedEntityInput(string name, string type)
            : this()
        {
            Name = name;
            Type = type;
        }

        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("type")]
        public string Type { get; set; }

        [XmlAttribute("id")]
        public string ID { get; set; }

        /// <summary>
        /// Parent is written as an occ or rnd element according to its concrete type, so chains of
        /// parents nest.
        /// </summary>
        [XmlElement(IsNullable = true), XmlElement("occ", typeof(OccurrenceInput)), XmlElement("rnd", typeof(RenderableInput))]
        public SelectedEntityInput Parent { get; set; }

        public bool IsValid
        {
            get
            {
                // && binds tighter than ||: the input is valid with a non-blank ID, or with a
                // non-empty Name and a non-blank Type. For example, ID null, Name A and Type empty
                // gives false.
                return !ID.IsNullOrWhiteSpace() || !Name.IsNullOrEmpty() && !Type.IsNullOrWhiteSpace();
            }
        }
    }
}
