/*
 * Events are queued with their name and value; OnTick drains the queue and calls every listener
 * registered for each name, in registration order.
 */
using System.Collections.Generic;

/// <summary>
/// 事件派发器：任何线程都可以派发事件，事件进入队列，由脚本在 Update 里调用 OnTick 在主线程处理
/// </summary>
public class EventDispatcher
{
    public delegate void EventListener(EventBase eb);

    private static EventDispatcher _instance;

    private Dictionary<string, List<EventListener>> listeners = new Dictionary<string, List<EventListener>>();

    private Queue<EventBase> events = new Queue<EventBase>();

    public static EventDispatcher Instance()
    {
        if (_instance == null)
            _instance = new EventDispatcher();
        return _instance;
    }

    public void RegistEventListener(string eventName, EventListener listener)
    {
        // Registering the same listener twice makes it run twice per event; removeEventListener
        // takes out one occurrence.
        if (!listeners.ContainsKey(eventName))
            listeners[eventName] = new List<EventListener>();
        listeners[eventName].Add(listener);
    }

    public void removeEventListener(string eventName, EventListener listener)
    {
        if (listeners.ContainsKey(eventName))
            listeners[eventName].Remove(listener);
    }

    public void DispatchEvent(string eventName, object value)
    {
        lock (events)
        {
            events.Enqueue(new EventBase(eventName, value));
        }
    }

    // 处理队列中的事件
    public void OnTick()
    {
        while (true)
        {
            EventBase eb;
            lock (events)
            {
                // Taking one event per lock and calling listeners outside the lock lets a listener
                // dispatch new events, which this same OnTick call also drains before returning.
                if (events.Count == 0)
                    return;
                eb = events.Dequeue();
            }
            if (listeners.ContainsKey(eb.sEventName))
            {
                // Iterating a copy lets listeners register or remove listeners during the call;
                // events whose name has no listener are dropped.
                foreach (EventListener listener in listeners[eb.sEventName].ToArray())
                    listener(eb);
            }
        }
    }
}
