using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("RenlaNex")]
[assembly: AssemblyDescription("Label design, PLU table and reports for label-printing scales")]
[assembly: AssemblyCompany("Elsato Endüstriyel")]
[assembly: AssemblyProduct("RenlaNex")]
[assembly: AssemblyCopyright("Copyright © Elsato Endüstriyel")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("RenlaNex.Tests")]
