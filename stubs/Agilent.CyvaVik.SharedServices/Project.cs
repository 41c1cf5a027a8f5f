// Stands in for the CyvaVik shared-services project. The repository server and its role assignments are not
// rebuilt: without them no role grants the user a permission, so every permission is refused.
using Agilent.CyvaVik.SharedServices.Security;

namespace Agilent.CyvaVik.SharedServices
{
    public class Project
    {
        public Project(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public bool DoesUserHavePermissions(Permission permission)
        {
            return false;
        }
    }
}
