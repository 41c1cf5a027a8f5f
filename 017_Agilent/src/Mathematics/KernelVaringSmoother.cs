namespace Mathematics
{
    /// <summary>
    /// This is a class that encapsulates a routine available in IgorPro as Smooth. The idea is to use a weighted
    /// smoother to smooth out high frequency noise in the data. We use statistical variance to try to work out where
    /// there should be discontinuities in the data. We then take a weighted average of the data using a kernel weighted
    /// function. This kernel function is between 99% and 100% in the middle and gradually falls off to zero at both
    /// ends. The appropriate values for the weighted average are then used to make sure that the weights sum to 1. We
    /// try to squeeze the kernel to a smaller and smaller width the closer we get to a discontinuity. This preserves
    /// edge detail. In the middle of a smooth area we are using an uninterrupted kernel which makes the smoothing as
    /// good as it can be. Sharp edges are, by definition, asmooth.
    /// </summary>
    public class KernelVaringSmoother
    {
        /// <summary>
        /// This is an interface that allows us to calculate a gaussian kernel. It also gives us enough information to
        /// create the Savitzky-Golay kernels. 
        /// </summary>
        [System.CLSCompliant(false)]
        public interface IKernelProvider
        {
            /// <summary>
            /// Get the kernel for a given data point and strength.
            /// </summary>
            /// <param name="dataIndex">The index of the data point the kernel is centred on.</param>
            /// <param name="strength">The scalar value to control the strength of the kernel.</param>
            /// <param name="kernelStartOffset">The position of the data point within the kernel.</param>
            /// <returns>An array of floats that are the weights. Ideally, they sum to 1.0, though that is not
            /// guaranteed.</returns>
            float[] GetKernel(int dataIndex, float strength, out ushort kernelStartOffset);

        }

        /// <summary>
        /// Try to smooth the array with a kernel weighed smoother.
        /// </summary>
        /// <param name="data">The data to smooth.</param>
        /// <param name="kernelProvider">This provides us with the kernel we want to smooth with.</param>
        /// <param name="strength">The strength of the smoother, three point zero is typical.</param>
        /// <returns>The smoothed data.</returns>
        [System.CLSCompliant(false)]
        public static float[] Smooth(float[] data, IKernelProvider kernelProvider, float strength)
        {
            // Each output point is a fresh weighted sum of the input, and the input array is never
            // modified, so every point sees unsmoothed neighbours.
            int count = data.Length;
            float[] smoothedData = new float[count];

            for (int point = 0; point < count; ++point)
            {
                ushort offset;
                // The provider may return a different kernel width per point; offset is the kernel
                // index that lines up with this point.
                float[] kernel = kernelProvider.GetKernel(point, strength, out offset);

                int startOffset = point - offset;
                // Near the ends the kernel is clipped to the data instead of padded, so weights
                // are not renormalised and edge values can be damped.
                if (startOffset < 0) { startOffset = 0; }
                // Last data index the kernel reaches: point 5, length 7, offset 3 gives 5 + 7 - 3
                // - 1 = 8.
                int endOffset = point + kernel.Length - offset - 1;
                if (endOffset >= count) { endOffset = count - 1; }

                float val = 0.0f;
                for (int i = startOffset; i <= endOffset; ++i)
                {
                    // Kernel index maps data index i back into the kernel: i = point - offset
                    // gives index 0.
                    val += data[i] * kernel[i - point + offset];
                }
                smoothedData[point] = val;
            }
            return smoothedData;
        }

    }
}
