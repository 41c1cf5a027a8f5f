/*
 * Default projects group: a flat group named "Projects" that owns one Project built from the given
 * Configuration and has no subgroups; disposing the group disposes that project.
 */
namespace Agilent.CyvaVik.Framework.Infrastructure.DefaultServices
{
   using System;
   using System.Collections.Generic;
   using System.Configuration;

   using Agilent.CyvaVik.Framework.Infrastructure.Services.Interfaces;

   internal sealed class ProjectsGroup : IProjectsGroup
   {
      private readonly Project project;

      internal ProjectsGroup(Configuration configuration)
      {
         this.project = new Project(configuration);
      }

      public string Description
      {
         get
         {
            return string.Empty;
         }
      }

      public IEnumerable<IProjectsGroup> Groups
      {
         get
         {
            // A new empty array on each read, so there is never a nested group to walk.
            return new ProjectsGroup[] { };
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
            return "Projects";
         }
      }

      public IEnumerable<IProject> Projects
      {
         get
         {
            // Each read builds a new one-element array, but it always holds the same Project
            // instance, so every caller shares its settings.
            return new Project[] { this.project };
         }
      }

      public void Dispose()
      {
         this.Dispose(true);
         GC.SuppressFinalize(this);
      }

      private void Dispose(bool disposing)
      {
         if (disposing)
         {
            this.project.Dispose();
         }
      }
   }
}
