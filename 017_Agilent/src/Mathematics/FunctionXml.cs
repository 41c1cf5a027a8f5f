/*
 * Writes a polynomial function to an XML element as attributes and reads one back. ToXml stores a
 * type marker, the coefficient count and one attribute per coefficient. FromXml finds the first
 * sibling with the requested element name, checks the marker and rebuilds the coefficients in
 * index order. Both methods depend on the attribute names held in the constants.
 */
using System;
using System.Globalization;
using System.Xml;

using Agilent.MassSpectrometry.DataAnalysis;

namespace Mathematics
{
    public class FunctionXml
    {
        const string anFunctionType = "FunctionType";
        const string Polynomial = "Polynomial";

        const string anCoeffCount = "CoeffCount";
        const string anCoefficent = "Coefficent_";

        /// <summary>
        /// Accepts only a FunctionPolynomial and throws for any other function. The element is
        /// created but not attached, so the caller must append it. Coefficients 1.5 and 2 produce
        /// FunctionType="Polynomial", CoeffCount="2", Coefficent_0="1.5" and Coefficent_1="2".
        /// </summary>
        public static XmlElement ToXml(XmlDocument doc, IFunction function, string name)
        {
            XmlElement nodeFunction = doc.CreateElement(name);

            if (!(function is FunctionPolynomial))
            {
                throw new Exception();
            }

            XmlAttribute nodeAttribute = null;

            nodeAttribute = doc.CreateAttribute(anFunctionType);
            nodeAttribute.Value = FunctionXml.Polynomial;
            nodeFunction.Attributes.Append(nodeAttribute);

            double[] a = ((FunctionPolynomial)function).Coefficients;
            int iCoeffs = a.Length;

            nodeAttribute = doc.CreateAttribute(anCoeffCount);
            nodeAttribute.Value = iCoeffs.ToString();
            nodeFunction.Attributes.Append(nodeAttribute);

            for (int i = 0; i < iCoeffs; i++)
            {
                nodeAttribute = doc.CreateAttribute(anCoefficent + i.ToString());
                // Written in the invariant culture with round-trip precision.
                nodeAttribute.Value = a[i].ToString("R", CultureInfo.InvariantCulture);
                nodeFunction.Attributes.Append(nodeAttribute);
            }


            return nodeFunction;
        }

        /// <summary>
        /// Returns null when no sibling has the name, when the type marker is missing or not
        /// Polynomial, or when the count is zero or negative. Only the first sibling with a
        /// matching name is read.
        /// </summary>
        public static IFunction FromXml(XmlNodeList siblings, string name)
        {
            XmlElement elemFunction = null;

            foreach (XmlElement nodeFunction in siblings)
            {
                if (nodeFunction.Name != name)
                    continue;

                elemFunction = nodeFunction;
                break;
            }

            if (elemFunction == null)
                return null;

            XmlAttribute a = null;

            a = (elemFunction.Attributes.GetNamedItem(anFunctionType) as XmlAttribute);
            if (a == null)
                return null;
            if (a.Value != FunctionXml.Polynomial)
                return null;


            a = (elemFunction.Attributes.GetNamedItem(anCoeffCount) as XmlAttribute);
            int iCoeffs = int.Parse(a.Value);

            double[] aCoefficients = null;

            if (iCoeffs > 0)
            {
                aCoefficients = new double[iCoeffs];
			
			    for (int i = 0; i < iCoeffs; i++)
			    {
                    a = (elemFunction.Attributes.GetNamedItem(anCoefficent + i.ToString()) as XmlAttribute);
				    double value;
				    // Invariant parsing matches what ToXml writes. The current-culture parse is
				    // the fallback for other text and throws if that also fails.
				    if (!double.TryParse(a.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
				        value = double.Parse (a.Value);
				    aCoefficients[i] = value;
			    }
            }   
		    else
                return null;

            // One or two coefficients produce a FunctionLinear and three or more a
            // FunctionPolynomial, so a polynomial written with two coefficients is read back as
            // FunctionLinear.
            if (iCoeffs <= 2)
                return new FunctionLinear(aCoefficients);
            else
                return new FunctionPolynomial(aCoefficients);
        }

    }
}
