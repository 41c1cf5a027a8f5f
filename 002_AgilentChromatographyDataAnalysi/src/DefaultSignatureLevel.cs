/*
 * Represents signature level 0 with an empty description; both values are fixed at construction
 * because the setters are private.
 */
using Agilent.Chromatography.DataAnalysis.SharedServices;

namespace Agilent.Chromatography.DataAnalysis.DefaultServices
{
    public class DefaultSignatureLevel : ISignatureLevel
    {
        public DefaultSignatureLevel()
        {
            Level = 0;
            Description = string.Empty;
        }

        public int Level { get; private set; }

        public string Description { get; private set; }
    }
}
