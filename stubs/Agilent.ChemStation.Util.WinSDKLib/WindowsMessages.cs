// Stand-in for the data-station WinSDKLib WindowsMessages: the broadcast (BSP) window-message ids.
// The notification ids follow BspTypes.NotificationType (0x6008 to 0x600C, posted kinds +0x14).
namespace Agilent.ChemStation.Util.WinSDKLib
{
	public enum WindowsMessages : uint
	{
		WM_USER = 0x0400,
		WM_BSP4_NEW = 0x6008,
		WM_BSP4_CHANGED = 0x6009,
		WM_BSP4_REMOVED = 0x600A,
		WM_BSP4_MOVED = 0x600B,
		WM_BSP4_EXCHANGED = 0x600C,
		WM_BSP4_USER_1 = 0x600D,
		WM_BSP4_USER_2 = 0x600E,
		WM_BSP4_USER_3 = 0x600F,
	}
}
