// Stand-in for the browser engine behind System.Windows.Forms.WebBrowser, which Mono lacks on
// this system (its Document stays null). Navigate reads the page, well-formed XHTML, and shows
// each <input> as a labelled TextBox named after the input's id, in page order;
// Document.GetElementById(id).GetAttribute/SetAttribute("value") read and write that TextBox;
// Document.InvokeScript(name) runs the page's own <script> function through Jint, with
// document.getElementById(id).value bound to the TextBoxes. When the user changes a TextBox and
// leaves it, the input's onchange script runs the same way; a value set from code does not fire
// it, as in a browser. Only what the program calls.
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Jint;

namespace System.Windows.Forms
{
    public delegate void WebBrowserDocumentCompletedEventHandler(object sender, WebBrowserDocumentCompletedEventArgs e);

    public class WebBrowserDocumentCompletedEventArgs : EventArgs
    {
        public WebBrowserDocumentCompletedEventArgs(Uri url)
        {
            Url = url;
        }

        public Uri Url { get; private set; }
    }

    public class WebBrowser : Panel
    {
        public WebBrowser()
        {
            AutoScroll = true;
            BackColor = Drawing.Color.White;
        }

        public HtmlDocument Document { get; private set; }

        public event WebBrowserDocumentCompletedEventHandler DocumentCompleted;

        public void Navigate(string urlString)
        {
            XmlDocument pagina = new XmlDocument();
            pagina.LoadXml(File.ReadAllText(urlString));
            Controls.Clear();
            HtmlDocument documento = new HtmlDocument();
            int y = 8;
            foreach (XmlElement input in pagina.GetElementsByTagName("input"))
            {
                string id = input.GetAttribute("id");
                Label etiqueta = new Label();
                etiqueta.Text = Etiqueta(input, id);
                etiqueta.Location = new Drawing.Point(8, y + 3);
                etiqueta.Size = new Drawing.Size(560, 18);
                TextBox caja = new TextBox();
                caja.Name = id;
                caja.Text = input.GetAttribute("value");
                caja.Location = new Drawing.Point(580, y);
                caja.Size = new Drawing.Size(160, 20);
                caja.TextAlign = HorizontalAlignment.Right;
                Controls.Add(etiqueta);
                Controls.Add(caja);
                documento.elementos[id] = new HtmlElement(input, caja, documento);
                y += 24;
            }
            foreach (XmlElement script in pagina.GetElementsByTagName("script"))
                documento.scripts.Add(script.InnerText);
            Document = documento;
            if (DocumentCompleted != null)
                DocumentCompleted(this, new WebBrowserDocumentCompletedEventArgs(new Uri(Path.GetFullPath(urlString))));
        }

        // The texts of the input's table row (or of its parent), the input itself left out.
        static string Etiqueta(XmlElement input, string id)
        {
            XmlNode fila = input.ParentNode;
            while (fila != null && fila.LocalName != "tr")
                fila = fila.ParentNode;
            List<string> textos = new List<string>();
            foreach (XmlNode texto in (fila ?? input.ParentNode).SelectNodes(".//text()"))
                if (texto.Value.Trim().Length > 0)
                    textos.Add(texto.Value.Trim());
            return textos.Count > 0 ? string.Join(" ", textos) : id;
        }
    }

    public sealed class HtmlDocument
    {
        internal readonly Dictionary<string, HtmlElement> elementos = new Dictionary<string, HtmlElement>();
        internal readonly List<string> scripts = new List<string>();

        public HtmlElement GetElementById(string id)
        {
            HtmlElement elemento;
            return elementos.TryGetValue(id, out elemento) ? elemento : null;
        }

        public object InvokeScript(string scriptName)
        {
            return Motor().Invoke(scriptName).ToObject();
        }

        internal void Ejecutar(string codigo)
        {
            Motor().Execute(codigo);
        }

        Engine Motor()
        {
            Engine motor = new Engine();
            motor.SetValue("document", new DocumentoScript(this));
            foreach (string script in scripts)
                motor.Execute(script);
            return motor;
        }

        /// <summary>The page's "document" as its script sees it.</summary>
        public class DocumentoScript
        {
            readonly HtmlDocument documento;

            internal DocumentoScript(HtmlDocument documento)
            {
                this.documento = documento;
            }

            public ElementoScript getElementById(string id)
            {
                HtmlElement elemento = documento.GetElementById(id);
                return elemento == null ? null : new ElementoScript(elemento);
            }
        }

        public class ElementoScript
        {
            readonly HtmlElement elemento;

            internal ElementoScript(HtmlElement elemento)
            {
                this.elemento = elemento;
            }

            public string value
            {
                get { return elemento.GetAttribute("value"); }
                set { elemento.SetAttribute("value", value); }
            }
        }
    }

    public sealed class HtmlElement
    {
        readonly XmlElement nodo;
        readonly TextBox caja;
        string valorAlEntrar;

        internal HtmlElement(XmlElement nodo, TextBox caja, HtmlDocument documento)
        {
            this.nodo = nodo;
            this.caja = caja;
            string onchange = nodo.GetAttribute("onchange");
            if (onchange.Length > 0)
            {
                caja.Enter += delegate { valorAlEntrar = caja.Text; };
                caja.Leave += delegate { if (caja.Text != valorAlEntrar) documento.Ejecutar(onchange); };
            }
        }

        public string GetAttribute(string attributeName)
        {
            return attributeName == "value" ? caja.Text : nodo.GetAttribute(attributeName);
        }

        public void SetAttribute(string attributeName, string value)
        {
            if (attributeName == "value")
                caja.Text = valorAlEntrar = value;
            else
                nodo.SetAttribute(attributeName, value);
        }
    }
}
