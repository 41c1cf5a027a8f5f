/*
 * Convolves a data array with a kernel that may differ at each index, returning a new array and
 * leaving the input untouched.
 */
namespace Mathematics
{
    public class KernelVaringSmoother
    {
        public interface IKernelProvider
        {
            float[] GetKernel(int dataIndex, float strength, out ushort kernelStartOffset);
        }

        public static float[] Smooth(float[] data, IKernelProvider kernelProvider, float strength)
        {
            int dataLength = data.Length;

            float[] newData = new float[dataLength];

            for (int i = 0; i < dataLength; ++i)
            {
                ushort offsetInKernel;
                float[] kernel = kernelProvider.GetKernel(i, strength, out offsetInKernel);

                // kernel[offset] lines up with data[i]. The window is clipped to the array, and
                // clipped-off weights are dropped rather than renormalised. For example, with i=1,
                // offset 2 and length 5, data 0–3 use kernel entries 1–4.
                int startIndex = i - offsetInKernel;
                if (startIndex < 0)
                    startIndex = 0;

                int endIndex = i + kernel.Length - offsetInKernel - 1;
                if (endIndex >= dataLength)
                    endIndex = dataLength - 1;

                float newValue = 0.0f;
                for (int k = startIndex; k <= endIndex; k++)
                {
                    newValue += data[k] * kernel[k - i + offsetInKernel];
                }

                newData[i] = newValue;
            }

            return newData;
        }
    }
}
