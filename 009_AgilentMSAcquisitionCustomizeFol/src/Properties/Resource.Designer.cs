// Strongly typed access to Resource.resx (the message texts of CustomizeFolder).
using System.Globalization;
using System.Resources;

namespace Agilent.MSAcquisition.CustomizeFolder.Properties
{
    internal class Resource
    {
        static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Agilent.MSAcquisition.CustomizeFolder.Properties.Resource", typeof(Resource).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string INVALID_ARG => ResourceManager.GetString("INVALID_ARG", Culture);
        internal static string DIR_NOT_EXIST => ResourceManager.GetString("DIR_NOT_EXIST", Culture);
        internal static string FILE_NOT_EXIST => ResourceManager.GetString("FILE_NOT_EXIST", Culture);
        internal static string VALUE_CANT_SET => ResourceManager.GetString("VALUE_CANT_SET", Culture);
        internal static string FILE_NOT_CREATED => ResourceManager.GetString("FILE_NOT_CREATED", Culture);
        internal static string DLL_NOT_FOUND => ResourceManager.GetString("DLL_NOT_FOUND", Culture);
    }
}
