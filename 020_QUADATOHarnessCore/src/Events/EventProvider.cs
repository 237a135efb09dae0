/*
 * Acts as one shared hub that routes named events to registered delegates in three stages: before,
 * main and after. Handlers live in three dictionaries keyed by event name, with before and after
 * keys prefixed by BEFORE or AFTER; the enum overloads reach the same keys through the enum member
 * name. An invoke runs the before handlers, runs the main handlers only if Cancel was not set, and
 * then runs the after handlers in every case. One FlexEventResult starts at OK and is threaded
 * through all three stages, each stage starting from the value the previous one left.
 */
using QUADATO.Harness.Common;

namespace QUADATO.Harness.Core.Events
{
	public class EventProvider : Singleton<EventProvider>
	{
		/// <summary>
		/// Main-stage handlers per plain event name; DeRegister removes a key once its combined
		/// delegate becomes null.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, EPEventHandler> _events;
		/// <summary>
		/// Before-stage handlers keyed by BEFORE plus the event name; unlike _events, deregistering
		/// keeps the key even when its delegate becomes null, which is why the invoke paths use
		/// handler?.Invoke.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, EPCancelableEventHandler> _Before;
		/// <summary>
		/// After-stage handlers keyed by AFTER plus the event name, kept the same way as _Before.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, EPCancelableEventHandler> _After;

		private const string BEFORE = "BEFORE";
		private const string AFTER = "AFTER";

		private EventProvider()
		{
			_events = new System.Collections.Generic.Dictionary<string, EPEventHandler>();
			_Before = new System.Collections.Generic.Dictionary<string, EPCancelableEventHandler>();
			_After = new System.Collections.Generic.Dictionary<string, EPCancelableEventHandler>();
		}

		public void Register(string eventName, EPEventHandler value)
		{
			if (_events.ContainsKey(eventName))
			{
				// Delegate + builds a multicast delegate, so registering the same handler twice
				// makes it run twice per invoke.
				_events[eventName] = _events[eventName] + value;
			}
			else
			{
				_events[eventName] = value;
			}
		}

		public void DeRegister(string eventName, EPEventHandler value)
		{
			if (_events.ContainsKey(eventName))
			{
				// Delegate - removes the last occurrence of value, and the result is null once no
				// handler remains.
				_events[eventName] = _events[eventName] - value;
				if (_events[eventName] == null)
				{
					_events.Remove(eventName);
				}
			}
		}

		public void Register(NamedEvents eventName, EPEventHandler value)
		{
			Register(eventName.ToString(), value);
		}

		public void DeRegister(NamedEvents eventName, EPEventHandler value)
		{
			DeRegister(eventName.ToString(), value);
		}

		#region register/deregister before and after  events

		public void RegisterBefore(NamedEvents eventName, EPCancelableEventHandler value)
		{
			RegisterBefore(eventName.ToString(), value);
		}

		public void DeRegisterBefore(NamedEvents eventName, EPCancelableEventHandler value)
		{
			DeRegisterBefore(eventName.ToString(), value);
		}

		public void RegisterBefore(string eventName, EPCancelableEventHandler value)
		{
			// Example: RegisterBefore("Save", h) stores h under "BEFORESave", the same key
			// InvokeSpecialBefore builds to find it.
			eventName = EventProvider.BEFORE + eventName;
			if (_Before.ContainsKey(eventName))
			{
				_Before[eventName] = _Before[eventName] + value;
			}
			else
			{
				_Before[eventName] = value;
			}
		}

		public void DeRegisterBefore(string eventName, EPCancelableEventHandler value)
		{
			eventName = EventProvider.BEFORE + eventName;
			if (_Before.ContainsKey(eventName))
			{
				_Before[eventName] = _Before[eventName] - value;
			}
		}

		public void RegisterAfter(NamedEvents eventName, EPCancelableEventHandler value)
		{
			RegisterAfter(eventName.ToString(), value);
		}

		public void DeRegisterAfter(NamedEvents eventName, EPCancelableEventHandler value)
		{
			DeRegisterAfter(eventName.ToString(), value);
		}

		public void RegisterAfter(string eventName, EPCancelableEventHandler value)
		{
			eventName = EventProvider.AFTER + eventName;
			if (_After.ContainsKey(eventName))
			{
				_After[eventName] = _After[eventName] + value;
			}
			else
			{
				_After[eventName] = value;
			}
		}

		public void DeRegisterAfter(string eventName, EPCancelableEventHandler value)
		{
			eventName = EventProvider.AFTER + eventName;
			if (_After.ContainsKey(eventName))
			{
				_After[eventName] = _After[eventName] - value;
			}
		}

		#endregion

		/// <summary>
		/// The incoming value of result is ignored because it is passed on as out and the pipeline
		/// restarts it at OK; on return it holds what the after stage left.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public bool Invoke(NamedEvents eventName, object sender, ref FlexEventResult result, params object[] data)
		{
			return Invoke(eventName.ToString(), sender, out result, data);
		}

		/// <summary>
		/// Discards the final result and returns only whether the after handlers left Cancel unset.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public bool Invoke(NamedEvents eventName, object sender = null, params object[] data)
		{
			FlexEventResult dummy;
			return Invoke(eventName.ToString(), sender, out dummy, data);
		}

		/// <summary>
		/// Runs only the before stage, starting from OK; returns false when a before handler set
		/// Cancel.
		/// </summary>
		public bool InvokeSpecialBefore(NamedEvents eventName, object sender, params object[] data)
		{
			var result = FlexEventResult.OK;
			return InvokeSpecialBefore(eventName.ToString(), sender, ref result, data);
		}

		/// <summary>
		/// Runs only the main handlers, skipping the before and after stages and any cancellation
		/// check.
		/// </summary>
		public void InvokeSpecialOnlyEvent(NamedEvents eventName, object sender, params object[] data)
		{
			var result = FlexEventResult.OK;
			InvokeSpecialOnlyEvent(eventName.ToString(), sender, ref result, data);
		}

		/// <summary>
		/// Runs only the after stage; its return reflects Cancel as set by after handlers alone.
		/// </summary>
		public bool InvokeSpecialAfter(NamedEvents eventName, object sender, params object[] data)
		{
			var result = FlexEventResult.OK;
			// Handlers see the data items in Data, as on the normal Invoke path.
			return InvokeSpecialAfter(eventName.ToString(), sender, ref result, data);
		}

		/// <summary>
		/// Core pipeline shared by both public Invoke overloads.
		/// </summary>
		private bool Invoke(string eventName, object sender, out FlexEventResult result, params object[] data)
		{
			result = FlexEventResult.OK;

			// Cancel from the before stage skips only the main handlers; the after stage still
			// runs with a new argument whose Cancel starts false, so the return value depends on
			// the after handlers only.
			if (InvokeSpecialBefore(eventName, sender, ref result, data))
			{
				InvokeSpecialOnlyEvent(eventName, sender, ref result, data);
			}

			return InvokeSpecialAfter(eventName, sender, ref result, data);
		}

		private bool InvokeSpecialBefore(string eventName, object sender, ref FlexEventResult result,
			params object[] data)
		{
			EPCancelableEventHandler handler;
			// A fresh argument per stage, so Cancel and changes to Data made here do not carry
			// into the next stage; only Result is copied back.
			var e = new EPCancelEventArg(data);
			e.Result = result;

			if (_Before.TryGetValue(EventProvider.BEFORE + eventName, out handler))
			{
				// Every handler in the multicast delegate shares this one argument, so Cancel ends
				// up as whatever the last handler to write it left.
				handler?.Invoke(sender, e);
			}

			result = e.Result;

			return !e.Cancel;
		}

		private void InvokeSpecialOnlyEvent(string eventName, object sender, ref FlexEventResult result,
			params object[] data)
		{
			EPEventHandler handler;
			var e = new EPEventArg(data);
			e.Result = result;

			if (_events.TryGetValue(eventName, out handler))
			{
				// No null check here; DeRegister removes entries whose delegate became null.
				handler.Invoke(sender, e);
			}

			result = e.Result;
		}

		private bool InvokeSpecialAfter(string eventName, object sender, ref FlexEventResult result, params object[] data)
		{
			EPCancelableEventHandler handler;
			var e = new EPCancelEventArg(data);
			e.Result = result;

			if (_After.TryGetValue(EventProvider.AFTER + eventName, out handler))
			{
				handler?.Invoke(sender, e);
			}

			result = e.Result;

			return !e.Cancel;
		}
	}
}
