/*
 * Finds a help file and shows it through WinForms Help. It first picks the application's install
 * folder, or a sibling folder named by subDir when that exists. Inside it, it probes a subfolder
 * named for the current UI culture and then for each parent culture. LocateHelpFile returns the
 * first path found or an empty string, and GetHelpFile falls back to the bare file name in that
 * case. The two ShowHelpWindow methods pass the result to Help.ShowHelp, opening either the whole
 * file or a topic by id.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;
using System.Threading;


namespace Agilent.MassSpectrometry.DataAnalysis
{
    public sealed class HelpUtilities
    {
        /// <summary>
        /// Get help file name takingptobable non MUI non english localization directory into account
        /// </summary>
        /// <param name="helpFileName">name of help file</param>
        /// <param name="subDir">alternate name for installation sub-directory</param>
        public static string GetHelpFile(string helpFileName, string subDir)
        {
            string fileName = LocateHelpFile(helpFileName, subDir);

            // An empty result means no probe found the file, so the bare name is returned instead.
            if (fileName.Length > 0)
                return fileName;

            else return helpFileName;
        }

        /// <summary>
        /// call help functionality from control, remap helfile path to subdir
        /// </summary>
        public static void ShowHelpWindow(Control parent, string helpFileName, string key)
        {
            string help = GetHelpFile(helpFileName, key);

            if (help.Trim().Length > 0)
            {
                Help.ShowHelp(parent, help);
            }
            else
                System.Diagnostics.Trace.WriteLine("Help file not found: " + helpFileName);
        }


        /// <summary>
        /// call help functionality for specific topic, remap helfile path to subdir
        /// </summary>
        public static void ShowHelpWindowById(Control parent, string helpFileName, string id, string key)
        {
            string help = GetHelpFile(helpFileName, key);
            if (help.Trim().Length > 0)
            {
                Help.ShowHelp(parent, help, HelpNavigator.TopicId, id);
            }
            else
                System.Diagnostics.Trace.WriteLine("Help file not found: " + helpFileName);
        }

        static string LocateHelpFile(string fileName, string subDir)
        {
            string f;
            string l;
            bool found = false;
            bool done = true;
            l = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            if (subDir != null && subDir.Length > 0)
            {
                string a = l;
                try
                {
                    int lastIndex = a.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
                    DirectoryInfo preparth = Directory.GetParent(a);
                    // Directory.GetParent of a path with a trailing separator returns that same
                    // folder, so the separator is stripped first. Both "C:\App\Bin\" and
                    // "C:\App\Bin" then give "C:\App", and the sibling "C:\App\<subDir>" is used
                    // only if it exists.
                    if (lastIndex == a.Length - 1)
                    {
                        preparth = System.IO.Directory.GetParent(a.Remove(lastIndex));
                    }
                    a = Path.Combine(preparth.FullName, subDir);
                    if (Directory.Exists(a))
                    {
                        l = a;
                    }
                }
                catch (Exception)
                {
                    //catch exception in case of illegal path or when accessing the parent folder access is denied.
                }
            }
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            // Walks from the specific culture toward the invariant culture. For "ja-JP" it probes
            // <base>\ja-JP\file, then <base>\ja\file, then <base>\file, and the invariant
            // culture's empty name ends the loop. The flag done stays true while probing continues
            // and is set false to stop.
            do
            {
                string lang = culture.Name.Trim();
                if (lang.Length > 0)
                {
                    f = Path.Combine(l, lang);
                    f = Path.Combine(f, fileName);
                    Trace.WriteLine("Probe: " + f);
                    found = File.Exists(f);
                    if (!found)
                        culture = culture.Parent;
                    else
                        done = false;
                }
                else
                {
                    f = Path.Combine(l, fileName);
                    Trace.WriteLine("Probe: " + f);
                    found = File.Exists(f);
                    if (!found)
                        f = "";
                    done = false;
                }
            } while (done);
            Trace.WriteLine("returning " + f);
            return f;
        }

    }
}
