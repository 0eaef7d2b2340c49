/*
 * Base event holding a name and an untyped payload. The parameterless constructor names the event
 * after its runtime subclass, for example ChatEvent, while the other constructor takes an explicit
 * name and value.
 */
using UnityEngine;

public class EventBase{
    /// <summary>
    /// 想要监听先添加到这里  根据类名进行区分
    /// 事件类
    /// </summary>
    public string sEventName;
    /// <summary>
    /// 事件内容
    /// </summary>
    public object eventValue;
    /// <summary>
    /// 传递事件 设置事件类名
    /// </summary>
    public EventBase(){sEventName = this.GetType().FullName;}
    /// <summary>
    /// 传递事件（指定具体事件）
    /// </summary>
    /// <param name="eventName">事件名</param>
    /// <param name="ev">传递的内容</param>
    public EventBase(string eventName, object ev)
    {
        this.eventValue = ev;
        sEventName = eventName;
    }
}
