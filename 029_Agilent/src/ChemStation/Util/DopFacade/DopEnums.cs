using Agilent.ChemStation.Util.DopApiLib;


namespace	Agilent.ChemStation.Util.DopFacade
	{
}
