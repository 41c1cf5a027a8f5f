/*
 * Handler signature for the deconvolution-step-done event, taking the sender and that event's
 * arguments.
 */
namespace BrilaTro
{
    public delegate void DeconvolutionStepDoneEventHandler(object sender, DeconvolutionStepDoneEventArgs args);
}
