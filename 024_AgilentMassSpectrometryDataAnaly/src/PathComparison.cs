/*
 * Extension methods that test and rewrite path prefixes, comparing ordinally and ignoring case,
 * and treating "#CUSTOMERHOME#" as a placeholder root. The Replace methods cut path1's length off
 * the front of path and join the rest onto a new prefix. The caller should therefore confirm the
 * prefix first with PathStartsWith or PathStartsWithGeneric.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    static class PathComparison
    {
        public static bool PathStartsWith(this string path1, string path2)
        {
            return path1.StartsWith(path2, StringComparison.OrdinalIgnoreCase);
        }
        public static bool PathStartsWithGeneric(this string path1, string path2)
        {
            return path1.StartsWith(System.IO.Path.Combine("#CUSTOMERHOME#", path2), StringComparison.OrdinalIgnoreCase);
        }

        public static string ReplacePathGeneric(this string path, string path1, string path2)
        {
            string path1WithPlaceHolder = System.IO.Path.Combine("#CUSTOMERHOME#", path1);
            // Requires path to be at least as long as the placeholder-joined path1, or Substring
            // throws.
            string path3 = path.Substring(path1WithPlaceHolder.Length);
            if (path3.StartsWith(System.IO.Path.DirectorySeparatorChar.ToString())) path3 = path3.Substring(1);
            return System.IO.Path.Combine(path2, path3);
        }

        public static string ReplacePathWithCustomerHome(this string path, string path1, string path2)
        {
            string path3 = path.Substring(path1.Length);
            if (path3.StartsWith(System.IO.Path.DirectorySeparatorChar.ToString())) path3 = path3.Substring(1);
            string customerHome = CoreUtilities.GetCustomerHomePath();
            return System.IO.Path.Combine(System.IO.Path.Combine(customerHome, path2), path3);
        }


        public static string ReplacePath(this string path, string path1, string path2)
        {
            var path3 = path.Substring(path1.Length);
            // path2 must be non-empty, since its first character picks how the remainder is
            // joined.
            if (path2[0] == '#') //new path contains HOME place holder
            {
                path3 = path3.Replace('/', System.IO.Path.DirectorySeparatorChar); //Internal path use backslash
                if (path3.StartsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                    path3 = path3.Substring(1);
                return System.IO.Path.Combine(path2, path3);
            }
            if (path2[0] == '/') //New path contained forward slash(special Id table path
            {
                path3 = path3.Replace('\\', '/');
                // For example, path "C:\Lib\x\y" with path1 "C:\Lib" and path2 "/ids" leaves
                // "\x\y", which becomes "/x/y" and joins with no extra separator to give
                // "/ids/x/y".
                var separator = path3.Length > 0 ? path3[0] == '/' ? "" : "/" : ""; 
                return path2 + separator + path3;
            }
            // Otherwise the platform separator is added only if the remainder does not already
            // start with one, so an empty remainder returns path2 unchanged.
            var sep = path3.Length > 0
                            ? path3[0] == System.IO.Path.DirectorySeparatorChar ? "" : System.IO.Path.DirectorySeparatorChar.ToString()
                            : "";
            return path2 + sep + path3;

        }
    }
}
