using System;
using System.IO;
using dj1835_24;

// Example: writes the DJ1835 file of the two properties in detalle.xml, and its zip, into the
// folder given as argument (default "salida"), then prints the errors XML.
class Program
{
    static void Main(string[] args)
    {
        string salida = args.Length > 0 ? args[0] : "salida";
        Directory.CreateDirectory(salida);
        string errores = ddjj1835.Creaddjj("cliente.xml", "detalle.xml", "", "76543210-3", "contacto@losandes.cl",
            "123", "O", "2024", salida, "1", "", "", "", "12345678", "5");
        Console.WriteLine(errores);
    }
}
