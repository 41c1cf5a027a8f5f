/*
 * Names mass spectrum subtypes, each pinned to an explicit integer value.
 */
using Agilent.MassSpectrometry.MSDChem;

namespace Agilent.MassSpectrometry.MSDChem
{
    public enum ObjMassSpectrumSubtype
    {
        /// <summary>
        /// Being zero, this is the default for an unset field of this type.
        /// </summary>
        OBJ_MS_NULL			= 0,
		OBJ_MS_EXPERIMENTAL	= 1,
		OBJ_MS_REFERENCE	= 2,	
		OBJ_MS_AVERAGE		= 3,
        OBJ_MS_SYNTHETIC    = 4,
    };
}
