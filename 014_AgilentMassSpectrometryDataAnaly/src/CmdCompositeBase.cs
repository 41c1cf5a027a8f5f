using System;
using System.Collections.Generic;

using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// <para>Base class for composite app commands</para>
    /// </summary>
    public abstract class CmdCompositeBase<T> : AppCommandBase
       where T : AppCommandBase
    {
        #region Private Data Members

        // The list of commands to execute later
        private List<T> commands = new List<T>();
        private CommandType type;
        /// <summary>
        /// Starts true and only becomes false during Do, so before Do it reports true even if a
        /// child is not reversible.
        /// </summary>
        private bool reversible;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for queued command
        /// </summary>
        /// <param name="context">The context</param>
        /// <param name="commandType">The type of command being queued</param>
        protected CmdCompositeBase( AppCommandContext context, CommandType commandType )
            : base( context )
        {
            type = commandType;
            reversible = true;
        }

        #region IDispose Methods

        /// <summary>
        /// Dispose implementation
        /// </summary>
        /// <param name="disposing">Call managed/unmanaged instance</param>
        protected override void Dispose( Boolean disposing )
        {
            // The composite owns its children and disposes them; Commands must not be used
            // afterwards because the list is null.
            if( disposing && ( commands != null ) )
            {
                foreach( T command in commands )
                {
                    command.Dispose();
                }

                commands.Clear();
                commands = null;
            }
            // dispose the base
            base.Dispose( disposing );
        }
        #endregion
        #endregion

        #region Protected Methods

        /// <summary>
        /// Adds a command to the command list
        /// </summary>
        /// <param name="command">The command</param>
        protected void Add( T command )
        {
            commands.Add( command );
        }

        /// <summary>
        /// Access to the commands collection
        /// </summary>
        protected IList<T> Commands
        {
            get { return commands; }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the type of a composite command, which is set from the constructor
        /// </summary>
        public override Agilent.MassSpectrometry.CommandModel.Model.CommandType Type
        {
            get 
            { 
                return type; 
            }
        }

        /// <summary>
        /// Returns true if a command is reversible, a composite is
        /// only a reversible if every command is reversible
        /// </summary>
        public override bool Reversible
        {
            get 
            { 
                return this.reversible; 
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Executes all commands in order.
        /// </summary>
        /// <returns>Results of the command</returns>
        public override object Do()
        {
            object result = null;
            for( int i = 0; i < this.commands.Count; i++ )
            {
                T command = this.commands[ i ];
                // Only the last child's result is returned. An exception stops the loop and leaves
                // the earlier children already applied.
                result = command.Do();
                if( !command.Reversible )
                {
                    this.reversible = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Undoes a command
        /// </summary>
        /// <returns>Results of the command</returns>
        public override object Undo()
        {
            object result = null;
            // Children are undone in reverse order so each one sees the state that existed right
            // after it ran.
            for( int i = this.commands.Count - 1; i >= 0; i-- )
            {
                result = this.commands[ i ].Undo();
            }

            return result;
        }

        /// <summary>
        /// Redoes a command
        /// </summary>
        /// <returns>Results of the command</returns>
        public override object Redo()
        {
            object result = null;
            for( int i = 0; i < this.commands.Count; i++ )
            {
                result = this.commands[ i ].Redo();
            }
            return result;
        }

        #endregion
    }
}
