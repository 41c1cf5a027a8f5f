/*
 * Event data with no fields; only the event itself and its sender carry meaning.
 */
using System;

namespace BrilaTro
{
    public class DeconvolutionCancelledEventArgs : EventArgs
    {
    }
}
