// Stands in for the CyvaVik shared-services connection. No repository server is reached: the connection
// holds its applications and a root project locally.
namespace Agilent.CyvaVik.SharedServices
{
    public class Connection
    {
        private readonly ApplicationCollection m_applications = new ApplicationCollection();
        private readonly ProjectCollection m_projects = new ProjectCollection();

        public ApplicationCollection Applications
        {
            get { return m_applications; }
        }

        public ProjectCollection Projects
        {
            get { return m_projects; }
        }
    }
}
