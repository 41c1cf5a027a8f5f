// Stands in for the CommandModel framework: the command a start/end event is about.
namespace Agilent.MassSpectrometry.CommandModel
{
    using System;
    using Agilent.MassSpectrometry.CommandModel.Model;

    public delegate void CommandEventHandler(object sender, CommandEventArgs e);

    public class CommandEventArgs : EventArgs
    {
        public CommandEventArgs(ICommand command)
        {
            Command = command;
        }

        public ICommand Command { get; private set; }
    }
}
