namespace BrilaTro;

/// <summary>
/// Base marker type placed in a plot object's tag to recognise objects added here.
/// </summary>
public class GraphObjectTag
{
    /// <summary>
    /// Graph Object Tag - a marker for objects added to the plot
    /// </summary>
    public GraphObjectTag()
    {
    }
}
