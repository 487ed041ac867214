using System.Reflection;
using System.Runtime.InteropServices;

// Application.ProductName and ProductVersion (title, status bar, About).
[assembly: AssemblyTitle("TVAMS")]
[assembly: AssemblyDescription("Quản lý quảng cáo truyền hình")]
[assembly: AssemblyProduct("TVAMS")]
[assembly: AssemblyVersion("2020.10.0.0")]
[assembly: AssemblyFileVersion("2020.10.0.0")]
[assembly: ComVisible(false)]
