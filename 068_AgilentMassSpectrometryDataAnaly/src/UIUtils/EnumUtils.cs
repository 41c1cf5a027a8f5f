// The Quant UI utilities' enum display-text helper is not in the repository: written from its callers (EnumItem,
// Utilities). The display text of an enum value comes from its DisplayTextResource, else its name.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
  public static class EnumUtils
  {
    public static string LocalizeEnumString(this Enum value)
    {
      return BaseUtilities.GetEnumString(value, true);
    }
  }
}
