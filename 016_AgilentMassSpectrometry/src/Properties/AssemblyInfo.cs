using System.Runtime.CompilerServices;

// The CyvaVik raw-data writer fills the writer's scan header, spectrum formats and scan records
// through their internal members.
[assembly: InternalsVisibleTo("Agilent.CyvaVik.RawData")]
