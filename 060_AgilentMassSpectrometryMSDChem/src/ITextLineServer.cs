/*
 * Pulls text lines one at a time, and rewinds to the first.
 */
using System;

namespace Agilent.MassSpectrometry.MSDChem
{
  interface ITextLineServer
  {
    bool GetLine (out String strTextLine);
    void ResetToBeginning();
  }
}
