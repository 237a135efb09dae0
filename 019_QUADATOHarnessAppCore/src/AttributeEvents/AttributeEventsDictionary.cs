/*
 * Connects senders and receivers registered under the same event name, whatever their registration
 * order. Each name gets one pair of lists. A new sender is subscribed to all receivers already
 * known. A new receiver is subscribed to all senders already known.
 */
using System.Collections.Generic;
namespace QUADATO.Harness.AppCore.AttributeEvents
{
	public class AttributeEventsDictionary
	{
		private class SendersRecieversPair
		{
			private List<IAttributeEventSender> _senders = new List<IAttributeEventSender>();

			private List<IAttributeEventReciever> _recievers = new List<IAttributeEventReciever>();

			public void AddSender(IAttributeEventSender sender, string eventName)
			{
				_senders.Add(sender);
				// Replaces whatever event sender the object held, so earlier subscriptions on it
				// are no longer used.
				sender.AttributeEventSender = new AttributeEventSender(eventName);
				foreach (IAttributeEventReciever reciever in _recievers)
				{
					sender.AttributeEventSender.AttributeEvent += reciever.OnAttributeEvent;
				}
			}

			public void AddReciever(IAttributeEventReciever reciever, string eventName)
			{
				_recievers.Add(reciever);
				foreach (IAttributeEventSender sender in _senders)
				{
					sender.AttributeEventSender.AttributeEvent += reciever.OnAttributeEvent;
				}
			}
		}

		private Dictionary<string, SendersRecieversPair> pairs = new Dictionary<string, SendersRecieversPair>();

		public void AddSender(string eventName, IAttributeEventSender sender)
		{
			if (!pairs.ContainsKey(eventName))
			{
				pairs.Add(eventName, new SendersRecieversPair());
			}
			pairs[eventName].AddSender(sender, eventName);
		}

		public void AddReciever(string eventName, IAttributeEventReciever reciever)
		{
			if (!pairs.ContainsKey(eventName))
			{
				pairs.Add(eventName, new SendersRecieversPair());
			}
			pairs[eventName].AddReciever(reciever, eventName);
		}
	}
}
