// Stands in for the CommandModel framework: an undo/redo history of commands with a capacity.
// A reversible command joins the undo list (the redo list is dropped); a non-reversible command that
// changes the model (CommandType.ChangeModelCommand) empties both lists, since nothing before it can be undone.
namespace Agilent.MassSpectrometry.CommandModel
{
    using System;
    using System.Collections.Generic;
    using Agilent.MassSpectrometry.CommandModel.Model;

    public class CommandHistory : ICommandHistory, IDisposable
    {
        public delegate object InvokeCommand(ICommand cmd);

        private readonly int m_capacity;
        private readonly LinkedList<ICommand> m_undo = new LinkedList<ICommand>();
        private readonly Stack<ICommand> m_redo = new Stack<ICommand>();
        private readonly List<ILogListener> m_listeners = new List<ILogListener>();

        public CommandHistory(int capacity)
        {
            m_capacity = capacity;
        }

        public bool CanUndo { get { lock (m_undo) return m_undo.Count > 0; } }

        public bool CanRedo { get { lock (m_undo) return m_redo.Count > 0; } }

        public object Invoke(ICommand cmd)
        {
            if (cmd == null)
                throw new ArgumentNullException("cmd");
            object result = cmd.Do();
            lock (m_undo)
            {
                if (cmd.Reversible)
                {
                    DropRedo();
                    m_undo.AddLast(cmd);
                    while (m_capacity > 0 && m_undo.Count > m_capacity)
                    {
                        ICommand old = m_undo.First.Value;
                        m_undo.RemoveFirst();
                        old.Dispose();
                    }
                }
                else if ((cmd.Type & CommandType.ChangeModelCommand) != 0)
                {
                    Clear();
                }
            }
            Log(cmd, result);
            return result;
        }

        public object Undo()
        {
            ICommand cmd;
            lock (m_undo)
            {
                if (m_undo.Count == 0)
                    throw new InvalidOperationException("There is no command to undo.");
                cmd = m_undo.Last.Value;
                m_undo.RemoveLast();
            }
            object result = cmd.Undo();
            lock (m_undo)
                m_redo.Push(cmd);
            return result;
        }

        public object Redo()
        {
            ICommand cmd;
            lock (m_undo)
            {
                if (m_redo.Count == 0)
                    throw new InvalidOperationException("There is no command to redo.");
                cmd = m_redo.Pop();
            }
            object result = cmd.Redo();
            lock (m_undo)
                m_undo.AddLast(cmd);
            Log(cmd, result);
            return result;
        }

        public void Clear()
        {
            lock (m_undo)
            {
                DropRedo();
                foreach (ICommand c in m_undo)
                    c.Dispose();
                m_undo.Clear();
            }
        }

        public void Dispose()
        {
            Clear();
        }

        public void RegisterLogListener(ILogListener listener)
        {
            lock (m_listeners)
                if (!m_listeners.Contains(listener))
                    m_listeners.Add(listener);
        }

        public void RevokeLogListener(ILogListener listener)
        {
            lock (m_listeners)
                m_listeners.Remove(listener);
        }

        private void DropRedo()
        {
            while (m_redo.Count > 0)
                m_redo.Pop().Dispose();
        }

        private void Log(ICommand cmd, object result)
        {
            ILogListener[] listeners;
            lock (m_listeners)
                listeners = m_listeners.ToArray();
            foreach (ILogListener l in listeners)
                l.Log(cmd, result);
        }
    }
}
