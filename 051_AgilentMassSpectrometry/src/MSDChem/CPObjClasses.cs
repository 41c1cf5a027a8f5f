/*
 * Declares two interfaces: one gets and sets named properties as OBJ_BASECLASS values, and one
 * hands back an object's data as a double array.
 */
using System;

namespace Agilent.MassSpectrometry.MSDChem
{
    public interface ICPObjPropertySupport
    {
        OBJ_BASECLASS OBJOP_GETPROPERTY(String propertyName);
        void OBJOP_PUTPROPERTY(String propertyName, OBJ_BASECLASS propertyValue);
    }

    public interface ICPObjArraySupport
    {
        void OBJOP_GETARRAYDATA(out double[] dArray);
    }
}
