namespace Mathematics
{
    /// <summary>
    /// Describes the capabilities of a sequential  element used in a clustering algorithm.
    /// </summary>
    public interface IClusteringSequentialElement
    {
        /// <summary>
        /// Weight of the element within clustering.
        /// </summary>
        double Weight { get;}
        int DataDimension { get;}
        /// <summary>
        /// Reads one dimension, indexed from 0 up to DataDimension minus one.
        /// </summary>
        double GetData(int dimensionIndex);
    }
}
