using System.Reflection;

// Nombre y versión del producto que muestran FrmAbout y los títulos de los mensajes (Application.ProductName)
[assembly: AssemblyTitle("DRAMEVAN Console")]
[assembly: AssemblyProduct("DRAMEVAN Console")]
[assembly: AssemblyVersion("1.0.0.0")]
