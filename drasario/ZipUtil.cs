using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace drasario {
	/// <summary>
	/// Packs files into one zip archive.
	/// </summary>
	public class ZipUtil{
		/// <summary>
		/// Writes the files in archivos to destino, each stored under its bare name, or under its
		/// full path when conRuta is true.
		/// </summary>
		public void Comprimir(String[] archivos, String destino, bool conRuta){
			using (ZipOutputStream ozip = new ZipOutputStream(File.Create(destino))){
				ozip.SetLevel(9);
				foreach (String archivo in archivos){
					ZipEntry oentrada = new ZipEntry(conRuta ? ZipEntry.CleanName(archivo) : Path.GetFileName(archivo));
					oentrada.DateTime = File.GetLastWriteTime(archivo);
					ozip.PutNextEntry(oentrada);
					using (FileStream oarchivo = File.OpenRead(archivo))
						oarchivo.CopyTo(ozip);
					ozip.CloseEntry();
				}
			}
		}
	}
}
