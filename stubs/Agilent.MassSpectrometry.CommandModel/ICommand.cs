// Stands in for the CommandModel framework: the contract of a command run through a command history.
namespace Agilent.MassSpectrometry.CommandModel.Model
{
    using System;

    public interface ICommand : IDisposable
    {
        object Do();
        object Undo();
        object Redo();
        bool Reversible { get; }
        CommandType Type { get; }
        object[] GetParameters();
    }
}
