using System;

namespace DORMEREX
{
    /// <summary>The shell32 SHGetFileInfo request flags.</summary>
    [Flags]
    internal enum SHGFI : uint
    {
        ICON = 0x000000100,
        DISPLAYNAME = 0x000000200,
        TYPENAME = 0x000000400,
        ATTRIBUTES = 0x000000800,
        EXETYPE = 0x000002000,
        USEFILEATTRIBUTES = 0x000000010
    }
}
