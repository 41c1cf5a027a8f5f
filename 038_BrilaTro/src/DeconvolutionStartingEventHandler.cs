/*
 * Handler signature for the deconvolution-starting event, taking the sender and that event's
 * arguments.
 */
namespace BrilaTro
{
    public delegate void DeconvolutionStartingEventHandler(object sender, DeconvolutionStartingEventArgs args);
}
