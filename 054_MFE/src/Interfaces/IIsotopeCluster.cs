namespace BasicTypes
{
	public interface IIsotopeCluster
	{
	}
}
