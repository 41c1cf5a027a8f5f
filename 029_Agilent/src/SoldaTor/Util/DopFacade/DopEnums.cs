using Agilent.SoldaTor.Util.DopApiLib;


namespace	Agilent.SoldaTor.Util.DopFacade
	{
}
