// Stands in for the CyvaVik shared-services permission (a named right, optionally of one application).
namespace Agilent.CyvaVik.SharedServices.Security
{
    public class Permission
    {
        public Permission(Application application, string name)
        {
            Application = application;
            Name = name;
        }

        public Application Application { get; private set; }

        public string Name { get; private set; }
    }
}
