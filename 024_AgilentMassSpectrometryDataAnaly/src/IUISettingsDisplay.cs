using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{

    /// <summary>
    /// Summary description for IUISettingsDisplay.
    /// </summary>
    public interface IUISettingsDisplay
    {
        /// <summary>
        /// Gets the DataItem property of the IUISettingsDisplay object.
        /// </summary>
        IDataItem DataItem { get; }

        //- properties

        /// <summary>
        /// Return tooltip text to be used on run button.
        /// </summary>
        string RunButtonTooltip { get; }


        /// <summary>
        /// Returns the collection of values used to highlight/mark the MassList data.
        /// </summary>
        /// <returns>array of Int32</returns>
        /// <remarks>
        /// These values are simply the masses detected in a compound that is being mass confirmed.
        /// </remarks>
        int[] HighlightedData();


        /// <summary>
        /// DATA BROWSER (CASE STUDY) USE ONLY.
        /// Returns the enabled (true) / disabled (false) state of the specified button.
        /// </summary>
        /// <param name="button">button type to get enable state of</param>
        /// <returns>true if button enabled, false if button disabled.</returns>
        /// <remarks>
        /// For example to determine if the Sign button on the dialog window is enabled, call :
        /// isButtonEnabled = ButtonEnabled(atsButtonSign).
        /// </remarks>
        bool ButtonEnabled(ParamControlButtons button);


        /// <summary>
        /// DATA BROWSER (CASE STUDY) USE ONLY - Used for notifying run events to the user interface.
        /// Event is fired when a button on this edit control is pressed.
        /// </summary>
        event UISettingsButtonPressEventHandler ButtonPressedEvent;


        /// <summary>
        /// Pushes any values still held in the edit controls into the DataItem; call it before
        /// reading settings so pending edits are not lost.
        /// </summary>
        void FlushUserData();


        /// <summary>
        /// DATA BROWSER (CASE STUDY) USE ONLY.
        /// Sets selected button enabled/disabled.
        /// </summary>
        /// <param name="sender">Needed per standard event.</param>
        /// <param name="e">holder for the ControlButtons that where pressed.</param>
        /// <remarks>
        /// For example to enable the Sign button on the dialog window, call :
        /// isButtonEnabled = ButtonEnabled(atsButtonSign).
        /// </remarks>
        void OnButton_Click(object sender, UISettingsButtonPressEventArgs e);
    }
}
