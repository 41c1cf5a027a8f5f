using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using System;

namespace CommandProcessorEx
{
    /// <summary>
    /// A custom CommandProcessor Datatype
    /// </summary>
    public class OBJ_RANGE : OBJ_BASECLASS, ICPObjArraySupport
    {
        /// <summary>
        /// A custom CommandProcessor Datatype constructor
        /// </summary>
        public OBJ_RANGE(double d1, double d2)
        {
            // Bounds are sorted on construction, so LeftBound is never greater than RightBound
            // whatever order the arguments come in; new OBJ_RANGE(5, 2) gives 2:5.
            this.LeftBound = Math.Min(d1, d2);
            this.RightBound = Math.Max(d1, d2);
        }

        public double LeftBound { get; private set; }
        public double RightBound { get; private set; }


        #region OBJECT OPERATIONS
        /// <summary>
        /// The copy goes through the constructor, which keeps the bounds ordered; no state is
        /// shared with the original.
        /// </summary>
        public override void OBJOP_DUPLICATE(out OBJ_BASECLASS objBaseClassToBeDuplicated)
        {
            objBaseClassToBeDuplicated = new OBJ_RANGE(this.LeftBound, this.RightBound);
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
            // Always two values, left bound first then right bound.
            dArray = new double[] { this.LeftBound, RightBound };
        }

        /// <summary>
        /// Create a Range with left and right bounds.
        /// </summary>
        /// <param name="d1">The left bound</param>
        /// <param name="d2">The right bound</param>
        /// <param name="objRange">the newly created range</param>
        public static void OBJOP_CREATE(double d1, double d2, out OBJ_RANGE objRange)
        {
            // Argument order does not matter here either, because the constructor sorts the
            // bounds.
            objRange = new OBJ_RANGE(d1, d2);
        }

        public override string ToString()
        {
            // Formats with the current culture, so the decimal separator can vary, e.g. 1.5:3 or
            // 1,5:3.
            return string.Format("{0}:{1}", this.LeftBound, this.RightBound);
        }
        #endregion


        #region CP FUNCTIONS
        /// <param name="argv">Object array containing CP parameters</param>
        /// <param name="usParamNum">1-256</param>
        public static double CP_LORANGEPARAM(OBJ_BASECLASS[] argv, ushort usParamNum)
        {
            // usParamNum is 1-based, so parameter 1 reads argv[0]. The cast throws if that
            // argument is not a range, and the indexer throws if the number is beyond argv.
            return ((OBJ_RANGE)argv[usParamNum - 1]).LeftBound;
        }

        public static double CP_HIRANGEPARAM(OBJ_BASECLASS[] argv, ushort usParamNum)
        {
            return ((OBJ_RANGE)argv[usParamNum - 1]).RightBound;
        }

        public static double CP_LORANGEPARAMDEFAULT(OBJ_BASECLASS[] argv, ushort usParamNum, double dDefaultValue)
        {
            // The default is returned only when CP_PARAM yields null for that slot; a supplied
            // argument that is not a range still fails the cast.
            if (OBJ_BASECLASS.CP_PARAM(argv, usParamNum) != null)
                return OBJ_RANGE.CP_LORANGEPARAM(argv, usParamNum);
            else
                return dDefaultValue;
        }

        public static double CP_HIRANGEPARAMDEFAULT(OBJ_BASECLASS[] argv, ushort usParamNum, double dDefaultValue)
        {
            if (OBJ_BASECLASS.CP_PARAM(argv, usParamNum) != null)
                return OBJ_RANGE.CP_HIRANGEPARAM(argv, usParamNum);
            else
                return dDefaultValue;
        }
        #endregion


        #region BINARY OPERATIONS
        /// <summary>
        /// Both operands must be scalars; their order does not matter, since the range sorts them,
        /// so 7 and 3 both give 3:7.
        /// </summary>
        public static void ScalarRangeConstruct(CCpClient cpClient, OBJ_BASECLASS operand1, OBJ_BASECLASS operand2, out OBJ_BASECLASS cpResult)
        {
            double value1 = ((OBJ_SCALAR)operand1).Value;
            double value2 = ((OBJ_SCALAR)operand2).Value;
            cpResult = new OBJ_RANGE(value1, value2);
        }

        public static void RangeEqual(CCpClient cpClient, OBJ_BASECLASS operand1, OBJ_BASECLASS operand2, out OBJ_BASECLASS cpResult)
        {
            // Exact double comparison of both bounds; the result is the scalar 1.0 for true and
            // 0.0 for false.
            OBJ_SCALAR.OBJOP_CREATE((((OBJ_RANGE)operand1).LeftBound == ((OBJ_RANGE)operand2).LeftBound)
                                        && (((OBJ_RANGE)operand1).RightBound == ((OBJ_RANGE)operand2).RightBound) ? 1.0 : 0.0,
                                    out OBJ_SCALAR result);
            cpResult = result;
        }

        public static void RangeNotEqual(CCpClient cpClient, OBJ_BASECLASS operand1, OBJ_BASECLASS operand2, out OBJ_BASECLASS cpResult)
        {
            // True when either bound differs, which is always the exact opposite of RangeEqual.
            OBJ_SCALAR.OBJOP_CREATE((((OBJ_RANGE)operand1).LeftBound != ((OBJ_RANGE)operand2).LeftBound)
                                        || (((OBJ_RANGE)operand1).RightBound != ((OBJ_RANGE)operand2).RightBound) ? 1.0 : 0.0,
                                    out OBJ_SCALAR result);
            cpResult = result;
        }

        public static void RangeAdd(CCpClient cpClient, OBJ_BASECLASS operand1, OBJ_BASECLASS operand2, out OBJ_BASECLASS cpResult)
        {
            // The result is the smallest range covering both operands, not an element-wise sum:
            // 1:3 plus 5:8 gives 1:8, including the gap between them.
            double value1 = Math.Min(((OBJ_RANGE)operand1).LeftBound, ((OBJ_RANGE)operand2).LeftBound);
            double value2 = Math.Max(((OBJ_RANGE)operand1).RightBound, ((OBJ_RANGE)operand2).RightBound);

            cpResult = new OBJ_RANGE(value1, value2);
        }

        public static void RangeNegate(CCpClient cpClient, OBJ_BASECLASS operand1, out OBJ_BASECLASS cpResult)
        {
            // Negating swaps which bound is which, so 2:5 becomes -5:-2 and the bounds stay
            // ordered.
            double value1 = -((OBJ_RANGE)operand1).RightBound;
            double value2 = -((OBJ_RANGE)operand1).LeftBound;

            cpResult = new OBJ_RANGE(value1, value2);
        }
        #endregion

        /// <summary>
        /// A string to provide the Client software with the name of our data type
        /// </summary>
        public static string OBJOP_GETCLASS()
        {
            return "Range";
        }
    }
}
