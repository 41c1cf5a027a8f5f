// Stand-in for the CyvaVik framework storage contract IStorageWorkAreaAccess: a named local work area over the storage.
namespace Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces
{
	public interface IStorageWorkAreaAccess : IStorageFileAccess, IPathHelper, IStorageFileSetAccess, IStorageRepositoryTransfer
	{
		string Name { get; }

		void CleanUp();
	}
}
