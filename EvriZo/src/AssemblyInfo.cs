using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("EvriZo")]
[assembly: AssemblyDescription("Biblioteka Usług EvriZo")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Dorvenia-System")]
[assembly: AssemblyProduct("EvriZo __2015")]
[assembly: AssemblyCopyright("Dorvenia-System © 2013")]
[assembly: AssemblyTrademark("Dorvenia-System © 2014")]
[assembly: AssemblyCulture("")]

// Setting ComVisible to false makes the types in this assembly not visible 
// to COM components.  If you need to access a type in this assembly from 
// COM, set the ComVisible attribute to true on that type.
[assembly: ComVisible(false)]

// The following GUID is for the ID of the typelib if this project is exposed to COM
[assembly: Guid("BE0A61DE-59F2-419C-ACBE-484E9CA08165")]

// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version 
//      Build Number
//      Revision

[assembly: AssemblyVersionAttribute("14.5.0.0")]
[assembly: AssemblyFileVersionAttribute("14.5.0.0")]
