// Stand-in for CEvent, the event type of the dispatcher interface that IDispatcher names; nothing
// calls a member of it.
public class CEvent
{
}
