/*
 * Reads an XML result shaped as a tabla root with fila row elements, returning cell text by row
 * and by field name or column position. Loading a string, through the constructor or load, selects
 * the row list that every reader uses, so after the parameterless constructor load must run first.
 * Row and column indexes are bounds-checked with XmlException, and the column count comes from the
 * first row.
 */
using System;
using System.Xml;

namespace drasario {//Este es un pequeño tratamiendo de un resultado de un comando.
	public class Xml{
		private XmlDocument oxml;
		private XmlNodeList olst;
		public Xml(){
			oxml=new XmlDocument();
		}
		public Xml(String strxml){
			oxml=new XmlDocument();
			oxml.LoadXml(strxml);
			olst=oxml.SelectNodes("tabla/fila");
		}
		public void load(String strxml){
			oxml.LoadXml(strxml);
			olst=oxml.SelectNodes("tabla/fila");
		}
		public int count(){
			return olst.Count;
		}
		public int countField(){
			// Assumes at least one row and that every row has as many children as the first.
			return olst.Item(0).ChildNodes.Count;
		}
		public String get(string strcampo,int intfila){
			if (intfila >= count())
				throw new XmlException("Fila solicitada en xml es mayor (" 
				                       +intfila.ToString()+") al maximo ("
				                       +count().ToString()+ ")");
			// A field name missing from the row yields an empty string through value rather than
			// an error.
			return value(olst.Item(intfila).SelectSingleNode(strcampo));
		}
		public String get(int intcol,int intfila){
			if (intfila >= count())
				throw new XmlException("Fila solicitada en xml es mayor (" 
				                       +intfila.ToString()+") al maximo ("
				                       +count().ToString()+ ")");
			if (intcol >= countField())
				throw new XmlException("Columna solicitada en xml es mayor (" 
				                       +intcol.ToString()+") al maximo ("
				                       +countField().ToString()+ ")");
			// Positions count every child node, so text or comment nodes between fields shift the
			// columns.
			return value(olst.Item(intfila).ChildNodes.Item(intcol));
		}
		public String getName(int intcol,int intfila){
			if (intfila >= count())
				throw new XmlException("Fila solicitada en xml es mayor (" 
				                       +intfila.ToString()+") al maximo ("
				                       +count().ToString()+ ")");
			if (intcol >= countField())
				throw new XmlException("Columna solicitada en xml es mayor (" 
				                       +intcol.ToString()+") al maximo ("
				                       +countField().ToString()+ ")");
			return olst.Item(intfila).ChildNodes.Item(intcol).Name;
		}
		public String get(string strcampo){
			// Defaults to the first row, so get("id") reads tabla/fila[1]/id.
			return get(strcampo,0);
		}
		public String get(int intcol){
			return get(intcol,0);
		}
		public String getName(int intcol){
			return getName(intcol,0);
		}
		public String value(XmlNode onod){
			if (onod != null)
				return onod.InnerText;
			// A missing node and an empty element both give "", so callers cannot tell them apart.
			return "";
		}
		public string xmlnode(String strname,String strvalor){
			// Inserts strvalor verbatim, so xmlnode("id","7") gives <id>7</id>.
			return "<"+strname+">" + strvalor + "</"+ strname + ">";
		}
		public string toString(){
			return oxml.OuterXml;
		}
	}
}
