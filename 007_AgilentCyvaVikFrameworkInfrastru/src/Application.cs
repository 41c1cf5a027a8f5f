/*
 * Default application service: holds settings built from the Configuration it is given and
 * forwards log messages to its own event log; disposing it disposes those settings.
 */
namespace Agilent.CyvaVik.Framework.Infrastructure.DefaultServices
{
   using System;
   using System.Configuration;

   using Common.Diagnostics;

   using Agilent.CyvaVik.Framework.Infrastructure.Services.Interfaces;

   internal sealed class Application : IApplication
   {
      private readonly ApplicationSettings settings;
      private readonly EventLog eventLog = new EventLog();

      /// <summary>
      /// The configuration is passed on unchanged; unlike Project, a null here gets no fallback to
      /// the per-user configuration.
      /// </summary>
      internal Application(Configuration configuration)
      {
         this.settings = new ApplicationSettings(configuration);
      }

      public ISettings Settings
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
      /// Only the settings are released; with disposing false nothing is done.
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
