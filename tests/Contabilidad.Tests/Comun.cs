using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Comun
{
    public static string CarpetaTemporal()
    {
        string carpeta = Path.Combine(Path.GetTempPath(), "contab_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(carpeta);
        return carpeta;
    }
}
