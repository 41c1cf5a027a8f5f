/*
 * Default project service: one fixed project, id 0 and named "Default", whose settings come from
 * the given Configuration or, when none is given, from the executable's per-user roaming-and-local
 * configuration. Both log methods write to the same event log, and disposing the project disposes
 * its settings.
 */
namespace Agilent.CyvaVik.Framework.Infrastructure.DefaultServices
{
   using System;
   using System.Configuration;

   using Common.Diagnostics;

   using Agilent.CyvaVik.Framework.Infrastructure.Services.Interfaces;

   public sealed class Project : IProject
   {
      private readonly ProjectSettings settings;
      private readonly EventLog eventLog = new EventLog();

      /// <summary>
      /// Callers outside the assembly reach the per-user configuration through the null passed
      /// here.
      /// </summary>
      public Project()
         : this(null)
      {
      }

      internal Project(Configuration configuration)
      {
         this.settings = new ProjectSettings(configuration
            ?? ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal));
      }

      public string Description
      {
         get
         {
            return "Default project";
         }
      }

      public int Id
      {
         get
         {
            return 0;
         }
      }

      public string Name
      {
         get
         {
            return "Default";
         }
      }

      public IProjectSettings Settings
      {
         get
         {
            return this.settings;
         }
      }

      public void Dispose()
      {
         this.Dispose(true);
         GC.SuppressFinalize(this);
      }

      public void LogMessage(EventLevel level, string message, string details, bool failSilent)
      {
         this.eventLog.LogMessage(level, message, details, failSilent);
      }

      /// <summary>
      /// Processing messages are not kept apart: they go through LogMessage into the same event
      /// log.
      /// </summary>
      public void LogProcessingMessage(EventLevel level, string message, string details, bool failSilent)
      {
         this.LogMessage(level, message, details, failSilent);
      }

      /// <summary>
      /// Only the settings object is disposed; the event log is left as it is.
      /// </summary>
      private void Dispose(bool disposing)
      {
         if (disposing)
         {
            this.settings.Dispose();
         }
      }
   }
}
