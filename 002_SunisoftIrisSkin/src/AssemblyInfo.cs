using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;

[assembly: AssemblyTitle("IrisSkin4")]
[assembly: AssemblyDescription("Iris Skin")]
[assembly: AssemblyCompany("Sunisoft")]
[assembly: AssemblyProduct("IrisSkin4")]
[assembly: AssemblyCopyright("Copyright(C)sunisoft 2000-  ,Ver:2006.3.22")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly: ComVisible(false)]
[assembly: SecurityPermission(SecurityAction.RequestMinimum, Execution=true), UIPermission(SecurityAction.RequestMinimum, Unrestricted=true), FileIOPermission(SecurityAction.RequestMinimum, Unrestricted=true), RegistryPermission(SecurityAction.RequestMinimum, ViewAndModify="HKEY_LOCAL_MACHINE"), RegistryPermission(SecurityAction.RequestMinimum, ViewAndModify="HKEY_CURRENT_USER")]
[assembly: GuidAttribute("DC3D46C4-8E45-41ae-979B-A93895045DC6")]
[assembly: AssemblyFileVersion("2006.3.22.45")]
[assembly: AssemblyVersion("2006.3.22.45")]
[assembly: CLSCompliant(true)]
[assembly: ReliabilityContract(Consistency.WillNotCorruptState, Cer.None)]
