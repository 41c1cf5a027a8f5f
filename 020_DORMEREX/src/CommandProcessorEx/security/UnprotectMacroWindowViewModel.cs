namespace CommandProcessorEx.security
{
    /// <summary>The unprotect-macro window's data context; the window binds nothing to it.</summary>
    public class UnprotectMacroWindowViewModel
    {
    }
}
