using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;

namespace CommandProcessorEx
{
    /// <summary>
    /// A custom CommandProcessor Datatype
    /// </summary>
    public class OBJ_SCALARMATRIX : OBJ_BASECLASS, ICPObjArraySupport
    {
        private double[,] pMatDat;

        public int NumRows
        {
            get
            {
                // A matrix whose storage was never allocated reports zero rows and zero columns
                // instead of throwing.
                if (pMatDat == null)
                    return 0;
                else
                    return pMatDat.GetUpperBound(0) + 1;
            }
        }
        public int NumColumns
        {
            get
            {
                if (pMatDat == null)
                    return 0;
                else
                    return pMatDat.GetUpperBound(1) + 1;
            }
        }

        public override string ToString()
        {
            int numRows = 0, numCols = 0; 
            if (pMatDat != null)
            {
                numRows = pMatDat.GetUpperBound(0) + 1;
                numCols = pMatDat.GetUpperBound(1) + 1;
            }
            return string.Format(Properties.Resources.IDS_MATRIX_DESC, numRows, numCols);
        }

        #region OBJECT OPERATIONS
        public static void OBJOP_CREATE(int m, int n, out OBJ_SCALARMATRIX objMatrix)
        {
            objMatrix = new OBJ_SCALARMATRIX();            

            // A dimension of zero throws. The instance is assigned to the out parameter before the
            // check, but the throw means the caller never receives it.
            if ((m == 0) || (n == 0))
            {
                throw new CommandProcessorException("ERR_CP_ZERO_LENGTH_ARRAY",
                string.Format(Properties.Resources.ERR_CP_ZERO_LENGTH_ARRAY, 98304));
            }
            objMatrix.pMatDat = new double[m, n];
        }

        public double this[int m, int n]
        {
            get
            {
                return pMatDat[m, n];
            }
            set
            {
                pMatDat[m, n] = value;
            }
        }

        public override void OBJOP_DUPLICATE(out OBJ_BASECLASS duplicateOfMatrix)
        {
            int nRows = this.NumRows;
            int nCols = this.NumColumns;

            // Rebuilding through OBJOP_CREATE throws if the source has no storage, because its
            // dimensions then read as 0.
            OBJOP_CREATE(nRows, nCols, out OBJ_SCALARMATRIX duplicate);

            for (int i = 0; i < nRows; i++)
            {
                for (int j = 0; j < nCols; j++)
                {
                    duplicate[i, j] = this[i, j];
                }
            }
            duplicateOfMatrix = duplicate;
        }

        /// <summary>
        /// Destroy the object instance
        /// </summary>
        public override void OBJOP_DESTROY() { }


        /// <summary>
        /// Provide access to the contents of the data within the Object Instance.
        /// </summary>
        /// <remarks>
        /// This is example code and is passing back a double array which needs
        /// to be deleted by the caller.
        /// </remarks>
        /// <param name="dArray">
        /// The resulting array of double data.
        /// </param>
        public void OBJOP_GETARRAYDATA(out double[] dArray)
        {
            int nRows = this.NumRows;
            int nCols = this.NumColumns;

            int offset = 0;

            // Flattened in row-major order: the element at [i, j] lands at i * NumColumns + j, so
            // a 2x3 matrix puts [1,0] at index 3.
            dArray = new double[nRows * nCols];

            for (int i = 0; i < nRows; i++)
            {
                for (int j = 0; j < nCols; j++)
                {
                    dArray[offset++] = this[i, j];
                }
            }
        }
        #endregion

        /// <summary>
        /// A string to provide the Client software with the name of our data type
        /// </summary>
        public static string OBJOP_GETCLASS()
        {
            return "Scalar Matrix";
        }
    }
}
