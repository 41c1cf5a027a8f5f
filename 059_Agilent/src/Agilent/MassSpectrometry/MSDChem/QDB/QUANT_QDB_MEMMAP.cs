using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Agilent.MassSpectrometry.MSDChem.QDB
{
    /// <summary>
    /// A quantitation database in memory: its environment and its compound entries. The file holds
    /// the class marker (0xFFFF, version, name), the environment, the entry count and the entries.
    /// </summary>
    public class QUANT_QDB_MEMMAP
    {
        const string ClassName = "QUANT_QDB_MEMMAP";

        public QUANT_ENVIRONMENT env = new QUANT_ENVIRONMENT();
        public List<QUANT_CPNDENTRY> dbRec = new List<QUANT_CPNDENTRY>();

        public int GetSizeInEntries()
        {
            return dbRec.Count;
        }

        /// <summary>The entry at the 0-based position, or null when there is none.</summary>
        public void GetCompoundNumber(int index, out QUANT_CPNDENTRY compound)
        {
            compound = index >= 0 && index < dbRec.Count ? dbRec[index] : null;
        }

        /// <summary>Inserts the compound at the 0-based position (appends past the end) and renumbers.</summary>
        public void InsertEntry(QUANT_CPNDENTRY compound, int index)
        {
            dbRec.Insert(Math.Max(0, Math.Min(index, dbRec.Count)), compound);
            Renumber();
        }

        /// <summary>Replaces the entry at the 0-based position; past the end it is appended.</summary>
        public void UpdateEntry(QUANT_CPNDENTRY compound, int index)
        {
            if (index >= 0 && index < dbRec.Count)
            {
                dbRec[index] = compound;
                Renumber();
            }
            else
            {
                InsertEntry(compound, dbRec.Count);
            }
        }

        public void DeleteEntry(int index)
        {
            if (index >= 0 && index < dbRec.Count)
            {
                dbRec.RemoveAt(index);
                Renumber();
            }
        }

        void Renumber()
        {
            for (int i = 0; i < dbRec.Count; i++)
            {
                dbRec[i].sequentialRecordNumber = (ushort)i;
            }
        }

        /// <summary>Clears the calibration levels first..last (0-based) of every compound.</summary>
        public void DeleteCalibLvlRange(int first, int last)
        {
            foreach (QUANT_CPNDENTRY compound in dbRec)
            {
                for (int level = Math.Max(first, 0); level <= last && level < compound.GetNumCalibLevels(); level++)
                {
                    compound.ClearLevelInfo(level);
                }
            }
        }

        /// <summary>
        /// The ISTD a compound is quantitated against: the nearest ISTD above it in the list, else
        /// the first ISTD of the database. False when the database has no ISTD.
        /// </summary>
        public bool GetRelatedIstdCpndNum(ushort compoundNumber, out ushort istdNumber)
        {
            istdNumber = ushort.MaxValue;
            for (int i = Math.Min(compoundNumber, dbRec.Count) - 1; i >= 0; i--)
            {
                if (dbRec[i].IsIstd)
                {
                    istdNumber = (ushort)i;
                    return true;
                }
            }
            int first = dbRec.FindIndex(c => c.IsIstd);
            if (first < 0)
            {
                return false;
            }
            istdNumber = (ushort)first;
            return true;
        }

        public void GetRelatedIstd(QUANT_CPNDENTRY compound, out QUANT_CPNDENTRY istd)
        {
            istd = null;
            int index = dbRec.IndexOf(compound);
            ushort istdNumber;
            if (compound != null && !compound.IsIstd && GetRelatedIstdCpndNum((ushort)(index < 0 ? dbRec.Count : index), out istdNumber))
            {
                istd = dbRec[istdNumber];
            }
        }

        /// <summary>True for a compound that is not an ISTD and has an ISTD to be quantitated against.</summary>
        public bool IsIstdAnalyte(QUANT_CPNDENTRY compound)
        {
            QUANT_CPNDENTRY istd;
            GetRelatedIstd(compound, out istd);
            return istd != null;
        }

        /// <summary>
        /// Moves current to the first compound of the kind (0 any, 1 time reference, 2 ISTD) at or
        /// after it (callers keep current one past the compound last got); current becomes count
        /// when there is none.
        /// </summary>
        public void GetNextCpnd(short count, short kind, ref short current)
        {
            for (int i = Math.Max((int)current, 0); i < Math.Min((int)count, dbRec.Count); i++)
            {
                QUANT_CPNDENTRY c = dbRec[i];
                if (kind == 0 || (kind == 1 && c.IsTimeReference) || (kind == 2 && c.istd_peak_ != -1 && c.istd_peak_ != 0))
                {
                    current = (short)i;
                    return;
                }
            }
            current = count;
        }

        /// <summary>
        /// Removes every compound (the caller has asked for confirmation with the warning text);
        /// true when the database is empty afterwards.
        /// </summary>
        public bool ClearCpnds(bool keepEnvironment, bool batchMode, string warning)
        {
            dbRec.Clear();
            return dbRec.Count == 0;
        }

        public void SetDbTimeStamp()
        {
            env.db_timestamp = DateTime.Now.ToString("ddd MMM dd HH:mm:ss yyyy", System.Globalization.CultureInfo.InvariantCulture);
        }

        public void StoreQuantDatabase(string fileName)
        {
            using (BinaryWriter bw = new BinaryWriter(new FileStream(fileName, FileMode.Create, FileAccess.Write), Encoding.Unicode))
            {
                bw.Write((ushort)0xFFFF);
                bw.Write((ushort)QDB.QDB_CURRENT_VERSION_NUMBER);
                bw.Write((ushort)ClassName.Length);
                bw.Write(Encoding.ASCII.GetBytes(ClassName));
                env.internalVersionNum = QDB.QDB_CURRENT_VERSION_NUMBER;
                env.Serialize(bw, QDB.QDB_CURRENT_VERSION_NUMBER);
                bw.Write(dbRec.Count);
                foreach (QUANT_CPNDENTRY compound in dbRec)
                {
                    compound.Serialize(bw, QDB.QDB_CURRENT_VERSION_NUMBER);
                }
            }
        }

        /// <summary>Reads a database written by StoreQuantDatabase; other files are refused.</summary>
        public void LoadQuantDatabase(string fileName)
        {
            using (BinaryReader br = new BinaryReader(new FileStream(fileName, FileMode.Open, FileAccess.Read), Encoding.Unicode))
            {
                if (br.ReadUInt16() != 0xFFFF)
                {
                    throw new InvalidDataException(string.Format("{0} is not a quantitation database.", fileName));
                }
                int version = br.ReadUInt16();
                string name = Encoding.ASCII.GetString(br.ReadBytes(br.ReadUInt16()));
                if (name != ClassName)
                {
                    throw new InvalidDataException(string.Format("{0} is not a quantitation database.", fileName));
                }
                QUANT_QDB_MEMMAP loaded = new QUANT_QDB_MEMMAP();
                loaded.env.Serialize(br, version);
                int count = br.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    QUANT_CPNDENTRY compound = new QUANT_CPNDENTRY();
                    compound.Serialize(br, version);
                    loaded.dbRec.Add(compound);
                }
                env = loaded.env;
                dbRec = loaded.dbRec;
                Renumber();
            }
        }
    }
}
