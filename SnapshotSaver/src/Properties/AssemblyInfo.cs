using System.Runtime.InteropServices;

// Program names its single-instance mutex after this Guid.
[assembly: Guid("2a8cca36-5d13-4eda-b23f-40e20bbb25e4")]
