/*
 * Declares a cloneable element that reads and writes itself as XML and reports whether it is
 * valid.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    using System;
    using System.Xml;

    public interface ICollectionElement : ICloneable
    {
        void ReadXml(XmlReader reader);
        void WriteXml(XmlWriter writer);
        bool IsCollectionElementValid();
    }
}
