// Stands in for the CommandModel framework: told of each command a history has run.
namespace Agilent.MassSpectrometry.CommandModel
{
    using Agilent.MassSpectrometry.CommandModel.Model;

    public interface ILogListener
    {
        void Log(ICommand command, object result);
    }
}
