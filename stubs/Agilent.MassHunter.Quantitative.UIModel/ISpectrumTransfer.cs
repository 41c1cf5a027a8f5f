// Stands in for the Quant UI model's spectrum transfer contract (a spectrum handed between the plots, the
// clipboard and the library tools): the points, the title and a copy.
namespace Agilent.MassHunter.Quantitative.UIModel
{
    public interface ISpectrumTransfer
    {
        string Title { get; set; }

        int Count { get; }

        double GetX(int index);

        double GetY(int index);

        ISpectrumTransfer Clone();
    }
}
