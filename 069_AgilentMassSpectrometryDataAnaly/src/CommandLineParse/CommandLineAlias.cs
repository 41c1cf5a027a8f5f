/*
 * Ties one alias attribute to the switch it names, so that an alias found on the command line
 * updates that switch's own state. Supplied and AddValue pass straight through to the shared
 * switch object, so values given by alias and by key end up in the same list.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse
{
    using System;

    public class CommandLineAlias
    {
        private CommandLineSwitchAliasAttribute m_aliasAttr;
        private CommandLineSwitch switchObj;

        public CommandLineAlias(CommandLineSwitchAliasAttribute aliasAttr, CommandLineSwitch cmdLineSwitch)
        {
            this.m_aliasAttr = aliasAttr;
            this.switchObj = cmdLineSwitch;
        }

        public CommandLineSwitchAliasAttribute Attribute
        {
            get
            {
                return m_aliasAttr;
            }
        }

        public CommandLineSwitch SwitchObject
        {
            get
            {
                return switchObj;
            }
        }

        /// <summary>
        /// Reads and writes the switch's flag, because the alias keeps no flag of its own.
        /// </summary>
        public bool Supplied
        {
            get
            {
                return switchObj.Supplied;
            }
            set
            {
                switchObj.Supplied = value;
            }
        }

        public void AddValue(string value)
        {
            switchObj.AddValue(value);
        }
    }
}
