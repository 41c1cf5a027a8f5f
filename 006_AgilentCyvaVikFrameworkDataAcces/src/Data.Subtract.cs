using Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Math;

namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	public sealed partial class Data
	{
		/// <summary>
		/// Subtracts the specified data object from the current object.
		/// </summary>
		/// <param name="dataToSubtract">The data to be subtracted.</param>
		public void Subtract(IData dataToSubtract)
		{
			var result = DataOperations.Sub(this, dataToSubtract);

			if (result == null)
			{
				throw new Exceptions.InconsistentDataException();
			}

			this.YValues = result.YValues;
		}
	}
}
