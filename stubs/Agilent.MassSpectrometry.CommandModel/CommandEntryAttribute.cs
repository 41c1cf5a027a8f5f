// Stands in for the CommandModel framework: marks the constructor a command is created through from a script or queue.
namespace Agilent.MassSpectrometry.CommandModel
{
    using System;

    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method)]
    public sealed class CommandEntryAttribute : Attribute
    {
    }
}
