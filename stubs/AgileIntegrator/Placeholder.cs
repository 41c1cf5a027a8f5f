namespace Agilent.MassSpectrometry.DataAnalysis.AgileIntegrator { }
