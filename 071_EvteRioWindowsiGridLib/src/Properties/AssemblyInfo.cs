using System.Runtime.CompilerServices;

// The filtering and printing add-ons drive the grid through its internal row and drawing API.
[assembly: InternalsVisibleTo("EvteRio.Windows.iGridLib.Filtering")]
[assembly: InternalsVisibleTo("EvteRio.Windows.iGridLib.Printing")]
