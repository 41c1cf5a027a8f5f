/*
 * Passes the first command-line argument, a results folder or .olax archive, to the translator.
 */
namespace CyvaVikTranslator
{
    public class Program
    {
        private static void Main(string[] args)
        {
            CyvaVikMsTranslator.TranslateData(args[0]);
        }
    }
}
