/*
 * Keeps registered commands keyed by name, with each entry holding a list of overloaded instances
 * tagged with the client that installed them. Both methods remove the instances one client
 * installed, and they remove a command's dictionary entry once its overload list becomes empty.
 * Every entry must have a non-null overload list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Agilent.MassSpectrometry.MSDChem
{
    /// <summary>
    /// CCmdList is a specialization of a Dictionary<string, CP_CMDENTRY> for storing registered CommandProcessor commands.
    /// </summary>
    public class CCmdList : Dictionary<string, CP_CMDENTRY>
    {
        /// <summary>
        /// call this method when unregistering, 
        /// </summary>
        public void DelCommandsByPasskey(CCpClient cpClient)
        {
            CP_CMDENTRY cmdEntry;
            // Names are collected here and removed after the loop, because removing from the
            // dictionary while enumerating Keys would throw InvalidOperationException.
            List<String> listCommandNamesToBeRemoved = new List<String>();
            foreach (var cmdName in Keys)
            {
                cmdEntry = this[cmdName];
                // The loop walks backwards so that RemoveAt does not shift the instances that are
                // still to be checked.
                for (int i = cmdEntry.overloadedCommandInstances.Count - 1; 0 <= i; i--)
                {
                    if (cmdEntry.overloadedCommandInstances[i].cpClientInstallingThisCommandInstance == cpClient)
                    {
                        cmdEntry.overloadedCommandInstances.RemoveAt(i);
                    }
                }
                // A command left with no overloads is queued for removal. Commands that still have
                // instances from other clients stay registered.
                if (0 == cmdEntry.overloadedCommandInstances.Count)
                {
                    listCommandNamesToBeRemoved.Add(cmdName);
                }
            }
            // At this point enumeration of Keys has ended, so the dictionary can safely be
            // changed.
            for (int j = 0; j < listCommandNamesToBeRemoved.Count; j++)
            {
                Remove(listCommandNamesToBeRemoved[j]);
            }
        }


        /// <summary>
        /// unregister a particular overloaded instance of a command:
        /// </summary>
        public void RemoveInstanceByPasskey(CP_CMDENTRY cmdEntry, CCpClient cpClient)
        {
            // The loop runs backwards for the same reason as in DelCommandsByPasskey, so that
            // removals do not skip entries.
            for (int i = cmdEntry.overloadedCommandInstances.Count - 1; 0 <= i; i--)
            {
                if (cmdEntry.overloadedCommandInstances[i].cpClientInstallingThisCommandInstance == cpClient)
                {
                    cmdEntry.overloadedCommandInstances.RemoveAt(i);
                }
            }
            if (0 == cmdEntry.overloadedCommandInstances.Count)
            {
                // This relies on the entry being stored under its own name. Removing a name that
                // is absent does nothing.
                Remove(cmdEntry.name);
            }
        }

    }
}
