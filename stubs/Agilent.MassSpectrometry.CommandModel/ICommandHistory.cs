// Stands in for the CommandModel framework: what a command context offers to run, undo and redo commands.
namespace Agilent.MassSpectrometry.CommandModel
{
    using Agilent.MassSpectrometry.CommandModel.Model;

    public interface ICommandHistory
    {
        object Invoke(ICommand cmd);
        object Undo();
        object Redo();
        bool CanUndo { get; }
        bool CanRedo { get; }
        void Clear();
    }
}
