// Stands in for the CyvaVik shared-services project tree (only its root is used).
namespace Agilent.CyvaVik.SharedServices
{
    public class ProjectCollection
    {
        private readonly Project m_root = new Project("Root");

        public Project Root
        {
            get { return m_root; }
        }
    }
}
