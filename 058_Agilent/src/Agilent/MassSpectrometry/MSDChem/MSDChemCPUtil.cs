using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassSpectrometry;
using CommandProcessorEx;

namespace Agilent.MassSpectrometry.MSDChem
{
    #region MSDChemCPUtil class

    /// <summary>
    /// Various utilities used by C# and CP.NET to perform various
    /// duties inside of CP.NET (watching variables, launching commands, 
    /// launching help, localizing files across country code, etc.).
    /// </summary>
    public class MSDChemCPUtil
    {
        #region delegates for async call and completion

        /// <summary>
        /// delegate that will be executed when the CP command is completed
        /// </summary>
        public delegate void CPThreadDone( object sender, CPThreadDoneEventArgs e );

        /// <summary>
        /// delegate that will be executed when a CP command crashes in C#
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void CPThreadCrashed( object sender, CPCrashedEventArgs e );

        /// <summary>
        /// class that encapsulates a thread that does CP command processing
        /// </summary>
        public class CPThread
        {
            #region fields
            /// <summary>
            /// Both events are raised on the worker thread, not on the caller's. Handlers that
            /// touch Windows Forms controls must marshal back to the UI thread themselves.
            /// </summary>
            internal event CPThreadCrashed CP_Crashed_Event;
            internal event CPThreadDone CP_Done_Event;
            #endregion

            #region Member variables
            /// <summary>
            /// Attributes for the CP.NET object, command processor and inner thread
            /// </summary>
            protected CommandProcessor m_cp;
            /// <summary>
            /// Created on the first Start and reused for every later command. Later Start calls
            /// only release the wait in DoExecuteCPCommand.
            /// </summary>
            protected System.Threading.Thread innerThread;

            #region variables for cp command

            /// <summary>
            /// custom delegate that executed after command completion
            /// </summary>
            private CPThreadDone prevCallback;

            /// <summary>
            /// command that executed in the thread
            /// </summary>
            protected string m_cpCommand = string.Empty;

            /// <summary>
            /// locale identifier with which cp should be executed, can be empty
            /// </summary>
            private string m_strLocaleIdentifier;

            /// <summary>
            /// custom delegate to be executed when the thread crashes
            /// </summary>
            private CPThreadCrashed prevCrashCallback;

            /// <summary>
            /// denotes if the thread is killed
            /// </summary>
            private Boolean m_bKilled;

            /// <summary>
            /// suspend resume event
            /// </summary>
            private System.Threading.ManualResetEvent suspendResumeEvent = new System.Threading.ManualResetEvent( false );

            /// <summary>
            /// app's thread logged in user
            /// </summary>
            private System.Security.Principal.IPrincipal appLoggedInUser;
            #endregion

            #endregion

            #region public interfaces
            /// <summary>
            /// constructor
            /// </summary>
            /// <param name="cp">command processor used for executing the cp command</param>
            /// <param name="strLocaleIdentifier">locale (culture info) that need to be used to execute the cp command,
            /// empty string is also OK</param>
            public CPThread( CommandProcessor cp, string strLocaleIdentifier )
            {
                // No thread is created here. The locale is applied when the first Start creates
                // the thread.
                m_cp = cp;
                m_strLocaleIdentifier = strLocaleIdentifier;
            }

            /// <summary>
            /// sets the callback
            /// </summary>
            internal void SetCallback( CPThreadDone completionCallback )
            {
                #region deregister the callback that was registered previously
                // Removing the earlier handler first keeps at most one completion callback from
                // this method attached. Passing null only detaches the old one.
                if( null != prevCallback )
                    CP_Done_Event -= prevCallback;
                #endregion

                #region set the new callback, if it is not null
                if( null != completionCallback )
                    CP_Done_Event += completionCallback;
                #endregion

                prevCallback = completionCallback;
            }

            /// <summary>
            /// sets the callback
            /// </summary>
            public void SetCrashCallback( CPThreadCrashed crashedCallback )
            {
                #region deregister the previous callback
                // Same rule as SetCallback: at most one crash callback from this method is
                // attached at a time.
                if( null != prevCrashCallback )
                    CP_Crashed_Event -= prevCrashCallback;
                #endregion

                #region register the callback
                if( null != crashedCallback )
                    CP_Crashed_Event += crashedCallback;
                #endregion

                prevCrashCallback = crashedCallback;
            }

            /// <summary>
            /// Sets the command to be executed
            /// </summary>
            internal void SetCommand( string strCommand )
            {
                // The worker reads this at the start of each pass, so it must be set before Start
                // releases the worker.
                m_cpCommand = strCommand;
            }
            #endregion

            #region private functions

            /// <summary>
            /// Worker loop. Each pass copies the principal captured in Start, runs m_cpCommand
            /// once, raises completion, then blocks until Start or Die sets the event. m_bKilled is
            /// only checked at the top of a pass.
            /// </summary>
            private void DoExecuteCPCommand()
            {
                while( true )
                {
                    if( m_bKilled ) break;

                    // set the thread's principal to the application's thread
                    // principal
                    System.Threading.Thread.CurrentPrincipal = appLoggedInUser;

                    try
                    {
                        // A CommandProcessorException is dropped without raising the crash event.
                        // Completion is still reported from the finally block.
                        m_cp.PerformCmd( m_cpCommand );
                    }
                    catch( CommandProcessorException ) { }
                    catch( Exception e )
                    {
                        // Other exceptions raise the crash event first. The continue still runs
                        // the finally block, so completion is raised and the wait happens before
                        // the next pass.
                        if( null != CP_Crashed_Event )
                            CP_Crashed_Event.Invoke( this, new CPCrashedEventArgs( e ) );
                        continue;
                    }
                    finally
                    {
                        if( null != CP_Done_Event )
                            CP_Done_Event.Invoke( this, new CPThreadDoneEventArgs( "dummy" ) );

                        // A Set that arrives while the command is still running is kept and
                        // releases this wait at once. The Reset re-arms the event for the next
                        // pass.
                        suspendResumeEvent.WaitOne();
                        suspendResumeEvent.Reset();
                    }
                }
            }
            #endregion

            #region methods used by callers from other projects

            /// <summary>
            /// The principal is captured on every call, so the next command runs as the user
            /// current at the latest Start.
            /// </summary>
            internal void Start()
            {
                // get the app thread's logged in user principal and copy it to this thread
                appLoggedInUser = System.Threading.Thread.CurrentPrincipal;

                if( null == innerThread )
                {
                    #region create and start the thread
                    innerThread = new System.Threading.Thread( DoExecuteCPCommand );

                    #region set the culture of the thread here
                    // Only CurrentUICulture is set, and only when the thread is created. Number
                    // and date formatting on the worker keep the default culture.
                    if( false == string.IsNullOrEmpty( m_strLocaleIdentifier ) )
                    {
                        try
                        {
                            // An unknown name throws CultureNotFoundException, which derives from
                            // ArgumentException. The thread then keeps its default UI culture.
                            innerThread.CurrentUICulture = System.Globalization.CultureInfo.CreateSpecificCulture(
                                m_strLocaleIdentifier );
                        }
                        catch( ArgumentException )
                        {
                            // invalid locale, just continue
                        }
                    }
                    #endregion

                    innerThread.Priority = System.Threading.ThreadPriority.BelowNormal;
                    // A background thread does not keep the process alive when the application
                    // exits.
                    innerThread.IsBackground = true;
                    // The apartment state must be set before Start, because SetApartmentState
                    // throws once the thread is running. STA is what COM and Forms calls made by
                    // commands expect.
                    innerThread.SetApartmentState( System.Threading.ApartmentState.STA );
                    innerThread.Name = @"CP.NET Command Processor";
                    innerThread.Start();
                    #endregion
                }
                else
                {
                    suspendResumeEvent.Set();
                }
            }

            /// <summary>
            /// The order matters: the flag first, then Set so that a blocked worker wakes and sees
            /// the flag, then Abort. Start must have been called first, because innerThread is null
            /// until then.
            /// </summary>
            public void Die()
            {
                m_bKilled = true;
                suspendResumeEvent.Set();
                innerThread.Abort();
            }
            #endregion
        }

        #endregion

        /// <summary>
        /// Function returns the grid placement in C# from CP.NET variables
        /// </summary>
        /// <param name="puntoDeOrigen">Point where the origin of the grid id displaced</param>
        /// <param name="cantidadDeEspacio">Spacing in the grid</param>
        static public void GetGadgetGridParameters(CommandProcessor cp, out Point puntoDeOrigen, out Size cantidadDeEspacio, out bool bAlign )
        {
            // Missing variables fall back to origin (6, 209), spacing 162 x 67 and no alignment.
            // The casts truncate, so 6.9 gives 6. Alignment is on for any positive value.
            double dValue;

            // get gridx and gridy
            puntoDeOrigen = new Point(
                cp.TryGetScalar( @"_GridOriginX", out dValue ) ? ((int)dValue) : 6,
                cp.TryGetScalar( @"_GridOriginY", out dValue ) ? ((int)dValue) : 209 );

            // get gridincx and gridincy
            cantidadDeEspacio = new Size(
                cp.TryGetScalar( @"_GridSpaceX", out dValue ) ? ((int)dValue) : 162,
                cp.TryGetScalar( @"_GridSpaceY", out dValue ) ? ((int)dValue) : 67 );

            // get gridalign
            bAlign = cp.TryGetScalar( @"_GridAlign", out dValue ) ? ( dValue > 0 ) : false;
        }


        /// <summary>
        /// Gets the name of the help file and returns _HELPPATH$ + the localized _HELPFILE$
        /// </summary>
        /// <param name="cp">Command Processor reference</param>
        /// <returns>Help File Path and Name</returns>
        static public string GetHelpPathName(CommandProcessor cp )
        {
            // build the help path name
            string strTemp;

            // get the help path and localize it
            cp.GetString( @"_HELPPATH$", out strTemp );

            string strHelpFileName;
            cp.GetString( @"_HELPFILE$", out strHelpFileName );

            // When nothing matches, GetLocalizedFile may show a message box before the exception
            // below is thrown.
            strHelpFileName = GetLocalizedFile( strTemp, strHelpFileName );

            // localize the help file
            if( string.IsNullOrEmpty( strHelpFileName ) ) 
            {
                throw new CommandProcessorException(
                    "IDS_HELP_FILE_MISSING",
                    global::MSDChemCPUtil.Properties.Resources.IDS_HELP_FILE_MISSING );
            }

            // return the help path joined with the localized help file name
            return System.IO.Path.Combine( strTemp, strHelpFileName );
        }

        /// <summary>
        /// Wha tis the help output subfolder for the current localized language?
        /// </summary>
        static private string LocalizedHelpContentSubfolderName
        {
            get
            {
                string localized;

                // LCID 1041 gives ja, 2052 gives zh and 1049 gives ru. Every other culture,
                // including English variants other than US, falls back to en.
                switch( System.Threading.Thread.CurrentThread.CurrentUICulture.LCID )
                {
                    case 1041:
                        localized = @"ja";
                        break;
                    case 2052:
                        localized = @"zh";
                        break;
                    case 1049:
                        localized = @"ru";
                        break;
                    case 1033: // English(US)
                    default: 
                        localized = @"en";
                        break;
                }

                return localized;
            }
        }

        static public string GetHTMLHelpPathName(CommandProcessor cp)
        {
            string strTemp;

            if (cp.TryGetString(@"_HELPPATH$", out strTemp))
                return strTemp;

            // Unlike GetHelpPathName, a missing _HELPPATH$ gives null instead of throwing.
            return null;
        }


        /// <summary>
        /// Localizes the file based on the MRU culture for the app thread
        /// This method is similar to standardgetarray, but leverages the new CultureInfo
        /// and language object in .NET that standardget could never get
        /// </summary>
        /// <param name="strPath">path of the file (in absolute path</param>
        /// <param name="strFile">the file whose path needs to be localized</param>
        /// <returns>Localized file (resouce culture) will be returned, null if it does not exist</returns>
        static public string GetLocalizedFile( string strPath, string strFile, bool showError = true )
        {
            #region parse the input data (localization prepends to the file name, not the path)
            // file name w/o extension
            string strFNWOE = System.IO.Path.GetFileNameWithoutExtension( strFile );
            // extension only
            string strExt = System.IO.Path.GetExtension( strFile );
            #endregion

            #region localize the help document
            // This uses the calling thread's UI culture, so on a CPThread with a locale the lookup
            // follows that locale. The first existing file wins. For Guide.chm under de-DE the
            // order is Guide-de-DE.chm, Guide-de.chm, Guide-deu.chm, Guide-DEU.chm, Guide-en.chm,
            // then Guide.chm. The result is the combined path, or null.
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentUICulture;

            // en-US: CommandReference-en-US.chm
            // en-UK: CommandReference-en-UK.chm
            string strLocalized = GetLocalizedFileName( culture.Name, strPath, strFNWOE, strExt, true );
            if( null == strLocalized )
            {
                // en-US: CommandReference-en.chm
                // en-UK: CommandReference-en.chm
                strLocalized = GetLocalizedFileName( culture.TwoLetterISOLanguageName, strPath, strFNWOE, strExt, true );
            }

            if( null == strLocalized )
            {
                // eng: CommandReference-eng.chm
                strLocalized = GetLocalizedFileName( culture.ThreeLetterISOLanguageName, strPath, strFNWOE, strExt, true );
            }

            if( null == strLocalized )
            {
                // enu: CommandReference-enu.chm
                strLocalized = GetLocalizedFileName( culture.ThreeLetterWindowsLanguageName, strPath, strFNWOE, strExt, true );
            }

            if( null == strLocalized )
            {
                // English is the fallback culture, do a file check on it
                strLocalized = GetLocalizedFileName( @"en", strPath, strFNWOE,
                    strExt, true );
            }

            if( null == strLocalized )
            {
                // use the file without any appended file locale identifier - PolyApp.CommandReference.chm
                strLocalized = GetLocalizedFileName( string.Empty, strPath, strFNWOE,
                    strExt, true );
            }

            // see if we located one
            if( null == strLocalized && showError )
            {
                // Shown only when every candidate is missing and showError is true. Callers
                // without a UI can pass false.
                MessageBox.Show( string.Format( global::MSDChemCPUtil.Properties.Resources.IDS_CANNOT_FIND_GLOBALIZED_FILE,
                    System.IO.Path.Combine( strPath, strFile ) ) );
            }
            #endregion

            // return the string
            return strLocalized;
        }

        /// <summary>
        /// Creates a localized file name and optionally appends a foldername - CommandReference-en-US.chm
        /// </summary>
        /// <param name="culture"></param>
        /// <param name="strDir"></param>
        /// <param name="FileName"></param>
        /// <param name="Extension"></param>
        /// <param name="checkExistence"></param>
        /// <returns></returns>
        static private string GetLocalizedFileName( string culture, string strDir, string FileName, string Extension, bool checkExistence )
        {
            // build the file name
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append( FileName );

            // An empty culture adds no suffix. The invariant culture's Name is empty, so its first
            // try is the plain file name.
            if( string.Empty != culture )
            {
                sb.Append( @"-" );
                sb.Append( culture );
            }

            sb.Append( Extension );

            // transform to a string
            string strLocalizedFileName = sb.ToString();

            // create full path (if any)
            string strLocFile;
            // A null folder leaves the name relative to the current directory.
            if( null != strDir )
                strLocFile = System.IO.Path.Combine( strDir, strLocalizedFileName );
            else strLocFile = strLocalizedFileName;

            // see if we are telling the caller not to also check the file's existence
            if( !checkExistence ) return strLocFile;

            // check to see if we can use this file as-is
            if( System.IO.File.Exists( strLocFile ) ) return strLocFile;
            else return null;
        }
        #region MethodDir

        /// <summary>
        /// Gets the method directory from a Command Processor reference which includes
        /// the _METHPATH$ and _METHFILE$ objects.  These path objects are ALWAYS valid
        /// since there is always a default method and path.
        /// </summary>
        /// <param name="cp">Command Processor reference</param>
        /// <returns>Method directory path and name</returns>
        static public string GetMethodDir(CommandProcessor cp)
        {
            string strSourcePath;
            string strSourceFile;

            // get the 2 strings, source path, source file
            cp.GetString(@"_METHPATH$", out strSourcePath);
            cp.GetString(@"_METHFILE$", out strSourceFile);

            // Path.Combine throws ArgumentNullException if either string is null, so both
            // variables must exist.
            return Path.Combine(strSourcePath, strSourceFile);
        }

        #endregion

        #region Method Changed

        /// <summary>
        /// Sets _METHSTATE to true
        /// </summary>
        /// <param name="cp">Command PrRIcessor reference</param>
        static public void MethodChanged(CommandProcessor cp)
        {
            // 1 marks the method as changed.
            cp.SetScalar(@"_METHSTATE", 1);
        }

        public const string CPVar_DirtySequence_Flag = "SLT_EDIT_STATE";

        #endregion


        #region Executing CP Command

        /// <summary>
        /// Execute a command on the command processor thread.
        /// the callback is executed after the cp command completion.
        /// The locale identifier will be cached in the created thread.
        /// The executing cp command will treat it as the thread's locale
        /// identifier.
        /// </summary>
        /// <param name="command">command to execute</param>
        /// <param name="cpThread">command processor thread created earlier</param>
        static public void ExecuteCPCommand( string command,
            CPThread cpThread )
        {
            // A null thread makes the call do nothing. The callback is cleared first so that a
            // completion handler from an earlier call does not fire for this command.
            if( null != cpThread )
            {
                // set a null callback, as we would not like to use a previously used callback
                cpThread.SetCallback( null );

                // execute a command
                cpThread.SetCommand( command );
                cpThread.Start();
            }
        }

        /// <summary>
        /// Execute a command on the command processor thread.
        /// the callback is executed after the cp command completion.
        /// The locale identifier will be cached in the created thread.
        /// The executing cp command will treat it as the thread's locale
        /// identifier.
        /// </summary>
        /// <param name="command">command to execute</param>
        /// <param name="cpThread">command processor thread</param>
        /// <param name="callback">
        /// callback function that has to be called when the cp command finishes execution
        /// </param>
        static public void ExecuteCPCommand( string command,
            CPThread cpThread,
            CPThreadDone callback )
        {
            // A null callback here keeps the previously set completion handler, unlike the
            // overload above. The crash callback is never touched by either overload.
            if( null != cpThread )
            {
                // set the callback
                if( null != callback )
                    cpThread.SetCallback( callback );

                // execute a command
                cpThread.SetCommand( command );
                cpThread.Start();
            }
        }
        #endregion

        #region Utility functions for CP.NET

        /// <summary>
        /// Returns the value of a variable between the 
        /// high and low limits specified by the default
        /// value.  If the value is below the low limit or
        /// above the high limit or the variable doesn't
        /// exist, then the result will be the default value.
        /// </summary>
        /// <param name="pCP">CP object</param>
        /// <param name="pVarName">Name of the variable</param>
        /// <param name="LowLimit">Low value</param>
        /// <param name="HiLimit">Hi limit</param>
        /// <param name="DefValue">Default value</param>
        /// <returns>A legal scalar value (or the default)</returns>
        static public int GetLongFromCP(CommandProcessor pCP, string pVarName, int LowLimit, int HiLimit,
            int DefValue)
        {
            // The value is rounded and then range-checked. For example, 2.6 within 0..5 gives 3
            // and 7 gives DefValue. DefValue itself is not checked against the limits.
            double scalarWeKnowIsInteger;
            int result;

            if (!pCP.TryGetScalar(pVarName, out scalarWeKnowIsInteger))
                result = DefValue;
            else
                result = (int)Math.Round(scalarWeKnowIsInteger);

            if (result < LowLimit || result > HiLimit)
                result = DefValue;

            return result;
        }


        /// <summary>
        /// determines is MSD ChemStation Data Analysis choosen.
        /// </summary>
        /// <param name="cp">Command processor</param>
        static public bool MSDChemStationDataAnalysisChosen(CommandProcessor cp)
        {
            // A missing _UseClassicDA or a value outside 0..1 falls back to 1, so the classic
            // analysis is chosen by default.
            int result = MSDChemCPUtil.GetLongFromCP(cp, @"_UseClassicDA", 0, 1, 1);
            return (1 == result);
        }

        /// <summary>
        /// determines is new Mass Hunter Data Analysis selected.
        /// </summary>
        /// <param name="cp">Command processor</param>
        static public bool MassHunterDataAnalysisChosen(CommandProcessor cp)
        {
            return !(MSDChemStationDataAnalysisChosen(cp));
        }

        /// <summary>
        /// Translates a font ID into a font string via CP.NET guard variable expansion
        /// Guard variables look like this:
        ///   _CASEUSERx$ (where x equals the guard variable #)
        /// </summary>
        static private ushort TranslateFontId(CommandProcessor cp, string pID, out string pValue)
        {
            // Returns 1 when found and 0 otherwise. On a miss pValue is empty.
            if (cp.TryGetString(pID, out pValue))
                return 1;
            else
            {
                pValue = String.Empty;
                return 0;
            }
        }


        /// <summary>
        /// Field order is face,height,escapement,weight. For example, "Arial,12,0,700" gives face
        /// Arial, height 12, escapement 0, weight 700. Missing or unparsable numbers stay 0, and
        /// the face name is not trimmed.
        /// </summary>
        static private void ScanFontString(
        string strFontDescriptionString,
        out string strFontFaceName,
        out int i32fontWeight,
        out int i32fontHeight,
        out int i32fontEscapement )
        {
            // clear font info
            strFontFaceName = string.Empty;
            i32fontWeight = 0;
            i32fontHeight = 0;
            i32fontEscapement = 0;

            // split the string
            string[] SingleFontAttributes = strFontDescriptionString.Split( ',' );
            if( null == SingleFontAttributes ) return;

            // check  font name
            if( 1 <= SingleFontAttributes.Length )
                strFontFaceName = SingleFontAttributes[0];
            else return;

            // check for font height
            if( 2 <= SingleFontAttributes.Length )
                int.TryParse( SingleFontAttributes[1], out i32fontHeight );
            else return;

            // check for font escapement
            if( 3 <= SingleFontAttributes.Length )
                int.TryParse( SingleFontAttributes[2], out i32fontEscapement );
            else return;

            // check for font weight
            if( 4 <= SingleFontAttributes.Length )
                int.TryParse( SingleFontAttributes[3], out i32fontWeight );
        }

        /// <summary>
        /// Reads the font information based upon the guard variable expansion
        /// </summary>
        /// <returns>1 when the font id was found, 0 otherwise</returns>
        static public int GetUserFontInfo(
            CommandProcessor cp,
            string strUserFontId,
            out string strFontFaceName,
            out int strFontWeight,
            out int strFontHeight,
            out int strFontEscapement )
        {
            string strFont= string.Empty;
            strFontFaceName = string.Empty;
            strFontWeight= 0;
            strFontHeight= 0;
            strFontEscapement = 0;

            int ret = TranslateFontId( cp, strUserFontId, out strFont );

            // Parsed only when the id exists. Otherwise every output keeps its cleared value.
            if( 1 == ret ) ScanFontString( strFont, out strFontFaceName, out strFontWeight, out strFontHeight,
                out strFontEscapement );

            return ret;
        }
        #endregion

        #region Switched user of record
        /// <summary>
        /// returns the user name of the user who last logged in
        /// </summary>
        /// <returns></returns>
        public static string GetSwitchedUserOfRecord( CommandProcessor cp )
        {
            string strAnswer;
            // A missing variable gives null, which callers can tell apart from an empty user name.
            if( !cp.TryGetString( @"SWITCHEDUSER", out strAnswer ) )
                strAnswer = null;

            return strAnswer;
        }

        /// <summary>
        /// sets the user name of the user who last logged in
        /// </summary>
        /// <param name="cp"></param>
        /// <param name="strUserOfRecord"></param>
        public static void SetSwitchedUserOfRecord( CommandProcessor cp, string strUserOfRecord )
        {
            cp.SetString( @"SWITCHEDUSER", strUserOfRecord );
        }
        #endregion

        #region Utility to stuff DateTime components and then UTC offset - Theory is to prevent any future DateTime calculation
        /// <summary>
        /// C# utility to stuff DateTime information into a _hyd variable for use by CP.NET macros to read.
        /// Only DateTime components are stuffed - no date calculation of any kind (except for UTC offset).
        /// Set cpVariableName to "_hyd.XXXX", where XXXX indicates method start time, injection time (current time),
        /// if this is the current offset, etc.
        /// </summary>
        /// <param name="cp"></param>
        /// <param name="dtNowLocal"></param>
        /// <param name="strCPVariableName"></param>
        public static void SetTimeComponents( CommandProcessor cp, DateTime dtNowLocal, string strCPVariableName )
        {
            // ToUniversalTime treats an Unspecified kind as local. A value that is already Utc is
            // returned unchanged, which makes the offset 0.
            DateTime dtNowUTC = dtNowLocal.ToUniversalTime();
            OBJ_SCALARARRAY vArray;
            // Layout: elements 0–6 hold the UTC year, month, day, hour, minute, second and
            // millisecond, elements 7–13 hold the same for local time, and element 14 holds the
            // offset in hours.
            OBJ_SCALARARRAY.OBJOP_CREATE( 15, out vArray );
            vArray[0] = dtNowUTC.Year;
            vArray[1] = dtNowUTC.Month;
            vArray[2] = dtNowUTC.Day;
            vArray[3] = dtNowUTC.Hour;
            vArray[4] = dtNowUTC.Minute;
            vArray[5] = dtNowUTC.Second;
            vArray[6] = dtNowUTC.Millisecond;
            vArray[7] = dtNowLocal.Year;
            vArray[8] = dtNowLocal.Month;
            vArray[9] = dtNowLocal.Day;
            vArray[10] = dtNowLocal.Hour;
            vArray[11] = dtNowLocal.Minute;
            vArray[12] = dtNowLocal.Second;
            vArray[13] = dtNowLocal.Millisecond;
            TimeSpan timespanOffset = dtNowLocal - dtNowUTC;
            // For UTC+5:30 this gives 5 + 30/60 = 5.5. For UTC-3:30 both parts are negative: -3 -
            // 0.5 = -3.5. Seconds of the offset are dropped.
            vArray[14] = timespanOffset.Hours + (timespanOffset.Minutes / 60.0);
            cp.SetObject( strCPVariableName, vArray );
        }

        #endregion
        #region Utility functions for checking if various hardware exist

        static public bool IsGCBarcodeReaderAvailable( CommandProcessor cp )
        {
            double result = 0;
            cp.TryGetScalar( @"_isGCBCR", out result );

            // Only exactly 1.0 counts as present here. The Configured checks below accept anything
            // that rounds to non-zero.
            return (1.0 == result);
        }

        static public bool IsHeadspaceBarcodeReaderAvailable( CommandProcessor cp )
        {
            double result;
            cp.TryGetScalar( @"_isHSBCR", out result );

            return (1.0 == result);
        }

        static public bool IsPALBarcodeReaderAvailable( CommandProcessor cp )
        {
            double result;
            cp.TryGetScalar( @"_isCTCBCR", out result );

            return (1.0 == result);
        }

        static public bool IsHeadspaceConfigured( CommandProcessor cp )
        {
            double result;
            cp.TryGetScalar( @"_isHS", out result );
            // For example, 0.4 rounds to 0 and gives false, while 0.6 or -1 gives true.
            int truncResult = (int)Math.Round( result );

            return (0 != truncResult);
        }

        static public bool IsPALSamplerConfigured( CommandProcessor cp )
        {
            double result;
            cp.TryGetScalar( @"_isCTC", out result );
            int truncResult = (int)Math.Round( result );

            return (0 != truncResult);
        }

        #endregion

        #region Functions for extracting sequence and xml lines from variables set by sequence table gadget

        /// <summary>
        /// Returns the last locked sequence line, or the default when it is not set
        /// </summary>
        /// <param name="cp"></param>
        /// <returns></returns>
        static public int GetSamplerLastLockedLine( CommandProcessor cp, int iDefault )
        {
            double result;
            cp.TryGetScalar( @"_seqlineEdit", out result );

            // A stored 0 counts as unset and gives iDefault.
            if( 0.0 != result )
                return (int)Math.Round( result );
            else return iDefault;
        }

        /// <summary>
        /// Zero based
        /// </summary>
        /// <param name="cp"></param>
        /// <returns></returns>
        static public int GetSamplerPositionAndRunLine0Based( CommandProcessor cp )
        {
            double result;
            cp.TryGetScalar( @"_xmlline", out result );

            // The stored line is one-based: 3 gives 2. Both 0 and 1 give 0.
            if( 0.0 != result )
                return (int)Math.Round( result ) - 1;
            else return 0;
        }

        static public string GetMethodPath( CommandProcessor cp )
        {
            string strmethPath;
            // Unlike GetMethodDir, this does not throw on a missing variable. It returns whatever
            // TryGetString leaves in the out parameter.
            cp.TryGetString( @"_METHPATH$", out strmethPath );

            return strmethPath;
        }

        static public string GetSequenceFileName( CommandProcessor cp )
        {
            string seqPath, seqFile;

            cp.GetString( @"_SEQPATH$", out seqPath );
            cp.GetString( @"_SEQFILE$", out seqFile );

            seqPath = System.IO.Path.Combine( seqPath, seqFile );

            return seqPath;
        }
        #endregion
    }

    #endregion
}
