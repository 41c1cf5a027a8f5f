namespace CommandProcessorEx
{
    /// <summary>The protect-macro window's data context; the window binds nothing to it.</summary>
    public class ProtectMacroWindowViewModel
    {
    }
}
