// Stands in for the CyvaVik shared-services application record (an application registered under a key).
namespace Agilent.CyvaVik.SharedServices
{
    public class Application
    {
        public Application(string key)
        {
            Key = key;
        }

        public string Key { get; private set; }
    }
}
