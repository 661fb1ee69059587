// Stand-in for TigerForge's event manager (TigerForge.EventManager): named events, their listeners
// and the text that an event carries.
using System.Collections.Generic;
using UnityEngine.Events;

namespace TigerForge
{
    public class EventManager
    {
        public const string SHOW_TOAST = "SHOW_TOAST";
        public const string UPDATE_HIGHSCORE_TEXT_UI = "UPDATE_HIGHSCORE_TEXT_UI";
        public const string UPDATE_SCORE_TEXT_UI = "UPDATE_SCORE_TEXT_UI";
        public const string UPDATE_UI = "UPDATE_UI";
        public const string UPDATE_MONEY_TEXT_UI = "UPDATE_MONEY_TEXT_UI";
        public const string UPDATE_LANG = "UPDATE_LANG";
        private static readonly Dictionary<string, UnityAction> listeners = new Dictionary<string, UnityAction>();
        private static readonly Dictionary<string, string> texts = new Dictionary<string, string>();

        public static void StartListening(string eventName, UnityAction action, string listenerId)
        {
            EventManager.listeners.TryGetValue(eventName, out UnityAction current);
            EventManager.listeners[eventName] = current + action;
        }

        public static void StopListening(string eventName, UnityAction action)
        {
            EventManager.listeners.TryGetValue(eventName, out UnityAction current);
            EventManager.listeners[eventName] = current - action;
        }

        public static void EmitEvent(string eventName, string text = "")
        {
            EventManager.texts[eventName] = text;
            EventManager.listeners.TryGetValue(eventName, out UnityAction current);
            current?.Invoke();
        }

        public static string GetString(string eventName)
        {
            return EventManager.texts[eventName];
        }
    }
}
