/*
 * Presents a flat group named Projects that holds one project, built from the given configuration,
 * and no subgroups; disposing the group disposes that project.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using Agilent.Chromatography.DataAnalysis.SharedServices;

namespace Agilent.Chromatography.DataAnalysis.DefaultServices
{
    internal sealed class ProjectsGroup : IProjectsGroup
    {
        private readonly Project project;

        internal ProjectsGroup(Configuration configuration)
        {
            project = new Project(configuration);
        }

        public string Description { get { return string.Empty; } }

        /// <summary>
        /// A fresh empty array on each call, since this group has no nested groups.
        /// </summary>
        public IEnumerable<IProjectsGroup> Groups { get { return new ProjectsGroup[0]; } }

        public int Id { get { return 0; } }

        public string Name { get { return "Projects"; } }

        /// <summary>
        /// Each call returns a new one-element array holding the same project, so taking the first
        /// item always yields it.
        /// </summary>
        public IEnumerable<IProject> Projects { get { return new[]{project}; } }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        private void Dispose(bool disposing)
        {
            if (disposing)
                project.Dispose();
        }
    }
}
