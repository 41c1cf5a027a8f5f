using System;
using System.Collections.Generic;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.Utilities
{
    /// <summary>
    /// Represents a link mode when 2 objects are linked to each other.
    /// </summary>
    public struct ObjectLinkMode
    {
        private readonly LinkMode linkMode;
        /// <summary>
        /// A default-constructed struct leaves this null; only the LinkMode constructor guarantees
        /// an empty list.
        /// </summary>
        private IEnumerable<Guid> existingTargets;
        /// <summary>
        /// Null means no existing source is set.
        /// </summary>
        private IObjectBaseType existingSource;

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectLinkMode"/> struct.
        /// </summary>
        /// <param name="linkMode">The link mode.</param>
        public ObjectLinkMode(LinkMode linkMode)
        {
            this.linkMode = linkMode;
            this.existingTargets = new List<Guid>();
            this.existingSource = null;
        }

        /// <summary>
        /// Gets the link mode.
        /// </summary>
        /// <value>
        /// The link mode.
        /// </value>
        public LinkMode LinkMode
        {
            get { return linkMode; }
        }

        /// <summary>
        /// Gets or sets the existing source.
        /// </summary>
        /// <value>
        /// The existing source.
        /// </value>
        public IObjectBaseType ExistingSource
        {
            get { return existingSource; }
            set { existingSource = value; }
        }

        /// <summary>
        /// Gets or sets the existing targets.
        /// </summary>
        /// <value>
        /// The existing targets.
        /// </value>
        public IEnumerable<Guid> ExistingTargets
        {
            get { return this.existingTargets; }
            // Being a struct, setters on a copy do not affect the original; the targets sequence
            // itself is shared by reference between copies.
            set { this.existingTargets = value; }
        }
    }
}
