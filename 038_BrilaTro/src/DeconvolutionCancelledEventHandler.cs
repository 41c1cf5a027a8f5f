/*
 * Handler signature for the deconvolution-cancelled event, taking the sender and that event's
 * arguments.
 */
namespace BrilaTro
{
    public delegate void DeconvolutionCancelledEventHandler(object sender, DeconvolutionCancelledEventArgs args);
}
