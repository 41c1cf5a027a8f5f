using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using System.Collections.Generic;

namespace CommandProcessorEx
{
    /// <summary>
    /// A custom CommandProcessor Datatype
    /// </summary>
    public class OBJ_STRINGARRAY : OBJ_BASECLASS, ICPObjArraySupport
    {
        private string[] vectorOfStrings;

        public OBJ_STRINGARRAY()
        {
        }

        /// <summary>
        /// Copies the list's elements, so later changes to the list are not seen; null entries are
        /// copied as they are.
        /// </summary>
        public OBJ_STRINGARRAY(IList<string> strElements)
        {
            this.vectorOfStrings = new string[strElements.Count];

            for (int i = 0; i < strElements.Count; i++)
            {
                this.vectorOfStrings[i] = strElements[i];
            }
        } 


        public int nElements
        {
            get
            {
                // The parameterless constructor leaves storage null, so this throws until
                // OBJOP_CREATE or the list constructor has run.
                return vectorOfStrings.Length;
            }
        }
        #region OBJECT OPERATIONS

        public static void OBJOP_CREATE(int nElements, out OBJ_STRINGARRAY p2)
        {
            p2 =  new OBJ_STRINGARRAY();
            p2.vectorOfStrings = new string[nElements];
            for (int i = 0; i < p2.vectorOfStrings.Length; i++)
            {
                // Elements start as empty strings rather than null, so OBJOP_GETARRAYDATA can read
                // Length on fresh entries.
                p2.vectorOfStrings[i] = string.Empty;
            }
        }

        public string this[int index]
        {
            get
            {
                return vectorOfStrings[index];                
            }
            set
            {
                // The setter accepts null, and a null element later makes OBJOP_GETARRAYDATA
                // throw.
                vectorOfStrings[index] = value;
            }
        }

        public override void OBJOP_DUPLICATE(out OBJ_BASECLASS pDuplicate)
        {
            OBJOP_CREATE(this.nElements, out OBJ_STRINGARRAY result); 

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
        /// For strings, we return the length of each string in the double array.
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
            dArray = new double[this.nElements];

            for (int i = 0; i < this.nElements; ++i)
            {
                // Exports each string's length, not its text: {"ab", ""} gives {2, 0}.
                dArray[i] = this[i].Length;
            }
        }
        #endregion

        public override string ToString()
        {
            return string.Format(Properties.Resources.IDS_OBJECT_STRING_ARRAY_DESCRIPTION, nElements);
        }

        /// <summary>
        /// A string to provide the Client software with the name of our data type
        /// </summary>
        public static string OBJOP_GETCLASS()
        {
            return "String Array";
        }
    }
}
