using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("IFASCalibrator")]
[assembly: AssemblyProduct("IFASCalibrator")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("IFASCalibrator.Tests")]
