/*
 * Declares a generic parameter holding a list value and a default list, with typed equality and
 * cloning.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface ICollectionParameter<T> : IParameter
    {
        ICoreList<T> Value { get; set; }
        ICoreList<T> DefaultValue { get; set; }

        bool Equals(ICollectionParameter<T> other);

        ICollectionParameter<T> Clone();
    }
}
