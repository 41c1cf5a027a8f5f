// Stands in for the CyvaVik shared-services list of registered applications.
using System.Collections.Generic;

namespace Agilent.CyvaVik.SharedServices
{
    public class ApplicationCollection
    {
        private readonly Dictionary<string, Application> m_applications = new Dictionary<string, Application>();

        public Application Find(string key)
        {
            if (key == null)
                return null;
            Application app;
            if (!m_applications.TryGetValue(key, out app))
            {
                app = new Application(key);
                m_applications.Add(key, app);
            }
            return app;
        }
    }
}
