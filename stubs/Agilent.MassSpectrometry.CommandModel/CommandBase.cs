// Stands in for the CommandModel framework: the base of every command, bound to the history (context) it runs in.
namespace Agilent.MassSpectrometry.CommandModel
{
    using System;
    using Agilent.MassSpectrometry.CommandModel.Model;
    using Agilent.MassSpectrometry.CommandModel.Model;

    public abstract class CommandBase : ICommand
    {
        protected ICommandHistory m_history;

        protected CommandBase(ICommandHistory history)
        {
            m_history = history;
        }

        public abstract object Do();

        public virtual object Undo()
        {
            throw new NotSupportedException();
        }

        public virtual object Redo()
        {
            return Do();
        }

        public virtual bool Reversible { get { return false; } }

        public virtual CommandType Type { get { return CommandType.Normal; } }

        public virtual object[] GetParameters()
        {
            return new object[0];
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
