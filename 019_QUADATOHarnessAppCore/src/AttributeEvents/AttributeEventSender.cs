/*
 * Raises an event carrying a new instance of the argument type named when the sender was
 * constructed.
 */
using System;
namespace QUADATO.Harness.AppCore.AttributeEvents
{
	public class AttributeEventSender
	{
		private string _eventArgsName;

		public event AttributeEvent AttributeEvent;

		public AttributeEventSender(string eventArgsName)
		{
			_eventArgsName = eventArgsName;
		}

		public void SendEvent()
		{
			// A fresh instance is made for each send; nothing is raised if the type does not
			// derive from AttributeEventArgs.
			if (Activator.CreateInstance(Type.GetType(_eventArgsName)) is AttributeEventArgs attributeEventArgs)
			{
				this.AttributeEvent?.Invoke(attributeEventArgs);
			}
		}
	}
}
