/*
 * Gives static access to a Jet (.mdb) database of chemical formulas kept beside the executable,
 * for inserting rows and reading masses, counts and isomer data. The static constructor only
 * builds the connection, and Open must run before any query, because that is where the table
 * adapter and the shared command are bound to it. Every query method reuses the single static
 * command: it rewrites CommandText, reads all rows through a data reader and closes the reader
 * before returning, so calls must not overlap.
 */
using CompositionDB;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

namespace CompositionDB
{
    public class CompositionStorage
    {
        private const string DBName = "Composition0.mdb";
        private static CompositionDataSetTableAdapters.FormulasTableAdapter m_formulasTable;
        private static OleDbConnection m_connection;
        private static OleDbCommand m_command;

        #region Constructors
        /// <summary>
        /// Static constructor
        /// </summary>
        static CompositionStorage()
        {
            m_formulasTable = new CompositionDataSetTableAdapters.FormulasTableAdapter();
            m_command = new OleDbCommand();

            // The database path is the executable's folder plus DBName, so the file must sit next
            // to the program.
            string exePath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            string dbLocation = exePath + "\\" + DBName;

            try
            {
                m_connection =
                    new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + dbLocation);
            }
            catch
            {
                // If the connection cannot be built, the field is left null.
                m_connection = null;
            }
        }
        #endregion

        #region Methods

        public static void Open()
        {
            try
            {
                m_connection.Open();
            }
            catch
            {
                // On failure the connection is dropped and the adapter and command stay unbound.
                m_connection = null;
                return;
            }

            m_formulasTable.Connection = m_connection;
            // Replaces the unbound command from the static constructor with one tied to the open
            // connection.
            m_command = m_connection.CreateCommand();
        }

        public static void Close()
        {
            m_connection.Close();
        }

        public static void InsertFormula(string formula, double mass, int isomerCount, int tautomerGroupCount)
        {

            // A formula containing a comma is stored as not neutral-and-natural, e.g. "C6H6" gives
            // true and "C6H6,x" gives false.
            bool neutralAndNaturalOnly = !formula.Contains(",");

            m_formulasTable.Insert(formula, mass, isomerCount, tautomerGroupCount, neutralAndNaturalOnly);


        }

        public static bool FormulaExists(string formula)
        {

            // OLE DB binds "?" by position, so the parameter name added below plays no part in
            // matching.
            m_command.CommandText = "SELECT Formula FROM Formulas WHERE formula = ?";
            m_command.Parameters.Clear();
            m_command.Parameters.AddWithValue("@formula", (object)formula ?? string.Empty);

            OleDbDataReader reader = m_command.ExecuteReader();

            bool exists = false;
            while (reader.Read() == true)
            {
                string tempFormula = (string)reader["Formula"];

                // Each returned row is checked again with exact C# string equality, and only such
                // a match counts.
                if (tempFormula == formula)
                {
                    exists = true;
                    break;
                }
            }


            reader.Close();
            // Parameters are cleared so that the later parameterless queries on this shared
            // command do not carry a stale value.
            m_command.Parameters.Clear();

            return exists;

        }


        public static int GetFormulaCount(bool neutralAndNaturalOnly)
        {
            m_command.CommandText = "SELECT ID From Formulas";
            if (neutralAndNaturalOnly)
            {
                m_command.CommandText += " WHERE NeutralAndNatural = TRUE";
            }

            OleDbDataReader reader = m_command.ExecuteReader();


            int count = 0;


            // The count comes from reading every returned ID one by one.
            while (reader.Read() == true)
            {
                count++;


            }

            reader.Close();

            return count;
        }

        public static IList<double> GetMasses(bool neutralAndNaturalOnly)
        {
            m_command.CommandText = "SELECT Mass From Formulas";
            if (neutralAndNaturalOnly)
            {
                m_command.CommandText += " WHERE NeutralAndNatural = TRUE";
            }


            OleDbDataReader reader = m_command.ExecuteReader();

            // Starts with room for two million entries to avoid repeated growth, then trims the
            // spare capacity once all rows are read.
            List<double> masses = new List<double>(2000000);

            while (reader.Read() == true)
            {
                double mass = (double)reader["Mass"];

                masses.Add(mass);
            }

            reader.Close();

            masses.TrimExcess();

            return masses;
        }


        public static Dictionary<string, double> GetFormulaMasses(bool neutralAndNaturalOnly)
        {
            m_command.CommandText = "SELECT Formula, Mass From Formulas";
            if (neutralAndNaturalOnly)
            {
                m_command.CommandText += " WHERE NeutralAndNatural = TRUE";
            }

            OleDbDataReader reader = m_command.ExecuteReader();

            Dictionary<string, double> retVal = new Dictionary<string, double>(1000000);

            while (reader.Read() == true)
            {
                string formula = (string)reader["Formula"];
                double mass = (double)reader["Mass"];

                // If several rows share a formula, the mass from the first row read is kept.
                if(!retVal.ContainsKey(formula))
                    retVal.Add(formula, mass);
            }

            reader.Close();

            return retVal;
        }

        public static void GetIsomerAndTautomerInfo(string formula, out int isomerCount, out int tautomerGroupCount)
        {
            // Both outputs stay 0 when no row exactly matches the formula.
            isomerCount = 0;
            tautomerGroupCount = 0;

            m_command.CommandText = "SELECT * FROM Formulas WHERE Formula = ?";
            m_command.Parameters.Clear();
            m_command.Parameters.AddWithValue("@formula", (object)formula ?? string.Empty);

            OleDbDataReader reader = m_command.ExecuteReader();

            while (reader.Read() == true)
            {
                string tempFormula = (string)reader["Formula"];

                if (tempFormula != formula)
                    continue;

                isomerCount = (int)reader["IsomerCount"];
                tautomerGroupCount = (int)reader["TautomerGroupCount"];
                // Only the first exact match is used.
                break;


            }


            reader.Close();
            m_command.Parameters.Clear();
        }
        #endregion
    }
}
