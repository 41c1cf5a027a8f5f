/*
 * Writes debug messages to Trace, and to the console when EnableConsoleOutput is set, but only for
 * calls whose Level is at or below MinLevel; with MinLevel 2, levels 1 and 2 are written and level
 * 3 is dropped. PRT with text prefixes the time, the thread name or its managed id padded to four
 * digits (7 gives 0007), and Source.
 */
namespace Agilent.MassSpectrometry.MSDChem
{
  using System;
  using System.Diagnostics;
  using System.Threading;

  public class dbg     // "debug"
  {
    public int    MinLevel;
    public string Source;
    public bool   EnableConsoleOutput;    

    public dbg(string source, int minLevel)
    {
      Source   = source;
      MinLevel = minLevel;
      EnableConsoleOutput = false;
    }
    public dbg(string source, int minLevel, bool enableConsoleOutput)
    {
      Source   = source;
      MinLevel = minLevel;
      EnableConsoleOutput = enableConsoleOutput;
    }

    #region Debug Print

    public void PRT(int Level, string s)
    {
      string ThreadName = Thread.CurrentThread.Name;
      if (String.IsNullOrEmpty(ThreadName))
      {
        ThreadName = String.Format("{0:D4}", Thread.CurrentThread.ManagedThreadId);
      }
      string Msg = DateTime.Now.ToLongTimeString() + " " + ThreadName + " " + Source + " " + s;
      
      if (Level <= this.MinLevel)
      {
        if (this.EnableConsoleOutput)
        {
            Console.WriteLine(Msg);
        }
        Trace.WriteLine(Msg);
      }
    }
    /// <summary>
    /// PRT with only a level and BL both write an empty line under the same level test.
    /// </summary>
    public void PRT(int Level)
    {
      if (Level <= this.MinLevel)
      {
        if (this.EnableConsoleOutput)
        {
            Console.WriteLine("");
        }
        Trace.WriteLine("");
      }
    }
    public void BL(int Level)
    {
      if (Level <= this.MinLevel)
      {
        if (this.EnableConsoleOutput)
        {
            Console.WriteLine("");
        }
        Trace.WriteLine("");
      }
    }

    public void Flush()
    {
      Trace.Flush();
    }
    #endregion
  }
}
