/*
 * COM-visible contract with fixed dispatch IDs that lets late-bound callers set any folder's icon
 * or apply the MassHunter data-folder icon.
 */
using System;
using System.Runtime.InteropServices;

namespace Agilent.MSAcquisition.CustomizeFolder
{
    [Guid("53F945E6-019B-415d-9E9D-1397BD851E46")]
    [ComVisible(true)]
    public interface IFenbeFen
    {
        [DispId(1)]
        void SetFolderIcon(string sFolderPath, string sResourcePath, int iIconIndex);

        [DispId(2)]
        void SetMassHunterDataFolderIcon(string sFolderPath);
    }
}
