// Stands in for the CommandModel framework: names the command class by the identifier scripts and queues use.
namespace Agilent.MassSpectrometry.CommandModel
{
    using System;

    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class CommandClassAttribute : Attribute
    {
        public CommandClassAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
