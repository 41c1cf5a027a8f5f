/*
 * A serializable, single shared marker object, created on first access to Instance, whose text
 * form is an empty string.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid
    {
    [Serializable]
    public class NotFoundValue
        {
        private static NotFoundValue s_instance;

        /// <summary>
        /// Private, so instances come only from Instance.
        /// </summary>
        private NotFoundValue()
            {
            }

        public static NotFoundValue Instance
            {
            get
                {
                if (s_instance == null)
                    {
                    s_instance = new NotFoundValue();
                    }
                return s_instance;
                }
            }

        public override string ToString()
            {
            return String.Empty;
            }
        }
    }
