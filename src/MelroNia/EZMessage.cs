/*
 * String-keyed publish/subscribe hub: each key holds one multicast delegate that RegisterEvent
 * extends and RemoveEvent shrinks, and SendMessage calls it with a text payload. A key is dropped
 * once its last listener is removed.
 */
using MelroNia;
using System.Collections.Generic;
using UnityEngine;

namespace MelroNia
{
    /// <summary>
    /// 消息事件管理.
    /// </summary>
    public class EZMessage : EZSingleton<EZMessage>
    {

        /// <summary>
        /// Private, so no instance can be created with new from outside this class.
        /// </summary>
        private EZMessage() { }

        //声明事件，用来传递方法体.
        public delegate void MessageDelegate(string m_message);

        public Dictionary<string, MessageDelegate> eventListeners = new Dictionary<string, MessageDelegate>();

        /// <summary>
        /// 这里是添加监听的事件.
        /// </summary>
        /// <param name="eventKey"></param>
        /// <param name="listener"></param>
        public void RegisterEvent(string eventKey, MessageDelegate listener)
        {
            if (!eventListeners.ContainsKey(eventKey))
            {
                eventListeners.Add(eventKey, null);
            }
            // Adding the key with null first lets += combine onto nothing. Registering the same
            // listener twice makes it run twice per send.
            eventListeners[eventKey] += listener;
            // Logs the key count, not the listener count, joined to the key with no separator,
            // e.g. "allMessageDic:3Jump".
            Debug.Log("allMessageDic:" + eventListeners.Count + eventKey);
        }
        /// <summary>
        /// 移除事件监听.
        /// </summary>
        /// <param name="eventKey"></param>
        /// <param name="listener"></param>
        public void RemoveEvent(string eventKey, MessageDelegate listener)
        {
            if (!Own(eventKey))
                return;
            // -= drops the last matching occurrence. An unregistered listener leaves the delegate
            // unchanged.
            eventListeners[eventKey] -= listener;
            // Removing the final listener yields null, so the key is deleted and Own returns false
            // again.
            if (eventListeners[eventKey] == null)
                RemoveEvent(eventKey);
        }
        /// <summary>
        /// 移除事件.
        /// </summary>
        /// <param name="eventKey"></param>
        public void RemoveEvent(string eventKey)
        {
            eventListeners.Remove(eventKey);
        }
        /// <summary>
        /// 发送消息.
        /// </summary>
        /// <param name="eventID"></param>
        /// <param name="messageInfo"></param>
        public void SendMessage(string eventID, string messageInfo = "")
        {
            if (string.IsNullOrEmpty(eventID))
            {
                Debug.Log("eventID为Null-->>");
            }
            else
            {
                if (eventListeners.ContainsKey(eventID))
                {
                    // Listeners run synchronously in registration order. An exception from one
                    // skips the rest and reaches the caller.
                    eventListeners[eventID](messageInfo);
                }
            }
        }
        /// <summary>
        /// 是否存在事件.
        /// </summary>
        /// <param name="eventKey"></param>
        /// <returns></returns>
        public bool Own(string eventKey)
        {
            return eventListeners.ContainsKey(eventKey);
        }


    }
}
