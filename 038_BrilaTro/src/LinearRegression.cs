using System;

/*
 * C# Program to Implement Linear Regression
 */

namespace BrilaTro
{
    /// <summary>
    /// Least-squares line through paired points, with the correlation coefficient r.
    /// </summary>
    public class LinearRegression
    {
        // Method to Implement Linear Regression
        public static void Calculate(double[] xVals, double[] yVals, out double r, out double yIntercept, out double slope)
        {
            // Empty input is not rejected and leads to division by zero.
            if (xVals.Length != yVals.Length)
            {
                throw new Exception("Input values should be with the same length.");
            }

            // A single point gives r = 1 and a zero intercept.
            if (xVals.Length == 1)
            {
                slope = yVals[0] / xVals[0];
                r = 1;
                yIntercept = 0;
                return;
            }

            double sumOfX = 0;  // initializing all variables 
            double sumOfY = 0;
            double sumOfXSq = 0;
            double sumOfYSq = 0;
            double sumCodeviates = 0; // sumCodeviates is A.K.A sumOfXY

            for (var i = 0; i < xVals.Length; i++)
            {
                // calculating sum of x , y , xsqaure , ysquare , sumOfXY
                var x = xVals[i];
                var y = yVals[i];

                sumCodeviates += x * y;

                sumOfX += x;

                sumOfY += y;

                sumOfXSq += x * x;

                sumOfYSq += y * y;

            }

            var count = xVals.Length;
            // calculating Sxx , Syy , Sxy and r
            var ssX = sumOfXSq - ((sumOfX * sumOfX) / count);

            // This is n·Σxy − Σx·Σy, the numerator of r, despite its name.
            var sumOfYSquared = count * sumCodeviates - sumOfX * sumOfY;

            // Product of the n-scaled x and y variances; r = numerator / sqrt of this. For
            // (1,2),(2,4),(3,6): 6·28−6·12 = 96 and sqrt(6·24·6·56) = 96, so r = 1.
            var sCo = (count * sumOfXSq - sumOfX * sumOfX) * (count * sumOfYSq - sumOfY * sumOfY);

            // Sxy; slope = Sxy / Sxx, and the intercept makes the line pass through the means.
            var ssXY = sumCodeviates - sumOfX * sumOfY / count;

            var meanX = sumOfX / count;

            var meanY = sumOfY / count;

            var product = sumOfYSquared / Math.Sqrt(sCo);

            r = product;

            // calculating intercept and slope of regression line
            var a = meanY - ((ssXY / ssX) * meanX);

            yIntercept = a;

            var b = ssXY / ssX;

            slope = b;
        }
    }
}
