/*
 * Adds a compound identity to a scan element, reading the name, internal-standard flag and group
 * after the base class has parsed the shared parameters. When compoundName is absent, an alias
 * comes from a counter that all instances share under a lock, and InitCompoundIndex resets it.
 */
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public abstract class SingleCompoundScanElement : ScanElement, ISingleCompoundScanElement
    {
        private static int _compoundIndex = 0;
        private static object _objLock = new object();

        private string compoundName;
        private bool isISTD;
        private string compoundGroup;

        protected SingleCompoundScanElement(MSScanType scanType, XmlNode scanElementNode)
            : base(scanType, scanElementNode)
        {
            // Gather information.
            compoundName = GetElementText(scanElementNode, "compoundName");
            if (compoundName == null)
            {
                // Compound name will be missing in single-compound methods;
                // in that case generate an alias for the compound.
                lock (_objLock)
                {
                    // The post-increment uses the value before counting up, so after
                    // InitCompoundIndex the first alias is Compound_1, then Compound_2; before any
                    // reset the first is Compound_0.
                    compoundName = ("Compound_" + _compoundIndex++);
                } 
            }
            string isIsTDStr = GetElementText(scanElementNode, "isISTD");
            // bool.Parse accepts true or false in any letter case and throws on other text; a
            // missing element means false.
            isISTD = isIsTDStr != null ? bool.Parse(isIsTDStr) : false;
            string compoundGroupStr = GetElementText(scanElementNode, "compoundGroup");
            compoundGroup = compoundGroupStr ?? string.Empty;
        }

        public string CompoundName
        {
            get { return compoundName; }
        }

        public bool IsISTD
        {
            get { return isISTD; }
        }

        public string CompoundGroup
        {
            get { return compoundGroup; }
        }

        internal static void InitCompoundIndex() 
        {
            lock (_objLock)
            {
                _compoundIndex = 1;
            }
        }
    }
}
