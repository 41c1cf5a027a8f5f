/*
 * Declares a member-less interface; any class satisfies it by declaration.
 */
namespace BasicTypes
{
	public interface ICoelutionGroup
	{
	}
}
