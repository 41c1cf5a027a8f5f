/*
 * Declares a command contract with one parameterless action, whose effect each implementing class
 * defines.
 */
namespace Agilent.MassSpectrometry.MSDChem
{
    public interface IILDCommand
    {
        void DoSomething();
    }
}
