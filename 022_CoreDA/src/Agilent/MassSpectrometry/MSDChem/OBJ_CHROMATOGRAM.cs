/*
 * Holds a list of Chromatogram signals and handles copying, linking, saving and loading them as a
 * group. OBJOP_DUPLICATE deep-copies each signal through the Chromatogram copy constructor.
 * OBJOP_MEMDUMP writes an XML tree of MSDChem-STORE, then Signals with a count, then one
 * chromatogram element per signal with a points attribute. OBJOP_UNPACKAGE walks that same layout
 * and rebuilds each signal by calling InitPut, SetNumPoints, PutData and FinPut in that order.
 * SwapGuts exchanges the signal entries of two objects.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Text;
using CoreDA.Properties;

namespace Agilent.MassSpectrometry.MSDChem
{
    /// OBJ_CHROMATOGRAM : Multiple chromatographic signals
    public class OBJ_CHROMATOGRAM : OBJ_BASECLASS
    {
        /// <summary>
        /// Used in UI as the name and ID elsewhere.
        /// </summary>
        /// <returns></returns>
        public static string OBJOP_GETCLASS()
        {
            return "Chromatogram";
        }

        /// <summary>
        /// Describes a single chromatogram that was captured by MHCP.
        /// Serves for UI support.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return DescribeChromatogram();
        }

        private string DescribeChromatogram()
        {
            string description = string.Empty;

            // One signal is described by its contents note, which stays empty if the entry is
            // null. Zero or several signals give the resource-formatted count, so three signals
            // yield the set-of-chromatograms text with 3.
            if (1 == pChromatograms.Count)
            {
                if (null != pChromatograms[0])
                    description = pChromatograms[0].GetContents();
            }
            else
                description = String.Format(CoreDA.Properties.Resources.IDS_SET_OF_CHROMATOGRAMS, pChromatograms.Count);

            return description;
        }

        /// Chromatogram class
        List<Chromatogram> m_pChromatograms;
        public List<Chromatogram> pChromatograms { get { return m_pChromatograms; } }

        public override void OBJOP_DUPLICATE(out OBJ_BASECLASS duplicate)
        {
            OBJ_CHROMATOGRAM newly;
            // Creating the object with zero signals leaves its list empty, so each copy is
            // appended rather than written over placeholder entries.
            OBJOP_CREATE(0, out newly);

            for (int i = 0; i < pChromatograms.Count; i++)
            {
                newly.m_pChromatograms.Add(new Chromatogram(pChromatograms[i]));
            }

            duplicate = newly;
        }

        public override void OBJOP_DESTROY() { }

        public static void OBJOP_CREATE(ushort iNumSignals, out OBJ_CHROMATOGRAM objChromatogram)
        {
            // Contraption to make it at least possible to 
            // create OBJ_CHROMATOGRAM objects with a 
            // chromatogram, without mucking with Chromatogram's default
            // constructor.
            objChromatogram = new OBJ_CHROMATOGRAM(iNumSignals);
        }
        /// <summary>
        /// This constructor is private so creation goes through OBJOP_CREATE. Each of the
        /// iNumSignals slots gets an empty Chromatogram that holds no data until FinPut runs on it.
        /// </summary>
        private OBJ_CHROMATOGRAM(ushort iNumSignals)
        {
            m_pChromatograms = new List<Chromatogram>(iNumSignals);

            for (int i = 0; i < iNumSignals; i++)
            {
                m_pChromatograms.Add(new Chromatogram());
            }
        }

        /// <summary>
        /// Associates any OBJ_BASECLASS child object with the chromatogram.
        /// </summary>
        /// <param name="obj"></param>
        public void OBJOP_LINKOBJ(OBJ_BASECLASS obj, int iWhichSignal)
        {
            // iWhichSignal is a zero-based index into the signal list, and an index outside the
            // list throws from the List indexer.
            m_pChromatograms[iWhichSignal].Link(obj);
        }

        public void OBJOP_UNLINKOBJ(OBJ_BASECLASS obj, int iWhichSignal)
        {
            // Nothing has been linked to this signal yet, so there is no list to remove from.
            if (null == m_pChromatograms[iWhichSignal].CPSubObjects)
                return;
            m_pChromatograms[iWhichSignal].CPSubObjects.Remove(obj);
        }

        // Dumps the contents of the object to an XML
        // file. Does not include subobjects.
        public void OBJOP_MEMDUMP(string fileName)
        {
            XmlWriter theXMLWriter = null;

            try
            {
                // Only an IOException raised while opening the file is turned into the
                // command-processor error. The text is encoded as UTF-16 through Encoding.Unicode.
                theXMLWriter = new XmlTextWriter(fileName, Encoding.Unicode);
            }
            catch (System.IO.IOException)
            {
                throw new CommandProcessorException("SYSERR_FILE_IO_FAILED", string.Format(Resources.SYSERR_FILE_IO_FAILED, fileName));
            }

            try
            {
                Int32 iNumSignals = m_pChromatograms.Count;

                theXMLWriter.WriteStartDocument();

                theXMLWriter.WriteStartElement("MSDChem-STORE");
                theXMLWriter.WriteAttributeString("signalType", "chromatogram");

                theXMLWriter.WriteStartElement("Signals");
                theXMLWriter.WriteAttributeString("count", iNumSignals.ToString());

                for (int iWhichSignal = 0; iWhichSignal < iNumSignals; iWhichSignal++)
                {
                    theXMLWriter.WriteStartElement("chromatogram");
                    // The points attribute is what OBJOP_UNPACKAGE later uses to decide how many d
                    // elements belong to this signal.
                    theXMLWriter.WriteAttributeString("points", m_pChromatograms[iWhichSignal].GetSize().ToString());

                    m_pChromatograms[iWhichSignal].StoreXML(theXMLWriter);

                    theXMLWriter.WriteEndElement();
                }

                // The first call closes Signals and the second closes MSDChem-STORE.
                theXMLWriter.WriteEndElement();
                theXMLWriter.WriteEndElement();

                theXMLWriter.WriteEndDocument();
            }
            finally
            {
                // Closing in finally releases the file even when StoreXML throws partway through a
                // signal.
                theXMLWriter.Close();
            }
            return;
        }

        public static void OBJOP_UNPACKAGE(out OBJ_CHROMATOGRAM objChromatogram, XmlReader reader, string version)
        {
            List<Chromatogram> chroms = new List<Chromatogram>();

            if (!reader.ReadToDescendant("Signals"))
            {
                throw new CommandProcessorException("IDS_DACOR_CANNOT_RESTORE", Resources.IDS_DACOR_CANNOT_RESTORE);
            }

            Int32 nChromatogram;
            // A missing or unparsable count leaves nChromatogram at 0, so the loop reads nothing
            // and an empty object is created.
            Int32.TryParse(reader.GetAttribute("count"), out nChromatogram);

            for (int whichChromatogram = 0; whichChromatogram < nChromatogram; whichChromatogram++)
            {
                // The first chromatogram is searched for among the descendants of Signals. Later
                // ones are found with ReadToFollowing, which scans forward in document order.
                if (!((0 == whichChromatogram) ? reader.ReadToDescendant("chromatogram") : reader.ReadToFollowing("chromatogram")))
                {
                    throw new CommandProcessorException("IDS_DACOR_CANNOT_RESTORE", Resources.IDS_DACOR_CANNOT_RESTORE);
                }

                Int32 nPointsInChromatogram;
                Int32.TryParse(reader.GetAttribute("points"), out nPointsInChromatogram);

                Chromatogram anElement = new Chromatogram();
                anElement.InitPut();
                // SetNumPoints creates the time and intensity lists that PutData appends to, and
                // InitPut makes the first value put count as a time. A capacity of 0 is only a
                // starting size, because the lists grow as points arrive.
                anElement.SetNumPoints(0);

                // Nodes are read until the declared number of "d" points has been found;
                // whitespace and other nodes are passed over.
                for (int wherePoint = 0; wherePoint < nPointsInChromatogram && reader.Read(); )
                {
                    if (XmlNodeType.Element == reader.NodeType && "d" == reader.Name)
                    {
                        wherePoint++;
                        double time, intensity;
                        // An x or y value that cannot be parsed is stored as 0.
                        double.TryParse(reader.GetAttribute("x"), out time);
                        double.TryParse(reader.GetAttribute("y"), out intensity);

                        // PutData alternates between time and intensity, so each pair must go in
                        // this order. For example, x=1.5 and y=200 add 1.5 to the time list and
                        // 200 to the intensity list.
                        anElement.PutData(time);
                        anElement.PutData(intensity);
                    }
                }

                // FinPut builds the chromatogram from both lists and then drops them.
                anElement.FinPut();
                chroms.Add(anElement);
            }

            // Since all the reading succeeded, 
            // we can create the data object
            OBJOP_CREATE((ushort)chroms.Count, out objChromatogram);

            for (int i = 0; i < chroms.Count; i++)
            {
                objChromatogram.m_pChromatograms[i] = chroms[i];
            }

            return;
        }

        internal void SwapGuts(OBJ_CHROMATOGRAM other)
        {
            int k;
            // Both lists are copied before clearing because each List object stays with its owner
            // and only the entries move. Afterward this object holds the other's former
            // chromatograms, and the other holds this object's.
            List<Chromatogram> tmp = new List<Chromatogram>();

            for (k = 0; k < other.m_pChromatograms.Count; k++)
            {
                tmp.Add(other.m_pChromatograms[k]);
            }

            List<Chromatogram> save = new List<Chromatogram>();
            for (k = 0; k < m_pChromatograms.Count; k++)
            {
                save.Add(m_pChromatograms[k]);
            }

            m_pChromatograms.Clear();
            other.m_pChromatograms.Clear();

            for (k = 0; k < save.Count; k++)
            {
                other.m_pChromatograms.Add(save[k]);
            }

            for (k = 0; k < tmp.Count; k++)
            {
                m_pChromatograms.Add(tmp[k]);
            }
        }
    } // End class OBJ_CHROMATOGRAM
}
