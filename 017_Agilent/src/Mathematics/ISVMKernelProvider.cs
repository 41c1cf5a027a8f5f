namespace Mathematics
{
    public interface ISVMKernelProvider
    {
        /// <summary>
        /// It is crucial that aVectors has more than 2 entries (i.e. the provided
        /// interface is still useful) and at least one of the provided entries is
        /// NOT Vector.Zero.
        /// </summary>
        void Initialize(Vector[] aVectors);

        /// <summary>
        /// To be used to normalize (e.g. in the SVM algorithm)
        /// </summary>
        double NormalizationFactor { get; }

        /// <summary>
        /// To be called in an order like K(0,0), K(0,1), K(1,1), K(0,2), K(1,2)
        /// special case:
        /// K(r,c) needs to be <= NormalizationFactor^2...
        /// </summary>
        double K(int i, int j);
    }
}
