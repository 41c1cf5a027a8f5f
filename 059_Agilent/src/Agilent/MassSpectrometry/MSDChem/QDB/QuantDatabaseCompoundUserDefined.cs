namespace Agilent.MassSpectrometry.MSDChem.QDB
{
    /// <summary>The user-defined fields of a compound: text fields A1..A3 (1..3) and numbers N4..N9 (4..9).</summary>
    public enum QuantDatabaseCompoundUserDefined : ushort
    {
        QDB_A1 = 1, QDB_A2 = 2, QDB_A3 = 3, QDB_N4 = 4, QDB_N5 = 5, QDB_N6 = 6, QDB_N7 = 7, QDB_N8 = 8, QDB_N9 = 9
    }
}
