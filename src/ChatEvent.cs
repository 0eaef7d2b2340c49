/// <summary>
/// Event carrying a channel, content and name, named ChatEvent by EventBase.
/// </summary>
public class ChatEvent : EventBase
{
    public int iChannel;
    public string sContent;
    public string sName;
}
