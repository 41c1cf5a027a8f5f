using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis {
    /// <summary>
    /// Application feature configuration.
    /// </summary>
    public interface IAppFeatureConfig {
        /// <summary>
        /// Determines whether the specified key is contained.
        /// </summary>
        /// <param name="keyString">The key string.</param>
        /// <returns>true if contained.</returns>
        bool Contains( string keyString );

        /// <summary>
        /// Gets the supported key strings.
        /// </summary>
        List<string> SupportedKeyStrings { get; }

        /// <summary>
        /// Adds a key.
        /// </summary>
        /// <param name="keyString">The key string.</param>
        /// <param name="initialState">The initial state.</param>
        /// <returns>The key code.</returns>
        IAppFeatureConfigKeyCode AddKey( string keyString, bool initialState );

        /// <summary>
        /// Adds a key combining simple keys.
        /// </summary>
        /// <param name="keyString">The key string.</param>
        /// <param name="simpleKeys">The simple keys.</param>
        /// <returns>The key code.</returns>
        IAppFeatureConfigKeyCode AddOrKey( string keyString, string[] simpleKeys );

        /// <summary>
        /// Sets the state of a key.
        /// </summary>
        /// <param name="keyString">The key string.</param>
        /// <param name="newState">The new state.</param>
        void SetKeyState( string keyString, bool newState );

        /// <summary>
        /// Determines whether the specified configuration tag is applicable.
        /// </summary>
        /// <param name="configTag">The configuration tag.</param>
        /// <returns>true if applicable.</returns>
        bool IsApplicable( string configTag );

        /// <summary>
        /// Determines whether the specified key code is applicable.
        /// </summary>
        /// <param name="keyCode">The key code.</param>
        /// <returns>true if applicable.</returns>
        bool IsApplicable( IAppFeatureConfigKeyCode keyCode );

        /// <summary>
        /// Gets the key string of a key code.
        /// </summary>
        /// <param name="keyCode">The key code.</param>
        /// <returns>The key string.</returns>
        string KeyString( IAppFeatureConfigKeyCode keyCode );

        /// <summary>
        /// Gets the key code of a key string.
        /// </summary>
        /// <param name="keyString">The key string.</param>
        /// <returns>The key code.</returns>
        IAppFeatureConfigKeyCode KeyCode( string keyString );

        /// <summary>
        /// Gets the last modification time.
        /// </summary>
        DateTime LastModificationTime { get; }
    }
}
