// Stand-in for the COM interface of the instrument-control system services utility.
namespace AGTPICSYSSERVICESLib
{
    public interface Utility
    {
        string GetSchemasDefaultFolder();
    }
}
