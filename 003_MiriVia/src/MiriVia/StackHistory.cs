using System;
using System.Collections.Generic;

namespace MiriVia
{
    /// <summary>
    /// Edit history of the view: OglPanel pushes one HistoryEntry per edit.
    /// </summary>
    public class StackHistory : Stack<HistoryEntry>
    {
    }

    /// <summary>
    /// One edit: the arguments of the engine call, the value it replaced, the kind of edit and the
    /// engine call to replay.
    /// </summary>
    public class HistoryEntry
    {
        public object[] arguments;
        public object previous_value;
        public HistoryAction action;
        public Delegate engine_call;

        public HistoryEntry(object[] p_arguments, object p_previous_value, HistoryAction p_action, Delegate p_engine_call)
        {
            arguments = p_arguments;
            previous_value = p_previous_value;
            action = p_action;
            engine_call = p_engine_call;
        }
    }
}
