using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Specifies per-feature API visibility.
    /// The global visibility can be overridden for types, methods and properties independently.
    /// </summary>
    /// <example>
    /// To be visible in the SDK you can write
    /// [SDKVisible(SDKVisibility.Public)]
    /// To be hidden you can write
    /// [SDKVisible(SDKVisibility.Private)]
    /// </example>
    public class SDKVisibleAttribute : Attribute
    {
        /// <summary>
        /// Mark a type, member or property as visible in a specific preprocessor context.
        /// </summary>
        public SDKVisibleAttribute()
        {
            // Without an argument the target is public.
            Visibility = SDKVisibility.Public;
        }

        /// <summary>
        /// Mark a type, member or property as visible in a specific preprocessor context.
        /// </summary>
        public SDKVisibleAttribute(SDKVisibility visibility)
        {
            Visibility = visibility;
        }

        /// <summary>
        /// Get the visibility.
        /// </summary>
        public SDKVisibility Visibility { get; private set; }
    }
}
