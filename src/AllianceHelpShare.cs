/*
 * Keeps the set of ids that currently have an alliance help entry, so callers can add, remove and
 * check ids, and forwards help requests to Lua.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using LuaInterface;

public static class AllianceHelpShare
{
    private static HashSet<long> helpSet;

    static AllianceHelpShare()
    {
        helpSet = new HashSet<long>();
    }

    public static void SetHelpId(long id)
    {
        if (!helpSet.Contains(id))
        {
            helpSet.Add(id);
        }
    }
    public static void RemoveHelpId(long id)
    {
        helpSet.Remove(id);
    }
    public static bool HasHelpId(long id)
    {
        return helpSet.Contains(id);
    }

    public static void Clear()
    {
        helpSet.Clear();
    }
    [NoToLua]
    public static void SendAllianceHelpRequest(long id, int helpType)
    {
        // The request is built and sent by the Lua function LuaSender.SendAllianceHelpRequest.
        LuaUtils.CallFunction("LuaSender", "SendAllianceHelpRequest", new object[] { id, helpType });
    }
}
