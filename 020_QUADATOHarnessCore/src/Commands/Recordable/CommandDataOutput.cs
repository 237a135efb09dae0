/*
 * A named output slot that a command fills with an `Input`; `CommandBatchHandler` passes on only
 * slots flagged `DataReady`, and their request name decides which request of the next command
 * picks them up.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;

namespace QUADATO.Harness.Core.Commands.Recordable
{
    public class CommandDataOutput
    {
        public CommandDataOutput(string name)
        {
            this.Name = name;
        }

        public string Name { get; private set; }

        public bool DataReady { get; private set; }

        public Input Data { get; private set; }

        /// <summary>
        /// `data` must not be null. If it has no request name, it takes the slot's name, so it can
        /// still be matched to a named request; the slot is then flagged ready.
        /// </summary>
        public void SetData(Input data)
        {
            this.Data = data;
            if (this.Data.RequestName.IsNullOrEmpty())
            {
                this.Data.RequestName = this.Name;
            }
            this.DataReady = true;
        }

        public CommandDataOutput WithData(Input data)
        {
            this.SetData(data);
            return this;
        }
    }
}
