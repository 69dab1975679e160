/*
 * Declares interfaces for showing a tip, with an optional string, and for handling game events
 * with two object arguments.
 */
using System;

public interface TipsHandler
{
    void F_ShowTip(string Parameter = "");
}

public interface EventHandler
{
    void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2);
}
