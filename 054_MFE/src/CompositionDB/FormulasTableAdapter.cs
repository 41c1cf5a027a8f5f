using System.Data.OleDb;

namespace CompositionDB.CompositionDataSetTableAdapters
{
	/// <summary>
	/// Table adapter of the Formulas table of the composition database (Composition0.mdb): inserts
	/// rows over the connection it is given.
	/// </summary>
	public class FormulasTableAdapter
	{
		public OleDbConnection Connection { get; set; }

		public int Insert(string formula, double mass, int isomerCount, int tautomerGroupCount, bool neutralAndNaturalOnly)
		{
			using (OleDbCommand command = Connection.CreateCommand())
			{
				command.CommandText = "INSERT INTO Formulas (Formula, Mass, IsomerCount, TautomerGroupCount, NeutralAndNaturalOnly) VALUES (?, ?, ?, ?, ?)";
				command.Parameters.AddWithValue("@Formula", formula);
				command.Parameters.AddWithValue("@Mass", mass);
				command.Parameters.AddWithValue("@IsomerCount", isomerCount);
				command.Parameters.AddWithValue("@TautomerGroupCount", tautomerGroupCount);
				command.Parameters.AddWithValue("@NeutralAndNaturalOnly", neutralAndNaturalOnly);
				return command.ExecuteNonQuery();
			}
		}
	}
}
