/*
 * Declares an extra short name for the switch on the same member. AllowMultiple lets one member
 * carry several aliases, and the parser checks each one against all keys and aliases.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse
{
    using System;

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public sealed class CommandLineSwitchAliasAttribute : Attribute
    {
        private string m_alias;

        public CommandLineSwitchAliasAttribute(string alias)
        {
            m_alias = alias;
        }

        public string Alias
        {
            get
            {
                return m_alias;
            }
        }
    }
}
