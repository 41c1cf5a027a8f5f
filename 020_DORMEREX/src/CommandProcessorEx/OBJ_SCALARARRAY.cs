using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;

namespace CommandProcessorEx
{
    /// <summary>
    /// A custom CommandProcessor Datatype
    /// </summary>
    public class OBJ_SCALARARRAY : OBJ_BASECLASS, ICPObjArraySupport
    {
        /// <summary>
        /// Null until OBJOP_CREATE allocates it; an instance built any other way throws on
        /// nElements and on indexing.
        /// </summary>
        private double[] pVector;

        public int nElements
        {
            get
            {
                return pVector.Length;
            }
        }
        public override string ToString()
        {
            return string.Format(Properties.Resources.IDS_OBJECT_SCALAR_ARRAY_DESCRIPTION, nElements);
        }

        #region OBJECT OPERATIONS

        /// <summary>
        /// A count of zero gives an empty array; a negative count throws from the array allocation.
        /// </summary>
        public static void OBJOP_CREATE(int nElements, out OBJ_SCALARARRAY p2)
        {
            p2 = new OBJ_SCALARARRAY();
            p2.pVector = new double[nElements];
        }

        public double this[int index]
        {
            get
            {
                return pVector[index];
            }
            set
            {
                pVector[index] = value;
            }
        }

        /// <summary>
        /// Element-by-element copy, so the duplicate never shares its storage with the original.
        /// </summary>
        public override void OBJOP_DUPLICATE(out OBJ_BASECLASS pDuplicate)
        {
            OBJOP_CREATE(this.nElements, out OBJ_SCALARARRAY result); 

            for (int i = 0; i < this.nElements; ++i )
            {
                result[i] = this[i];
            }
            pDuplicate = result; 
        }

         /// <summary>
        /// Destroy the object instance
        /// </summary>
        public override void OBJOP_DESTROY()
        {
            // well, nothing to do.
        }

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
            // A fresh array each call, so changes to it do not reach the object.
            dArray = new double[this.nElements];

            for (int i = 0; i < this.nElements; ++i)
            {
                dArray[i] = this[i];
            }
        }
        #endregion


        #region BINARY OPERATIONS
        /// <summary>
        /// Add a pair of arrays together and return the sum.
        /// </summary>
        /// <param name="operand1">the first operand</param>
        /// <param name="operand2">the second operand</param>
        /// <param name="cpResult">the sum of the array addition</param>
        /// <exception cref="CommandProcessorException">
        /// Thrown if the array operand lengths are not the same.
        /// </exception>
        public static void ScalarArrayAdd(CCpClient cpClient, OBJ_BASECLASS operand1, OBJ_BASECLASS operand2, out OBJ_BASECLASS cpResult)
        {
            // The as casts yield null for other types, which then fails at the nElements check
            // with a null reference rather than a command-processor error.
            OBJ_SCALARARRAY obj1 = operand1 as OBJ_SCALARARRAY;
            OBJ_SCALARARRAY obj2 = operand2 as OBJ_SCALARARRAY;

            if (obj1.nElements != obj2.nElements)
            { // They must be the same size! Throw CP exception.
                // Mismatched lengths are reported as a command-processor error instead of adding
                // the shorter overlap.
                throw new CommandProcessorException("ERR_CP_DIFF_ARRAY_LENGTH", Properties.Resources.ERR_CP_DIFF_ARRAY_LENGTH);
            }

            OBJOP_CREATE(obj1.nElements, out OBJ_SCALARARRAY sum);

            for (int i = 0; i < obj1.nElements; ++i)
            {
                sum[i] = obj1[i] + obj2[i];
            }

            cpResult = sum;
        }

        /// <summary>
        /// Compare for non-equivalency
        /// </summary>
        /// <remarks>
        /// Tests for an exact match.
        /// </remarks>
        public static void ScalarArrayNotEqual(CCpClient cpClient, OBJ_BASECLASS operand1, OBJ_BASECLASS operand2, out OBJ_BASECLASS cpResult)
        {
            // Different lengths count as not equal without looking at the values. The loop stops
            // at the first exact mismatch; a NaN element always counts as a mismatch.
            OBJ_SCALARARRAY obj1 = operand1 as OBJ_SCALARARRAY;
            OBJ_SCALARARRAY obj2 = operand2 as OBJ_SCALARARRAY;

            bool bResult;
            if (obj1.nElements != obj2.nElements)
                bResult = true;
            else
            {
                bResult = false;
                for (int i = 0; i < obj1.nElements; ++i)
                {
                    if (obj1[i] != obj2[i])
                    {
                        bResult = true;
                        break;
                    }
                }
            }

            OBJ_SCALAR.OBJOP_CREATE(bResult ? 1.0 : 0.0, out OBJ_SCALAR p);

            cpResult = p;
        }

        /// <summary>
        /// Compare for equality.
        /// </summary>
        /// <remarks>
        /// Tests for an exact match.
        /// </remarks>
        public static void ScalarArrayEqual(CCpClient cpClient, OBJ_BASECLASS operand1, OBJ_BASECLASS operand2, out OBJ_BASECLASS cpResult)
        {
            OBJ_SCALARARRAY obj1 = operand1 as OBJ_SCALARARRAY;
            OBJ_SCALARARRAY obj2 = operand2 as OBJ_SCALARARRAY;

            bool bResult;
            // Different lengths give 0. Two empty arrays compare equal, and an element holding NaN
            // makes the arrays unequal even to themselves.
            if (obj1.nElements != obj2.nElements)
                bResult = false;
            else
            {
                bResult = true;
                for (int i = 0; i < obj1.nElements; ++i)
                {
                    if (obj1[i] != obj2[i])
                    {
                        bResult = false;
                        break;
                    }
                }
            }

            OBJ_SCALAR.OBJOP_CREATE(bResult ? 1.0 : 0.0, out OBJ_SCALAR p);

            cpResult = p;
        }

        #endregion

        /// <summary>
        /// A string to provide the Client software with the name of our data type
        /// </summary>
        public static string OBJOP_GETCLASS()
        {
            return "Scalar Array";
        }

        public static double[] GetCPScalarArray(CommandProcessor cp, string strVarName)
        {
            double[] dResultArray = null;
            // Returns null both when the variable does not exist and when it holds another type;
            // otherwise it returns a copy of the data.
            if (cp.GetObject(strVarName, out OBJ_BASECLASS objScalarArray))
            {
                if(objScalarArray is OBJ_SCALARARRAY)
                {
                    (objScalarArray as OBJ_SCALARARRAY).OBJOP_GETARRAYDATA(out dResultArray);
                }                
            }
            return dResultArray;
        }
    }
}
