/*
 * Routes string-keyed messages to listeners kept in two dictionaries: one holds delegates that
 * take a string, the other holds delegates that take a GameObject. The SendMessage overloads all
 * funnel into SendMessage_M, which picks the dictionary by the runtime type of the payload. A
 * listener must be registered before the message is sent, and a message with no listener under its
 * key is ignored.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EZMessageT : MelroNia.EZSingletonMono<EZMessageT>
{
	private EZMessageT()
	{
	}

	/// <summary>
	/// Only string keys are kept, whatever delegateType is. A second registration under the same key
	/// multicasts, so one send runs both delegates, and registering the same delegate twice makes
	/// it run twice.
	/// </summary>
	public void RegisterEvent_M<T1, T2>(T1 eventType, T2 delegete, DelegeteType delegateType = DelegeteType.SINGULAR)
	{
		if (eventType is string)
		{
			string key = eventType as string;
			MessageDelegate messageDelegate;
			if (delegete is MessageDelegate)
			{
				messageDelegate = (delegete as MessageDelegate);
				if (!this.eventListeners.ContainsKey(key))
				{
					this.eventListeners.Add(key, messageDelegate);
				}
				else
				{
					this.eventListeners[key] = (MessageDelegate)Delegate.Combine(this.eventListeners[key], messageDelegate);
				}
			}
			else if (delegete is MessageDelegateCar)
			{
				MessageDelegateCar carDelegate = delegete as MessageDelegateCar;
				if (!this.eventListenersCar.ContainsKey(key))
				{
					this.eventListenersCar.Add(key, carDelegate);
				}
				else
				{
					this.eventListenersCar[key] = (MessageDelegateCar)Delegate.Combine(this.eventListenersCar[key], carDelegate);
				}
			}
		}
	}

	/// <summary>
	/// A string payload goes to eventListeners and a GameObject payload goes to eventListenersCar.
	/// A null payload, any other payload type, or a non-string id does nothing.
	/// </summary>
	public void SendMessage_M<T1, T2>(T1 eventID, T2 dataContent)
	{
		if (eventID is string)
		{
			if (dataContent is string)
			{
				string key = eventID as string;
				string message = dataContent as string;
				if (this.eventListeners.ContainsKey(key))
				{
					this.eventListeners[key](message);
				}
			}
			else if (dataContent is GameObject)
			{
				string key = eventID as string;
				GameObject car = dataContent as GameObject;
				if (this.eventListenersCar.ContainsKey(key))
				{
					this.eventListenersCar[key](car);
				}
			}
		}
	}

	public void SendMessage(string message, string value)
	{
		this.SendMessage_M<string, string>(message, value);
	}

	public void SendMessage(TypeOfMessage message, string value)
	{
		// The enum member's name becomes the key, so it reaches listeners registered under that
		// same string.
		this.SendMessage_M<string, string>(message.ToString(), value);
	}

	public void SendMessage(string message, GameObject value)
	{
		this.SendMessage_M<string, GameObject>(message, value);
	}

	/// <summary>
	/// The whole entry for the key is removed, so every delegate combined under it goes; method
	/// only picks which dictionary is touched.
	/// </summary>
	public void RemoveEvent_M<T1, T2>(T1 eventID, T2 method)
	{
		if (eventID is string)
		{
			if (method is MessageDelegate)
			{
				string key = eventID as string;
				if (this.eventListeners.ContainsKey(key))
				{
					this.eventListeners.Remove(key);
				}
			}
			else if (method is MessageDelegateCar)
			{
				string key = eventID as string;
				if (this.eventListenersCar.ContainsKey(key))
				{
					this.eventListenersCar.Remove(key);
				}
			}
		}
	}

	public Action<GameObject> act;

	public Dictionary<string, MessageDelegate> eventListeners = new Dictionary<string, MessageDelegate>();

	public Dictionary<string, MessageDelegateCar> eventListenersCar = new Dictionary<string, MessageDelegateCar>();

	public delegate void MessageDelegate(string m_message);

	public delegate void MessageDelegateCar(GameObject car);
}
