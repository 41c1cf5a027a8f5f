/*
 * Static helpers shared by the desktop tools: help-file lookup, exception-message assembly,
 * thread-aware message boxes, assembly attributes, display-name resources, plot labels, folder
 * copying, and audit-trail and logon dialogs that go through an ICompliance object. Exception
 * helpers walk InnerException chains and feed ShowExceptionMessage, which chooses an icon and help
 * topic and then goes through ShowMessage. ShowMessage moves the box onto the UI thread of its
 * parent before MessageBox.Show runs. The audit-trail entry points first demand view permission,
 * then build a Permission flag set from further checks and open a modal audit-trail window with
 * default review fields filled from the compliance user and project settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using System.Runtime.ConstrainedExecution;
using System.Resources;
using System.Threading.Tasks;
using System.Threading;
using System.Linq;
using System.Reflection;
using System.Text;

using IAuditTrailFile = Agilent.MassSpectrometry.DataAnalysis.Quantitative.AuditTrailService.IAuditTrailFile;
using IAuditTrailWindow = Agilent.MassSpectrometry.DataAnalysis.Quantitative.AuditTrailView.IAuditTrailWindow;
using IComplianceUI = Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI.IComplianceUI;
using ILogonDialog = Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI.ILogonDialog;
using ComplianceException = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.ComplianceException;
using Win32Window = Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils2.Win32Window;
using ILogonParameters = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.ILogonParameters;
using ComplianceName = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.ComplianceFactory;
using Permission = Agilent.MassSpectrometry.DataAnalysis.Quantitative.AuditTrailView.Permission;
using PermissionNames = Agilent.MassSpectrometry.DataAnalysis.Quantitative.AuditTrailView.PermissionNames;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.AuditTrailService;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.AuditTrailView;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils2;

using Agilent.MassSpectrometry.DataAnalysis.DataFile;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UICommandLine;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Properties;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    /// <summary>
    /// Holds only static members; the private constructor below prevents instances.
    /// </summary>
    public class Utilities
    {
        private Utilities()
        {           
        }
        
        /// <summary>
        /// Dictionary key that compares exceptions by reference rather than by value, so the chain
        /// walkers can tell when an InnerException chain returns to an exception already seen.
        /// </summary>
        private class ExceptionItem
        {
            private Exception m_exception;

            internal ExceptionItem(Exception e)
            {
                m_exception = e;
            }

            public override int GetHashCode()
            {
                return m_exception.GetHashCode();
            }
            public override bool Equals(object obj)
            {
                ExceptionItem item = obj as ExceptionItem;
                if (item == null) return false;
                return this.m_exception == item.m_exception;
            }
        }

        #region Log
        /// <summary>
        /// Category strings passed as the second argument of Trace.WriteLine and WriteLineIf, so
        /// the level tag appears in each trace line.
        /// </summary>
        private const string CatError = "[ERROR] " + "Utilities";
        private const string CatWarning = "[WARNING] " + "Utilities";
        private const string CatVerbose = "[VERBOSE] " + "Utilities";
        private const string CatEnter = "[ENTER] " + "Utilities";
        private const string CatFinish = "[FINISH] " + "Utilities";
        #endregion

        #region Help
        const string HelpDataSetFileName = "QuantitationDataSet.chm";

        /// <summary>
        /// Resolves the data-set help file for the current UI culture through
        /// GetHelpFilePath(string).
        /// </summary>
        public static string HelpDataSetFilePath
        {
            get
            {
                return GetHelpFilePath(HelpDataSetFileName);
            }
        }
        /// <summary>
        /// Walks from the current culture up through its parents, stopping before the invariant
        /// culture, and tries four folder names per culture until a file exists. For de-DE it tries
        /// de-DE, de, deu and DEU, then the same four for the parent de. If nothing matches it
        /// tries en-us, and finally returns the path under an empty culture folder without checking
        /// that it exists, so the result is never null.
        /// </summary>
        public static string GetHelpFilePath(string filename)
        {
            CultureInfo currentCultureInfo = CultureInfo.CurrentCulture;
            string path = null;

            for (; currentCultureInfo != null && CultureInfo.InvariantCulture != currentCultureInfo; currentCultureInfo = currentCultureInfo.Parent)
            {
                if ((path = GetHelpFilePath(currentCultureInfo.Name, filename, true)) != null) break;
                if ((path = GetHelpFilePath(currentCultureInfo.TwoLetterISOLanguageName, filename, true)) != null) break;
                if ((path = GetHelpFilePath(currentCultureInfo.ThreeLetterISOLanguageName, filename, true)) != null) break;
                if ((path = GetHelpFilePath(currentCultureInfo.ThreeLetterWindowsLanguageName, filename, true)) != null) break;
            }

            if (path == null)
            {
                path = GetHelpFilePath("en-us", filename, true);
            }

            if (path == null) // this is to handle the case that there is no English help file.
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Cannot find help file that matches the culture... using default help file path", CatWarning);
                // With checkExistence false, the private overload returns the normalized path even
                // when the file is missing.
                path = GetHelpFilePath(string.Empty, filename, false);
            }

            return path;
        }
        #endregion

        #region Exception
        /// <summary>
        /// True when at least one exception in the InnerException chain of e is an instance of any
        /// of knownTypes, including subclasses.
        /// </summary>
        public static bool IsKnownException(Exception e, params Type[] knownTypes)
        {
            var exceptions = FindKnownExceptions(e, knownTypes);
            return (exceptions != null && 0 < exceptions.Length);
        }
        /// <summary>
        /// Returns matches ordered from the outermost exception to the innermost. An exception that
        /// matches several of knownTypes is added once per matching type. A null knownTypes or null
        /// e yields an empty array, never null.
        /// </summary>
        public static Exception[] FindKnownExceptions(Exception e, params Type[] knownTypes)
        {
            List<Exception> knownExceptions = new List<Exception>();
            var hash = new Dictionary<ExceptionItem, int>();
            if (knownTypes != null)
            {
                for (; e != null; e = e.InnerException)
                {
                    ExceptionItem item = new ExceptionItem(e);
                    if (hash.ContainsKey(item)) break;
                    for (int i = 0; i < knownTypes.Length; i++)
                    {
                        Type type = knownTypes[i];
                        if (type.IsInstanceOfType(e))
                        {
                            knownExceptions.Add(e);
                        }
                    }
                }
            }
            return knownExceptions.ToArray();
        }
        
        /// <summary>
        /// Splits a message on line feeds, trims each line (which also strips a trailing carriage
        /// return), and appends only non-empty lines not already in hash. Lines are separated by
        /// AppendLine, so no newline is left at the end. Sharing the hash across calls removes
        /// lines repeated between outer and inner exceptions.
        /// </summary>
        static void AppendMessage(string message, StringBuilder builder, HashSet<string> hash)
        {
            if (string.IsNullOrEmpty(message)) return;
            var messages = message.Split('\n');
            if (messages == null) return;
            for (int i = 0; i < messages.Length; i++)
            {
                string msg = messages[i];
                msg = msg.Trim();
                if (string.IsNullOrEmpty(msg)) continue;
                if (hash.Contains(msg)) continue;
                if (0 < builder.Length) builder.AppendLine();
                builder.Append(msg);
                hash.Add(msg);
            }
        }
        /// <summary>
        /// Builds one text from the whole chain, outer first. For outer "Save failed\r\nDisk full"
        /// with inner "Disk full", the result is "Save failed" and "Disk full" on two lines.
        /// TargetInvocationException and UIException add no text of their own, so only their inner
        /// exceptions show.
        /// </summary>
        public static string GetExceptionMessage(Exception ex)
        {
            StringBuilder builder = new StringBuilder();
            
            var para = new Dictionary<ExceptionItem, bool>();
            var hash = new HashSet<string>();
            for (Exception e = ex; e != null; e = e.InnerException)
            {
                var para_ei = new ExceptionItem(e);
                // Stops the walk if an exception appears a second time, so a cyclic chain cannot
                // loop forever.
                if (para.ContainsKey(para_ei)) break;
                para.Add(para_ei, true);

                // For an AggregateException only its direct inner exceptions are printed. The loop
                // then goes on through ae.InnerException, and lines repeated from there are
                // dropped by the shared hash.
                var ae = e as AggregateException;
                if (ae != null)
                {
                    if (ae.InnerExceptions != null)
                    {
                        foreach (var i in ae.InnerExceptions)
                        {
                            if (i == null) continue;
                            AppendMessage(i.Message, builder, hash);
                        }
                    }
                }
                else if (!(e is TargetInvocationException || e is UIException))
                {
                    AppendMessage(e.Message, builder, hash);
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Looks for ApplicationCommandException instances in the chain to choose the help topic
        /// and icon, then shows the combined message with an OK button.
        /// </summary>
        public static void ShowExceptionMessage(IWin32Window parent, Exception ex)
        {
            var knownExceptions = FindKnownExceptions(ex, typeof(ApplicationCommandException));
            int helpId = 0;
            MessageBoxIcon icon = MessageBoxIcon.Exclamation;
            if (knownExceptions.Length > 0)
            {
                // Runs from innermost to outermost, so the last assignment comes from the
                // outermost exception with a nonzero HelpId. A chain with an outer id of 12 and an
                // inner id of 34 ends with helpId 12.
                for (int i = knownExceptions.Length - 1; 0 <= i; i--)
                {
                    ApplicationCommandException ace = knownExceptions[i] as ApplicationCommandException;
                    if (ace != null && ace.HelpId != 0)
                    {
                        helpId = ace.HelpId;
                    }
                }

                // The icon depends only on the innermost match: a cancellation becomes
                // Information, and anything else stays Exclamation.
                if (knownExceptions[knownExceptions.Length - 1] is ApplicationCommandCancelledException)
                {
                    icon = MessageBoxIcon.Information;
                }
                else
                {
                    icon = MessageBoxIcon.Exclamation;
                }
            }

            string message = GetExceptionMessage(ex);
            ShowMessage(parent, message, null, MessageBoxButtons.OK, icon, helpId);
        }
        #endregion

        #region MessageBox
        private delegate DialogResult ShowMessageMethod(IWin32Window parent, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon, int helpId);
    
        static bool IsRightToLeft(IWin32Window control)
        {
            return CultureInfo.CurrentCulture.TextInfo.IsRightToLeft;
        }
        public static DialogResult ShowMessage(IWin32Window parent, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return ShowMessage(parent, message, title, buttons, icon, 0);
        }
        /// <summary>
        /// Marshals the call to the owner's UI thread when needed. A WinForms parent is invoked
        /// through ISynchronizeInvoke only when InvokeRequired is true, while a WPF
        /// DispatcherObject parent always goes through Dispatcher.Invoke. A null parent, or one of
        /// neither kind, is shown on the calling thread.
        /// </summary>
        public static DialogResult ShowMessage(IWin32Window parent, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon, int helpId)
        {
            if (parent == null) return ShowMessageImpl(parent, message, title, buttons, icon, helpId);

            var s = parent as ISynchronizeInvoke;
            var o = parent as System.Windows.Threading.DispatcherObject;
            var d = o == null ? null : o.Dispatcher;
            if (s != null && s.InvokeRequired)
            {
                var a = new ShowMessageMethod(ShowMessageImpl);
                return (DialogResult)s.Invoke(a, new object[] { parent, message, title, buttons, icon, helpId });
            }
            else if (d != null)
            {
                var method = new ShowMessageMethod(ShowMessageImpl);
                return (DialogResult)d.Invoke(method, new object[] { parent, message, title, buttons, icon, helpId });
            }
            else
            {
                return ShowMessageImpl(parent, message, title, buttons, icon, helpId);
            }
        }
        /// <summary>
        /// Supplies the default title from resources when title is null or empty. A nonzero helpId
        /// turns on the Help button, with the id passed as a TopicId string in invariant culture.
        /// </summary>
        private static DialogResult ShowMessageImpl(IWin32Window parent, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon, int helpId)
        {
            if (string.IsNullOrEmpty(title))
            {
                title = Properties.Resources.MessageBox_DefaultTitle;
            }
            // Right-to-left options follow the current culture's TextInfo and are applied only
            // when a parent is given.
            bool rtl = parent != null ? IsRightToLeft(Control.FromHandle(parent.Handle)) : false;
            if (0 != helpId)
            {
                return MessageBox.Show(parent, message, title, buttons, icon, MessageBoxDefaultButton.Button1, rtl ? MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign : 0, null, HelpNavigator.TopicId, helpId.ToString(CultureInfo.InvariantCulture));
            }
            return MessageBox.Show(parent, message, title, buttons, icon, MessageBoxDefaultButton.Button1, rtl ? MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign : 0);
        }
        public static void ShowHelpQuantitationDataSet(IWin32Window parent)
        {
            parent = null;
            System.Windows.Forms.Help.ShowHelp(null, HelpDataSetFilePath, HelpNavigator.TableOfContents);
        }
        #endregion

        #region Utilities Methods
        /// <summary>
        /// Builds assemblyLocation/../../help/culture/filename. Because Location ends with the
        /// assembly file name, the first ".." removes that name and the second leaves its folder.
        /// For example, C:\App\Bin\X.dll becomes C:\App\help\en-us\name.chm after Path.GetFullPath.
        /// </summary>
        static string GetHelpFilePath(string culture, string filename, bool checkExistence)
        {
            StringBuilder pathBuilder = new StringBuilder();
            pathBuilder.Append(Assembly.GetExecutingAssembly().Location);
            pathBuilder.Append("/../../help/");
            pathBuilder.Append(culture);
            pathBuilder.Append("/");
            pathBuilder.Append(filename);
            if (checkExistence)
            {
                if (ts.TraceVerbose)
                {
                    Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Check help file: {0}....{1}", Path.GetFullPath(pathBuilder.ToString()), File.Exists(pathBuilder.ToString()) ? "ok" : "not found"), CatVerbose);
                }
            }

            // Returns null only when checking is requested and the file is missing; the Exists
            // call runs on the unnormalized path.
            if (checkExistence && !File.Exists(pathBuilder.ToString())) return null;
            return Path.GetFullPath(pathBuilder.ToString());
        }

        /// <summary>
        /// Walks up the Parent chain and returns false as soon as any control on it is not Visible.
        /// A null control returns true.
        /// </summary>
        public static bool IsPaneVisible(Control control)
        {
            while (control != null)
            {
                if (!control.Visible)
                {
                    return false;
                }

                control = control.Parent;
            }

            return true;
        }


        #region GetAssemblyAttribute
        /// <summary>
        /// Returns default(T) for a null assembly, for missing attributes, or when T is present
        /// more than once.
        /// </summary>
        public static T GetAssemblyAttribute<T>(Assembly assembly) where T : Attribute
        {
            if (null == assembly) return (default(T));
            var t = typeof(T);
            // Reflection-only assemblies cannot create attribute instances through
            // GetCustomAttributes. This branch instead finds the first attribute whose constructor
            // belongs to T and invokes that constructor with the recorded positional arguments.
            // Named arguments are not applied. Any exception is traced, and default(T) is
            // returned.
            if (assembly.ReflectionOnly)
            {
                try
                {
                    IList<CustomAttributeData> attrs = CustomAttributeData.GetCustomAttributes(assembly);
                    if (attrs == null) return (default(T));
                    for (int i = 0; i < attrs.Count; i ++)
                    {
                        var cons = attrs[i].Constructor;
                        if (null == cons) continue;
                        if (cons.ReflectedType != t) continue;
                        var paras = new List<object>();
                        for (int j = 0; j < attrs[i].ConstructorArguments.Count; j ++)
                        {
                            paras.Add(attrs[i].ConstructorArguments[j].Value);
                        }
                        return (T)cons.Invoke(paras.ToArray());
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex);
                }
                return (default(T));
            }
            
            object[] attributes = assembly.GetCustomAttributes(t, false);
            if (attributes == null || 1 != attributes.Length)
            {
                return (default(T));
            }
            return (T)attributes[0];
        }
        #endregion

        #region CommandLine
        public static void DisplayConsoleCopyright(Assembly asm, string productRevision, string patchNumber, TextWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            AssemblyTitleAttribute titleAttr = GetAssemblyAttribute<AssemblyTitleAttribute>(asm);
            string copyright = GetAssemblyAttribute<AssemblyCopyrightAttribute>(asm).Copyright;
            copyright = copyright.Replace("©", "(C)");
            StringBuilder apprev = new StringBuilder(productRevision);
            if (!string.IsNullOrEmpty(patchNumber))
            {
                apprev.Append(" ");
                apprev.Append(patchNumber);
            }
            apprev.Append(" (");
            apprev.Append(typeof(PatchNumberAttribute).Assembly.GetName().Version.ToString());
            apprev.Append(")");
            writer.WriteLine(Resources.ConsoleCopyright, titleAttr.Title, apprev.ToString(), copyright);
        }
        #endregion

        #region IntegrateSpectrum
        /// <summary>
        /// Passes the arguments straight to the integration routine. maximumPeakCount defaults to
        /// 100 peaks.
        /// </summary>
        public static IPeakList IntegrateSpectrum(ISpectrum spectrum, double heightAbsThreshold, double heightPctThreshold, int maximumPeakCount = 100)
        {
            try
            {
                return Agilent.MassSpectrometry.DataAnalysis.Quantitative.IntegrateSpectrum.Integrate(spectrum, heightAbsThreshold, heightPctThreshold, maximumPeakCount);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, ex, CatError);
                // The bare throw rethrows the same exception with its stack intact after tracing
                // it.
                throw;
            }
        }
        #endregion
        #endregion Utilities Methods

        #region Display Utilities
        /// <summary>
        /// Looks up the resource key "InstrumentType_" plus the enum name, for example
        /// InstrumentType_X for a value named X. If the key is missing, the enum name itself is
        /// returned.
        /// </summary>
        public static string GetInstrumentTypeDisplayName(InstrumentType instrument)
        {
            StringBuilder builder = new StringBuilder("InstrumentType_");
            builder.Append(instrument.ToString());
            string result = Resources.ResourceManager.GetString(builder.ToString());
            if (result == null)
            {
                result = instrument.ToString();
            }
            return result;
        }
        public static string GetApplicationDisplayName(string application)
        {
            // Sets IgnoreCase on the shared resource manager, so every later lookup through it is
            // case-insensitive, not just this one.
            Resources.ResourceManager.IgnoreCase = true;
            string app = Resources.ResourceManager.GetString("AppName_" + application);
            if (string.IsNullOrEmpty(app))
            {
                app = application;
            }
            return app;
        }
        /// <summary>
        /// The app alias is empty only when application is null or empty, because a missing
        /// resource falls back to the application string. In that case the instrument-only
        /// Label_Flavor format is used.
        /// </summary>
        public static string GetSubAppDisplayText(InstrumentType instrumentType, string application, Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.ICompliance compliance)
        {
            string instrumentTypeDisplayName = GetInstrumentTypeDisplayName(instrumentType);
            string appAlias = GetApplicationDisplayName(application);

            StringBuilder builder = new StringBuilder();
            if (string.IsNullOrEmpty(appAlias))
            {
                builder.AppendFormat(CultureInfo.CurrentCulture, Resources.Label_Flavor, instrumentTypeDisplayName);
            }
            else
            {
                builder.AppendFormat(CultureInfo.CurrentCulture, Resources.Label_AppFlavor, appAlias, instrumentTypeDisplayName);
            }
            return builder.ToString();
        }
        #endregion

        #region Set Lease Time Zero
        /// <summary>
        /// A zero LeaseTime gives remoting leases created in this AppDomain no expiry. It must be
        /// set before any lease is created to take effect.
        /// </summary>
        public static void SetLeaseTimeZero()
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "the initial lease time span for an AppDomain to infinite.", CatVerbose);
            System.Runtime.Remoting.Lifetime.LifetimeServices.LeaseTime = TimeSpan.Zero;
        }
        #endregion
        #region InitPlotPreferences
        /// <summary>
        /// Lets the data object fill its defaults first, then overrides axis labels by data type.
        /// The type checks run in order, so the first matching type wins.
        /// </summary>
        public static void InitPlotPreferences(IFXData data, IPlotPreferences prefs)
        {
            data.InitializePlotPreferences(prefs);
            if (data is QuantMassSpectrum)
            {
                prefs.YAxisLabel = DataUnit.Abundance.LocalizeEnumString();
            }
            else if (data is QuantMSChromatogram)
            {
                prefs.YAxisLabel = DataUnit.Abundance.LocalizeEnumString();
                prefs.XAxisLabel = DataValueType.Time.LocalizeEnumString();
                prefs.XAxisUnitLabel = GetUnitStringForAxis(DataUnit.Minutes);
            }
            else if (data is QuantChromatogram)
            {
                prefs.YAxisLabel = DataValueType.UVAbsorbance.LocalizeEnumString();
                prefs.XAxisLabel = DataValueType.Time.LocalizeEnumString();
                prefs.XAxisUnitLabel = GetUnitStringForAxis(DataUnit.Minutes);
            }
            else
            {
                // For other data types only the X unit label is set. Any failure while reading the
                // data's units leaves the default label in place.
                try
                {
                    prefs.XAxisUnitLabel = GetUnitStringForAxis(data.XUnitsAndPrecision.DataUnit);
                }
                catch { }
            }
        }
        #region GetUnitStringForAxis
        /// <summary>
        /// Minutes and seconds get dedicated resource strings. Every other unit uses the shared
        /// enum display string.
        /// </summary>
        public static string GetUnitStringForAxis(DataUnit unit)
        {
            if (DataUnit.Minutes == unit)
            {
                return Properties.Resources.AxisLabel_Miniutes;
            }
            if (DataUnit.Seconds == unit)
            {
                return Properties.Resources.AxisLabel_Seconds;
            }
            return BaseUtilities.GetEnumString(unit, DataValueType.Unknown, StringType.Display, StringCasing.Normal, true);
        }
        #endregion       
        #endregion

        /// <summary>
        /// Wraps the ResourceManager in CommandLineResources and forwards to the overload below.
        /// </summary>
        public static void ShowUsage(IWin32Window parent, Type cmdlineType, ResourceManager rmgr,
            string predesc, string title, Icon icon)
        {
            ShowUsage(parent, cmdlineType,
                new CommandLineResources(rmgr), predesc, title, icon);
        }
        
        public static void ShowUsage(IWin32Window parent, Type cmdlineType, CommandLineResources resources,
            string predesc, string title, Icon icon)
        {
            CommonCommandLine.ShowUsage(parent, cmdlineType, resources, predesc, title, icon);
        }

        /// <summary>
        /// Starts the profile viewer executable from this assembly's folder and does not wait for
        /// it. If that executable is missing, the call does nothing.
        /// </summary>
        public static void ShowProfile3DBrowser(ICompliance compliance, string samplePath, double mz, double rt)
        {
            string app = Path.GetDirectoryName(typeof(Utilities).Assembly.Location);
            app = Path.Combine(app, "Agilent.MassHunter.Quantitative.Profile3DView.exe");
            if (!File.Exists(app))
            {
                return;
            }

            StringBuilder argBuilder = new StringBuilder();
            // Invariant culture keeps '.' as the decimal point. For example, sample C:\S.d, mz
            // 301.5 and rt 2.25 produce -sample="C:\S.d" -mz=301.5 -rt=2.25 -singleton.
            argBuilder.AppendFormat(CultureInfo.InvariantCulture, "-sample=\"{0}\" -mz={1} -rt={2} -singleton", samplePath, mz, rt);
            if (compliance.LogonRequired)
            {
                argBuilder.AppendFormat(CultureInfo.InvariantCulture, " -ConnectionTicket=\"{0}\"", compliance.GetToken());
            }
            IProjectSettings ps = compliance.GetService<IProjectSettings>();
            if (ps != null)
            {
                // A project id is appended only when the project settings service exists and
                // reports a nonzero id.
                if (0 != ps.CurrentProjectID)
                {
                    argBuilder.AppendFormat(CultureInfo.InvariantCulture, " -ProjectID={0}", ps.CurrentProjectID);
                }
            }
            
            Process proc = new Process()
            {
                StartInfo =
                {
                    FileName = app,
                    Arguments = argBuilder.ToString()
                }
            };
            proc.Start();
        }

        #region Window 
        /// <summary>
        /// Splits a flag combination into its single flags in the order Enum.GetValues returns
        /// them. A zero value gives an empty array.
        /// </summary>
        public static MSScanType[] SplitMSScanTypes(MSScanType scanTypes)
        {
            if (0 == (int)scanTypes)
            {
                return new MSScanType[0];
            }
            else
            {
                var l = new List<MSScanType>();
                var vs = Enum.GetValues(typeof(MSScanType));
                foreach (MSScanType v in vs)
                {
                    if (MSScanType.NotSpecified == v) continue;
                    if (MSScanType.All == v) continue;
                    // Composite values are skipped so that only their parts are reported and the
                    // result has no overlapping entries.
                    if ((MSScanType.Light | MSScanType.Shared) == v) continue;
                    if ((MSScanType.All | MSScanType.Light | MSScanType.Shared) == v) continue;
                    // Adds v only when all of its bits are set in scanTypes.
                    if (v == (scanTypes & v)) l.Add(v);
                }
                return l.ToArray();
            }
        }

        #region CheckBeingAcquired
        /// <summary>
        /// Returns normally only when AcqData/contents.xml exists and its /Contents/AcqStatus text
        /// is exactly "2". A missing file, a missing node or any other value raises
        /// ApplicationCommandException.
        /// </summary>
        public static void CheckBeingAcquired(IStreamProvider streamProvider, string dir)
        {
            string contentsXmlPath = streamProvider.Combine(dir, "AcqData", "contents.xml");
            try
            {
                //check if contents.xml file exists.
                if (!streamProvider.FileExists(contentsXmlPath))
                {
                    throw new ApplicationCommandException(string.Format(CultureInfo.CurrentUICulture, Resources.Exp_FileNotExist, contentsXmlPath));
                }

                //load contents.xml file
                XPathDocument xpdoc;
                // FileShare.ReadWrite lets the file be read while another process still has it
                // open for writing. The stream can close right away because XPathDocument reads
                // all of it.
                using (var stream = streamProvider.Open(contentsXmlPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    xpdoc = new XPathDocument(stream);
                }
                var nav = xpdoc.CreateNavigator().SelectSingleNode("/Contents/AcqStatus");
                if (null == nav)
                {
                    throw new ApplicationCommandException(string.Format(CultureInfo.CurrentUICulture, Resources.Exp_FailedToReadFile, contentsXmlPath));
                }
                if ("2" != nav.Value)
                {
                    throw new ApplicationCommandException(string.Format(CultureInfo.CurrentUICulture, Resources.Exp_AcquisitionNotFinished, dir));
                }
            }
            catch (XmlException ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                // Malformed XML is wrapped so that callers see ApplicationCommandException.
                // Exceptions thrown inside the try are not XmlException and pass through
                // unwrapped.
                throw new ApplicationCommandException(string.Format(CultureInfo.CurrentUICulture, Resources.Exp_FailedToReadFile, contentsXmlPath), ex);
            }
        }
        #endregion
        #endregion

        #region Help menu
        #region IsModal
        /// <summary>
        /// WPF has no public flag for a window shown with ShowDialog, so this reads a private field
        /// by reflection. If the field is absent, the window is treated as not modal.
        /// </summary>
        public static bool IsModal(System.Windows.Window window)
        {
            FieldInfo fi = typeof(System.Windows.Window).GetField("_showingAsDialog", BindingFlags.NonPublic | BindingFlags.Instance);
            return null != fi && (bool)fi.GetValue(window); ;
        }
        #endregion
        #region GetParent
        /// <summary>
        /// Finds the window that should own a new dialog: the first modal WinForms form, then the
        /// first modal WPF window, and otherwise the handle supplied.
        /// </summary>
        public static IntPtr GetParent(IntPtr mainWindowHandle)
        {
            var form = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.Modal);
            if (form != null)
            {
                return form.Handle;
            }
            if (System.Windows.Application.Current != null)
            {
                var window = System.Windows.Application.Current.Windows.OfType<System.Windows.Window>().FirstOrDefault(IsModal);
                if (window != null)
                {
                    return new System.Windows.Interop.WindowInteropHelper(window).Handle;
                }
            }
            return mainWindowHandle;
        }
        #endregion
        #region VerifyUserForTimeout
        /// <summary>
        /// Shows a logon dialog in validation mode, owned by the current modal window, to re-check
        /// the signed-in user. Returns true only when the dialog closes with OK.
        /// </summary>
        public static bool VerifyUserForTimeout(ICompliance compliance, IntPtr mainWindowHandle)
        {
            IntPtr owner = GetParent(mainWindowHandle);

            IComplianceUI cui = compliance.GetUI<IComplianceUI>();
            Win32Window parentWindow = new Win32Window(owner);
            using (ILogonDialog dlg = cui.CreateLogonDialog())
            {
                dlg.ValidationMode = true;
                // Invalid credentials raise ComplianceException. The message is shown, and Cancel
                // keeps the dialog open for another try.
                dlg.Logon += delegate(object s, CancelEventArgs e)
                {
                    try
                    {
                        compliance.ValidateUser(dlg.User, dlg.Password);
                    }
                    catch (ComplianceException ex)
                    {
                        ShowMessage(parentWindow, ex.Message, null, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        e.Cancel = true;
                    }
                };
                // Cancelling asks whether to close the application; any answer other than Yes
                // keeps the dialog open.
                dlg.Cancel += delegate(object s, CancelEventArgs e)
                {
                    if (DialogResult.Yes != ShowMessage(parentWindow, Properties.Resources.Prompt_CloseApplication, null, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        e.Cancel = true;
                    }
                };
                return DialogResult.OK == dlg.ShowDialog(parentWindow);
            }
        }
        #endregion
        #endregion

        #region RegisterProduct
        /// <summary>
        /// Opens a fixed web address through the shell with UseShellExecute, which hands it to the
        /// default browser. The parent argument is not used.
        /// </summary>
        public static void RegisterProduct(IntPtr parent)
        {
            string url = "https://product-registration.example";
            var proc = new Process()
            {
                StartInfo = 
                {
                    FileName = url,
                    UseShellExecute = true
                }
            };
            proc.Start();
        }
        #endregion

        #region CopyFolder
        /// <summary>
        /// Creates the destination if needed, then recurses into each subfolder before copying this
        /// folder's files. Existing destination files are overwritten.
        /// </summary>
        public static void CopyFolder(IStreamProvider streamProvider, string source, string destination)
        {
            if (!streamProvider.FolderExists(destination))
            {
                streamProvider.CreateFolder(destination);
            }

            // Copy Folders recursively
            var folders = streamProvider.GetFolders(source, string.Empty);
            if (folders != null)
            {
                for (int i = 0; i < folders.Length; i++)
                {
                    var name = streamProvider.GetFileName(folders[i]);
                    Utilities.CopyFolder(streamProvider, folders[i], streamProvider.Combine(destination, name));
                }
            }

            // Copy Files
            var files = streamProvider.GetFiles(source, string.Empty);
            if (files != null)
            {
                for (int i = 0; i < files.Length; i++)
                {
                    var name = streamProvider.GetFileName(files[i]);
                    streamProvider.CopyFile(files[i], streamProvider.Combine(destination, name), true);
                }
            }
        }
        #endregion

        #region CheckMethodPathForSaveAs
        /// <summary>
        /// Forwards unchanged to the compliance helper of the same name.
        /// </summary>
        public static bool CheckMethodPathForSaveAs(ICompliance compliance, string currentPath, string newPath, string[] contentElements, out string existingFilePath)
        {
            return Compliance.Utils.CheckMethodPathForSaveAs(compliance, currentPath, newPath, contentElements, out existingFilePath);
        }
        #endregion

        #region Check Permission
        /// <summary>
        /// Unknowns checks view permission through its file service, and every other application
        /// type uses command permissions. The caller treats ComplianceException as a denial.
        /// </summary>
        static void DemandATViewPermission(ICompliance compliance, Compliance.ApplicationType apptype)
        {
            if (apptype == Compliance.ApplicationType.Unknowns)
            {
                compliance.UnknownsFileService.DemandPermission(PermissionNames.PermissionView);
            }
            else
            {
                compliance.CommandPermission.DemandPermission(PermissionNames.PermissionView);
            }
        }
        /// <summary>
        /// Uses the same routing by application type as DemandATViewPermission, but returns a bool
        /// instead of throwing.
        /// </summary>
        static bool HasPermission(ICompliance compliance, Compliance.ApplicationType apptype, string command)
        {
            if (Compliance.ApplicationType.Unknowns == apptype)
            {
                return compliance.UnknownsFileService.HasPermission(command);
            }
            else
            {
                return compliance.CommandPermission.HasPermission(command);
            }
        }
        #endregion

        #region ShowAuditTrailView
        /// <summary>
        /// Returns false when view permission is denied, after showing the reason. Otherwise
        /// returns true only when the window's ShowDialog returns true; false or null give false.
        /// parent must be non-null because its Handle becomes the WPF window owner.
        /// </summary>
        public static bool ShowAuditTrailView(ICompliance compliance, IAuditTrailFile iatf, IWin32Window parent, string appName, string dataPathName, string dataRevisionNumber, string dataAppVersion, Action actReviewed, Compliance.ApplicationType apptype)
        {
            var cp = compliance.CommandPermission;

            try
            {
                DemandATViewPermission(compliance, apptype);
            }
            catch (ComplianceException ex)
            {
                System.Diagnostics.Trace.WriteLine(ex, CatError);
                ShowExceptionMessage(parent, ex);
                return false;
            }

            // View is always granted at this point. Each further permission adds one flag, so a
            // user with Copy and Print gets View|Copy|Print.
            var p = Permission.View;

            if (HasPermission(compliance, apptype, PermissionNames.PermissionCopy))
            {
                p |= Permission.Copy;
            }

            if (HasPermission(compliance, apptype, PermissionNames.PermissionExport))
            {
                p |= Permission.Export;
            }

            if (HasPermission(compliance, apptype, PermissionNames.PermissionPrint))
            {
                p |= Permission.Print;
            }

            if (HasPermission(compliance, apptype, PermissionNames.PermissionReview))
            {
                p |= Permission.Review;
            }

            IProjectSettings settings = compliance.GetService<IProjectSettings>();
            IAuditTrailWindow window = AuditTrailWindowFactory.CreateWindow();
            new System.Windows.Interop.WindowInteropHelper(window.Window).Owner = parent.Handle;
            window.Permissions = p;
            window.SetAuditTrail(iatf);
            string fullname = compliance.UserFullName;
            if (string.IsNullOrEmpty(fullname))
            {
                fullname = compliance.UserName;
            }
            // With no project settings service, the project id is 0 and the project name is null.
            // Without a full name, the logon name is used.
            window.SetDefaultEntryForReview(compliance.UserName, fullname, compliance.ClientHostName, settings == null ? 0 : settings.CurrentProjectID.GetValueOrDefault(), settings != null ? settings.CurrentProjectName : null, appName, PatchNumberAttribute.GetFullVersionString(), dataPathName, dataRevisionNumber, dataAppVersion);

            if (actReviewed != null)
            {
                window.Reviewed += delegate(object s, EventArgs e)
                {
                    actReviewed();
                };
            }

            return true == window.ShowDialog();
        }
        #endregion

        #region SampleHasAuditTrail
        /// <summary>
        /// Reports whether Results/Quant/sample.audittrail.xml exists under the sample. An empty
        /// path or any exception gives false.
        /// </summary>
        public static bool SampleHasAuditTrail(ICompliance compliance, string samplePath)
        {
            if (string.IsNullOrEmpty(samplePath)) return false;

            try
            {
                var refrencedFile = compliance.DataStorage.Combine(samplePath, "Results", "Quant", "sample.audittrail.xml");
                IStreamProvider sp = compliance.DataStorage.StreamProvider;

                return sp.FileExists(refrencedFile);

            }
            catch { }
            return false;
        }
        #endregion
        #region ShowSampleAuditTrail
        /// <summary>
        /// Opens the sample's audit trail in a modal window. The stream is opened read-write only
        /// when review is allowed. When a review is saved, the file set is uploaded and the stream
        /// reopened. Every error is shown to the user rather than thrown.
        /// </summary>
        public static void ShowSampleAuditTrail(ICompliance compliance, IWin32Window parent, string samplePath)
        {
            ShowWaitCursor wcursor = new ShowWaitCursor();

            try
            {
                var appVersion = Compliance.Utils.GetNewAppVersion();

                string dataPathName = compliance.DataStorage.Combine(samplePath, "Results", "Quant", "sample.audittrail.xml");
                // For this storage mode the file is neither checked nor downloaded here. For other
                // modes a missing file shows a message and returns, and an existing one is
                // downloaded first.
                if (!compliance.DataStorage.IsOLSSForECM3x)
                {
                    if (!compliance.DataStorage.FileExists(dataPathName))
                    {
                        ShowMessage(parent, string.Format(CultureInfo.CurrentCulture, Resources.Exp_FileNotExist, dataPathName), null, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    compliance.DataStorage.DownloadFile(dataPathName);
                }

                var cp = compliance.CommandPermission;

                try
                {
                    cp.DemandPermission(PermissionNames.PermissionView);
                }
                catch (ComplianceException ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex, CatError);
                    ShowExceptionMessage(parent, ex);
                    return;
                }

                var p = Permission.View;
                bool review = false;

                if (cp.HasPermission(PermissionNames.PermissionCopy))
                {
                    p |= Permission.Copy;
                }

                if (cp.HasPermission(PermissionNames.PermissionExport))
                {
                    p |= Permission.Export;
                }

                if (cp.HasPermission(PermissionNames.PermissionPrint))
                {
                    p |= Permission.Print;
                }

                if (cp.HasPermission(PermissionNames.PermissionReview))
                {
                    // Review is not offered when the compliance name equals the ECM constant, even
                    // if the user holds the review permission.
                    if (ComplianceName.ComplianceName_ECM != compliance.Name)
                    {
                        p |= Permission.Review;
                        review = true;
                    }
                }

                string localpath = compliance.DataStorage.TranslateToLocalPath(dataPathName);
                IStreamProvider isp = compliance.DataStorage.StreamProvider;
                // FileShare.None keeps the audit trail locked against other openers while the
                // window is open.
                Stream stream = isp.Open(localpath, FileMode.Open, review ? FileAccess.ReadWrite : FileAccess.Read, FileShare.None);
                using (IAuditTrailFile iatf = AuditTrailService.AuditTrailService.Open(stream))
                {
                    var window = AuditTrailWindowFactory.CreateWindow();
                    window.Permissions = p;
                    window.SetAuditTrail(iatf);

                    string samplePathRevisionNumber = null;
                    if (!string.IsNullOrEmpty(samplePath))
                    {
                        string filesetPath = compliance.DataStorage.Combine(samplePath, ".fileset");
                        if (compliance.DataStorage.FileExists(filesetPath))
                        {
                            samplePathRevisionNumber = compliance.DataStorage.GetLatestRevisionNumber(filesetPath);
                        }
                    }

                    IProjectSettings settings = compliance.GetService<IProjectSettings>();
                    string fullname = compliance.UserFullName;
                    if (string.IsNullOrEmpty(fullname))
                    {
                        fullname = compliance.UserName;
                    }
                    window.SetDefaultEntryForReview(compliance.UserName, fullname, compliance.ClientHostName, settings == null ? 0 : settings.CurrentProjectID.GetValueOrDefault(), settings != null ? settings.CurrentProjectName : null, Compliance.Properties.Resources.Compliance_AppName_Quant, PatchNumberAttribute.GetFullVersionString(), samplePath, samplePathRevisionNumber, appVersion);
                    if (parent != null)
                    {
                        new System.Windows.Interop.WindowInteropHelper(window.Window).Owner = parent.Handle;
                    }
                    // The wait cursor is removed before the modal window appears, and set to null
                    // so the finally block does not dispose it again.
                    wcursor.Dispose();
                    wcursor = null;
                    if (review)
                    {
                        // After a review is saved, the handler releases the stream, uploads the
                        // whole file set and waits for every upload task. It then reopens the file
                        // read-write and hands the new stream back to the audit trail. The handler
                        // is attached only when review was granted.
                        window.Reviewed += delegate(object s, EventArgs e)
                        {
                            var fss = compliance.GetService<IFileSets>();
                            if (fss != null)
                            {
                                iatf.CloseStreamForUpload();
                                var tasks = fss.UploadFileSet(samplePath, null, false, appVersion, CancellationToken.None);
                                if (tasks != null)
                                {
                                    Task.WaitAll(tasks);
                                }

                                // re-open the sample.audittrail.xml to prevent a lock failure in case another
                                // method uses this audit trail afterwards
                                stream = isp.Open(localpath, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                                iatf.SetStreamAfterUpload(stream);
                            }
                        };
                    }

                    window.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                ShowExceptionMessage(parent, ex);
            }
            finally
            {
                if (wcursor != null)
                    wcursor.Dispose();
            }
        }
        #endregion

        #region CheckProjectPath
        /// <summary>
        /// Returns true when there is no project settings service or no current project path.
        /// Otherwise it sets projectPath and checks a case-insensitive prefix: with project
        /// D:\Proj, D:\proj\a.d passes and D:\Other fails. An empty path returns false, with
        /// projectPath null.
        /// </summary>
        public static bool CheckProjectPath(ICompliance compliance, string path, out string projectPath)
        {
            projectPath = null;
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            var ips = compliance.GetService<IProjectSettings>();
            if (ips != null)
            {
                if (!string.IsNullOrEmpty(ips.CurrentProjectPathName))
                {
                    projectPath = ips.CurrentProjectPathName;
                    return path.StartsWith(ips.CurrentProjectPathName, StringComparison.OrdinalIgnoreCase);
                }
            }

            return true;
        }
        #endregion

        #region PostProcessLogon
        /// <summary>
        /// Reports a logon failure on standard error or in a message box. ErrorMessage takes
        /// precedence over Exception, and when neither is set nothing is reported.
        /// </summary>
        public static void PostProcessLogon(IWin32Window window, string title, ILogonParameters parameters, bool console)
        {
            if (!string.IsNullOrEmpty(parameters.ErrorMessage))
            {
                if (console)
                {
                    Console.Error.WriteLine(Resources.Msg_Error, parameters.ErrorMessage);
                }
                else
                {
                    ShowMessage(window, parameters.ErrorMessage, title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else if (parameters.Exception != null)
            {
                if (console)
                {
                    Console.Error.WriteLine(Resources.Msg_Error, GetExceptionMessage(parameters.Exception));
                }
                else
                {
                    ShowExceptionMessage(window, parameters.Exception);
                }
            }
        }
        #endregion
    }
}
