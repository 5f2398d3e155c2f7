/*
 * Turns two XML files into a fixed-width text declaration for form 1835 and then zips that file.
 * Creaddjj first reads the detail XML only to count its rows. It then writes one header record of
 * type 0, two records of type 1 built from row 0 of the client XML, one type-2 record for each
 * detail row and a type-3 summary built from the detail row whose secuencia is "total".
 * registrotipo0 checks and pads each value in its property setters and logs problems to one shared
 * errores collector, so a bad value is written anyway and the call returns the collected messages
 * as XML. All state here is static, so every call overwrites the same fields.
 */
using System;
using System.IO;
using drasario;

namespace dj1835_24
{
    public class ddjj1835
    {
        /// <summary>
        /// Year passed to every retorna_registro_* call; registrotipo0 also checks ano_tributario
        /// against it, and retorna_registro_tipo_0 returns "" for any other year.
        /// </summary>
        public static int gintanio = 2024;

        /// <summary>
        /// Collector shared by the whole run: Creaddjj clears it at the start and hands it to every
        /// record object, so all messages end up in one list.
        /// </summary>
        public static errores miserrores = new errores();
        /// <summary>
        /// Holds the text of whichever XML file was read last: the detail file, then the client
        /// file, then the detail file again.
        /// </summary>
        private static string xmltexto = "";
        /// <summary>
        /// Folio as registrotipo0's setter padded it, for example "123" becomes "0000123"; the same
        /// value is copied into the type-1, type-2 and type-3 records.
        /// </summary>
        private static string folio_global = "";
        /// <summary>
        /// Representative RUT and digit, set from the arguments as given and used only in the
        /// type-3 record.
        /// </summary>
        private static string rut_representante = "";
        private static string dv_representante = "";
        /// <summary>
        /// One less than the row count of the detail file; the loop later treats the row with
        /// secuencia "total" as the summary, so with one such row this is the number of type-2
        /// records.
        /// </summary>
        public static int cantidad_registros = 0;

        /// <summary>
        /// One ZipUtil instance, used by every call to CrearZip.
        /// </summary>
        static ZipUtil zUtil = new ZipUtil();
        /// <summary>
        /// Wraps the single path in a one-element array for ZipUtil; for example
        /// ("C:\out\01234567.835", "C:\out", "1234567") writes "C:\out\1234567.zip".
        /// </summary>
        public static void CrearZip(string fileToAdd, string DirectorioDestino, string NombreArchivo)
        {
            string[] filenames = new string[1];

            filenames[0] = fileToAdd;
            zUtil.Comprimir(filenames, DirectorioDestino+"\\" + NombreArchivo+".zip", false);
        }
     
        /// <summary>
        /// All members used by Creaddjj are static, so building an instance only prints a line.
        /// </summary>
        public ddjj1835()
        {
            Console.WriteLine("Usando DLL");
        }
        /// <summary>
        /// rut_empresa must have the form "number-digit", because its two parts are read with
        /// Split('-')[0] and [1]. The call returns the text of miserrores, which is
        /// "&lt;tabla&gt;\n\r&lt;/tabla&gt;" when nothing was logged.
        /// </summary>
        public static string Creaddjj(string archivo_cliente, string archivo_detalle, string archivo_totales, string rut_empresa
                           , string correo_electronico,string folio, string tipo,string ano_tributario,string directorio_salida,string numero_cliente,string folio_anterior,
                                     string fecha_envio_anterior,string rut_anterior, string rut_rep_legal,string dvr_rep_legal)
        {
            // CARGAR ARCHIVO XML
            miserrores.limpiar_errores();

            // This first read of the detail file only counts the rows, because the header record
            // needs the total line count before any other record is written.
            try
            {
                StreamReader leerxml = new StreamReader(archivo_detalle);
                xmltexto = leerxml.ReadToEnd();
                leerxml.Close();
            }
            catch (Exception ex)
            {
                Console.Write("Error al leer el XML presione una tecla para terminar . . . ");
                miserrores.escribir_error("<error>Carga XML Registro 1;;" + ex.Message + "</error>");
                Console.WriteLine(miserrores.recuperar_errores());
                return miserrores.recuperar_errores();
            }

            // Xml parses the text into rows; count() and get(column, row) are the only operations
            // used on it here.
            Xml tabla = null;
            try
            {
                tabla = new Xml(xmltexto);
            }
            catch (Exception ex)
            {
                miserrores.escribir_error("<error>Carga XML Registro 2;;" + ex.Message + "</error>");
                Console.WriteLine(miserrores.recuperar_errores());
                return miserrores.recuperar_errores();
            }

            // Example: a detail file of 10 rows, one of them the "total" row, gives 9 here, and
            // the header gets 9 + 4 = 13.
            cantidad_registros = tabla.count() - 1;

            // The parsed detail table is dropped here; the same file is read and parsed again
            // further down for the type-2 records.
            tabla = null;

                // REGISTRO TIPO 0
                string ngcliente = "0024";

                // The collector is a static property of registrotipo0 and must be set before the
                // object initializer below, because every setter the initializer runs writes to
                // it.
                registrotipo0.errores = miserrores;
                // The initializer runs the setters in the order listed. numero_rut must stay
                // before digito_verificador, whose setter reads the padded numero_rut. The 4 added
                // to the row count stands for the one type-0, two type-1 and one type-3 records.
                // numero_version here replaces the "14" set by the constructor.
                registrotipo0 registro0 = new registrotipo0()
                    {
                        tipo_registro = "0",
                        ano_tributario = ano_tributario,
                        numero_formulario = "1835",
                        numero_rut = rut_empresa.Split('-')[0],
                        digito_verificador = rut_empresa.Split('-')[1],
                        total_registros = (cantidad_registros + 4).ToString(),
                        codigo_empresa = "74",
                        numero_cliente = ngcliente,
                        checksum_declarante = "0000000000",
                        checksum_sii = "0000000000",
                        codigo_prestacion = "I",
                        tipo_declaracion = tipo,
                        folio = folio,
                        dia = "00",
                        mes = "00",
                        ano = "0000",
                        hora = "00",
                        minuto = "00",
                        segundo = "0000",
                        numero_version = "24",
                        numero_atencion = "00000000"
                    };

                // Passing gintanio always matches the year check inside, so a full header line is
                // produced; any setter problems are only in miserrores.
                string registrostr0 = registro0.retorna_registro_tipo_0(ddjj1835.gintanio);
                // Taken from the record and not from the argument, so the other records get the
                // folio already padded to 7 digits.
                folio_global = registro0.folio;
                // The name uses the RUT padded to 8 digits: "1234567-8" gives "01234567.835". The
                // zip at the end uses the unpadded "1234567".
                string archivosalida = directorio_salida + "\\" + registro0.numero_rut + ".835";

                // Opened before the try so that the finally below can close it on every way out of
                // the try.
                StreamWriter salida = new StreamWriter(archivosalida);
            try
            {
                salida.WriteLine(registrostr0);

                registro0 = null;
                tabla = null;


                // cargar archivo cliente
                try
                {
                    // Only row 0 of the client file is used, for the company name, address, city
                    // and phones.
                    StreamReader leerxml = new StreamReader(archivo_cliente);
                    xmltexto = leerxml.ReadToEnd();
                    leerxml.Close();
                }
                catch (Exception ex)
                {
                    Console.Write("Error al leer el XML presione una tecla para terminar . . . ");
                    miserrores.escribir_error("<error>Carga XML Registro 0;;" + ex.Message + "</error>");
                    // A failure to read or parse the client file, like one of the detail file,
                    // ends the call with the collected errors.
                    return miserrores.recuperar_errores();
                }

                try
                {
                    tabla = new Xml(xmltexto);
                }
                catch (Exception ex)
                {
                    miserrores.escribir_error("<error>Carga XML Registro 1;;" + ex.Message + "</error>");
                    Console.WriteLine(miserrores.recuperar_errores());
                    return miserrores.recuperar_errores();
                }

                // REGISTRO TIPO 1

                if (tipo == "O")
                {
                    // The legal representative's RUT and digit are passed in separately and are
                    // used as given, without a split on '-'.
                    rut_representante = rut_rep_legal;
                    dv_representante = dvr_rep_legal;
                }
                else
                {
                    rut_representante = rut_rep_legal;
                    dv_representante = dvr_rep_legal;
                }

                // For tipo "O" the fields about a previous declaration get fixed zeros and a
                // blank. Any other tipo reads rut_anterior with Split('-'), so it must then
                // contain a '-', and sets the previous presentation code to "M". Only ñ and Ñ are
                // replaced in the text fields; other accented letters pass through unchanged.
                registrotipo1_1 registro1 = new registrotipo1_1()
                    {
                        errores = miserrores,
                        tipo_registro = "1",
                        determina_orden_preced = "1",
                        periodo_tributario = ano_tributario,
                        numero_formulario = "1835",
                        codigo_presentacion = "I",
                        n_de_folio = folio_global,
                        tipo_declaracion = tipo,
                        numero_rut_anterior =   tipo=="O"? "00000000" : rut_anterior.Split('-')[0],
                        digito_verificador_anterior = tipo == "O" ? "0" : rut_anterior.Split('-')[1],
                        codigo_presentacion_anterior = tipo == "O" ? " " : "M",
                        n_de_folio_anterior = tipo == "O" ? "0" : folio_anterior,
                        numero_rut_declarante = rut_empresa.Split('-')[0],
                        digito_verificador_declarante = rut_empresa.Split('-')[1],
                        razon_social = tabla.get("razon_social",0).Replace("ñ", "n").Replace("Ñ", "N"),
                        direccion_postal = tabla.get("direccion",0).Replace("ñ", "n").Replace("Ñ", "N"),
                        
                    };
                // Each record line is written as soon as it is built, so the file order is type 0,
                // 1 (order 1), 1 (order 2), the type-2 records and then type 3.
                string salida1_1 = registro1.retorna_registro_tipo_1_1(ddjj1835.gintanio);
                salida.WriteLine(salida1_1);
                registro1 = null;


                // The phone is reduced to its digits by removing the country prefix, the spaces
                // and any leftover '+': "+56 9 1234 5678" becomes "912345678".
                registrotipo1_2 registro1_2 = new registrotipo1_2()
                    {
                        errores = miserrores,
                        tipo_registro = "1",
                        determina_orden_preced = "2",
                        comuna = tabla.get("ciudad",0).Replace("ñ", "n").Replace("Ñ", "N"),
                        correo_electronico = correo_electronico,
                        codigo_pais_fax = "56",
                        cod_area_ciudad_fax = "09",
                        telefono_fax = "0000000",
                        codigo_pais = "56",
                        cod_area_ciudad = "09",
                        telefono = tabla.get("telefonos",0).Replace("+56","").Replace(" ","").Replace("+",""),
                        codigo_empresa = "74",
                        numero_cliente = ngcliente,
                        unidad = "00000",
                        numero_caja = "000",
                        numero_paquete = "00000"
                    };
                string salida1_2 = registro1_2.retorna_registro_tipo_1_2(ddjj1835.gintanio);
                salida.WriteLine(salida1_2);
                registro1_2 = null;

                // REGISTRO TIPO 2   


                double total = 0;
                // Both values stay 0 if the detail file has no row whose secuencia is "total".
                double total_casos = 0;

                // cargar archivo detalle
                try
                {
                    // Same file as the first read; it is read again because the earlier table was
                    // dropped after counting.
                    StreamReader leerxml2 = new StreamReader(archivo_detalle);
                    xmltexto = leerxml2.ReadToEnd();
                    leerxml2.Close();
                }
                catch (Exception ex)
                {
                    Console.Write("Error al leer el XML presione una tecla para terminar . . . ");
                    miserrores.escribir_error("<error>Carga XML Registro 1;;" + ex.Message + "</error>");
                    Console.WriteLine(miserrores.recuperar_errores());
                }
                tabla = null;
                try
                {
                    tabla = new Xml(xmltexto);
                }
                catch (Exception ex)
                {
                    miserrores.escribir_error("<error>Carga XML Registro 2;;" + ex.Message + "</error>");
                    Console.WriteLine(miserrores.recuperar_errores());
                }


                // Walks every row, the total row included, so type-2 lines come out in the same
                // order as the rows of the detail file.
                for (int i = 0; i < tabla.count(); i = i + 1)
                {
                    if (tabla.get("secuencia",i) == "total")
                    {
                        // The total is parsed as a whole number and kept in a double, so 1500000
                        // is written later as "1500000" by ToString.
                        total = long.Parse(tabla.get("monto",i));
                        total_casos = int.Parse(tabla.get("registro",i));
                    }
                    else
                    {
                        // A new record object is built for each row, and its setters log problems
                        // for that row into the shared collector.
                        registrotipo2 registro2 = new registrotipo2();
                        registro2.errores = miserrores;

                        registro2.tipo_registro = "2";
                        registro2.numero_formulario = "1835";
                        registro2.codigo_presentacion = "I";
                        registro2.n_de_folio = folio_global;
                        registro2.tipo_declaracion = tipo;
                        registro2.numero_rut = rut_empresa.Split('-')[0];
                        registro2.digito_verificador = rut_empresa.Split('-')[1];

                        string rut_propietario;
                        string rut_arrendatario;


                        // Both RUTs are read as "number-digit"; the owner's is always split, while
                        // the tenant's is split only for tipo_declarante "C".
                        rut_propietario = tabla.get("rut_propietario",i);
                        rut_arrendatario = tabla.get("rut_arrendatario",i);

                        registro2.tipo_declarante = tabla.get("tipo_declarante",i);
                        registro2.rol = tabla.get("rol",i);
                        registro2.predio = tabla.get("predio",i);
                        registro2.codigo_comuna = tabla.get("codigo_comuna",i);
                        registro2.nombre_comuna = tabla.get("nombre_comuna",i).Replace("ñ", "n").Replace("Ñ", "N");
                        registro2.numero_rut_propietario = rut_propietario.Split('-')[0];
                        registro2.digito_verificador_propietario = rut_propietario.Split('-')[1];
                        // Only tipo_declarante "C" carries a tenant RUT; any other value writes
                        // "00000000" and a blank digit.
                        if (tabla.get("tipo_declarante",i) == "C")
                        {
                            registro2.numero_rut_arrendatario = rut_arrendatario.Split('-')[0];
                            registro2.digito_verificador_arrendatario = rut_arrendatario.Split('-')[1];
                        }
                        else
                        {
                            registro2.numero_rut_arrendatario = "00000000";
                            registro2.digito_verificador_arrendatario = " ";
                        }
                        registro2.monto = tabla.get("monto",i);

                        // Each month column is a flag: any non-empty value writes "X", an empty
                        // one writes a blank. For example, a row with only m1 and m12 filled gives
                        // "X" for January and December and blanks for the other ten months.
                        registro2.enero = (string.IsNullOrEmpty(tabla.get("m1",i))) ? " " : "X";
                        registro2.febrero = (string.IsNullOrEmpty(tabla.get("m2",i))) ? " " : "X";
                        registro2.marzo = (string.IsNullOrEmpty(tabla.get("m3",i))) ? " " : "X";
                        registro2.abril = (string.IsNullOrEmpty(tabla.get("m4",i))) ? " " : "X";
                        registro2.mayo = (string.IsNullOrEmpty(tabla.get("m5",i))) ? " " : "X";
                        registro2.junio = (string.IsNullOrEmpty(tabla.get("m6",i))) ? " " : "X";
                        registro2.julio = (string.IsNullOrEmpty(tabla.get("m7",i))) ? " " : "X";
                        registro2.agosto = (string.IsNullOrEmpty(tabla.get("m8",i))) ? " " : "X";
                        registro2.septiembre = (string.IsNullOrEmpty(tabla.get("m9",i))) ? " " : "X";
                        registro2.octubre = (string.IsNullOrEmpty(tabla.get("m10",i))) ? " " : "X";
                        registro2.noviembre = (string.IsNullOrEmpty(tabla.get("m11",i))) ? " " : "X";
                        registro2.diciembre = (string.IsNullOrEmpty(tabla.get("m12",i))) ? " " : "X";
                        // These four values, like rol, predio and monto above, are passed on
                        // unchanged to the registrotipo2 setters.
                        registro2.amoblado = tabla.get("amoblado",i);
                        registro2.destino = tabla.get("destino",i);
                        registro2.dfl2 = tabla.get("dfl2",i);
                        registro2.naturaleza = tabla.get("naturaleza",i);

                        string registro2str = registro2.retorna_registro_tipo_2(ddjj1835.gintanio);
                        salida.WriteLine(registro2str);
                        registro2 = null;
                    }
                }

                // REGISTRO TIPO 3
                registrotipo3_1 registro3 = new registrotipo3_1()
                {
                    errores = miserrores,
                    tipo_registro = "3",
                    numero_formulario = "1835",
                    codigo_presentacion = "I",
                    folio = folio_global,
                    numero_rut = rut_empresa.Split('-')[0],
                    digito_verificador = rut_empresa.Split('-')[1],
                    total_casos_informados = total_casos.ToString(),
                    total_monto_arriendo = total.ToString(),
                    dia_presentacion = "00",
                    mes_presentacion = "000",
                    ano_presentacion = "0000",
                    numero_rut_representante = rut_representante,
                    digito_verificador_rep = dv_representante
                };
                // The counts and amount come from the "total" row and not from the rows counted
                // above; the presentation date is filled with zeros.
                string registro3str = registro3.retorna_registro_tipo_3_1(ddjj1835.gintanio);
                salida.WriteLine(registro3str);
                registro3 = null;
            }
            finally
            {
                // The output is closed on every way out, also when a value of the files can't be read,
                // such as a total that is not a number or an owner RUT without its '-'.
                salida.Close();
            }

                // Runs after the writer has been closed by the finally, so the zip gets the
                // complete file.
                CrearZip(archivosalida, directorio_salida, rut_empresa.Split('-')[0]);
 
                // Errors from setters, including invalid RUT digits, are returned here and do not
                // stop the file or the zip from being written.
                return miserrores.recuperar_errores();        

        }

        
    }


    /// <summary>
    /// Collects error fragments as one growing string and wraps them in a &lt;tabla&gt; element
    /// when they are read.
    /// </summary>
    public class errores
    {

        private string _xmlsalida = "";
        private string _xmlerrores = "";

        public errores()
        {
        }

        public void escribir_error(string error)
        {

            // Each entry is followed by "\n\r", a line feed and then a carriage return, and
            // entries are kept in the order they were logged.
            _xmlerrores = _xmlerrores + error + "\n\r";
        }

        public void limpiar_errores()
        {
            // Creaddjj calls this at the start of each run, so messages from a previous call are
            // not returned again.
            _xmlerrores = "";
        }

        public string recuperar_errores()
        {
            // Example: after one entry "<error>x</error>" this returns
            // "<tabla>\n\r<error>x</error>\n\r</tabla>". Reading does not clear the list.
            _xmlsalida = "<tabla>\n\r" + _xmlerrores + "</tabla>";
            return _xmlsalida;
        }
    }

    /// <summary>
    /// Header record of the declaration. Most setters check the value, log each failed check to the
    /// static collector, then store a normalized form. The date, time, version and attention-number
    /// setters throw ArgumentException on a blank value instead.
    /// </summary>
    public class registrotipo0
    {
        private string _tipo_registro;
        private string _ano_tributario;
        private string _numero_formulario;
        private string _numero_rut;
        private string _digito_verificador;
        private string _total_registros;
        private string _codigo_empresa;
        private string _numero_cliente;
        private string _checksum_declarante;
        private string _checksum_sii;
        private string _codigo_prestacion;
        private string _tipo_declaracion;
        private string _folio;
        private string _dia;
        private string _mes;
        private string _ano;
        private string _hora;
        private string _minuto;
        private string _segundo;
        private string _numero_version;
        private string _numero_atencion;
        /// <summary>
        /// Static, so every registrotipo0 instance logs to whichever collector was assigned last.
        /// </summary>
        private static errores _errores;

        public static errores errores
        {
            get { return registrotipo0._errores; }
            set { registrotipo0._errores = value; }
        }

        

        /// <summary>
        /// Defaults that Creaddjj's initializer then overwrites with the same checksums and with
        /// version "24".
        /// </summary>
        public registrotipo0()
        {
            checksum_sii = "0000000000";
            checksum_declarante = "0000000000";
            numero_version = "14";
        }

        public string tipo_registro
        {
            get
            {
                return this._tipo_registro;
            }
            set
            {
                // The local variable hides the field of the same name. If parsing fails it stays
                // 0, so "X" is logged as an error and stored as "0".
                int _tipo_registro = 0;

                // value.ToString() is called first, so a null value throws NullReferenceException
                // before any of the checks run.
                if (string.IsNullOrEmpty(value.ToString())) errores.escribir_error("<fila><error>Registro tipo 0;Tipo Registro;valor no puede ser vacio</error></fila>");
                if (value.Length != 1) errores.escribir_error("<fila><error>Registro tipo 0;Tipo Registro;valor debe ser un numero de un digito</error></fila>");
                if (!int.TryParse(value, out _tipo_registro))
                {
                    errores.escribir_error("<fila><error>Registro tipo 0;Tipo Registro;valor debe ser un numero</error></fila>");
                }

                if (_tipo_registro != 0)
                {
                    errores.escribir_error("<fila><error>Registro tipo 0;Tipo Registro;valor debe ser el numero 0</error></fila>");
                }
                this._tipo_registro = _tipo_registro.ToString();
            }
        }

        public string ano_tributario
        {
            get
            {
                return this._ano_tributario;
            }
            set
            {
                int _ano_tributario = 0;

                if (string.IsNullOrEmpty(value.ToString())) errores.escribir_error("<fila><error>Registro tipo 0;Año tributario;valor no puede ser vacio</error></fila>");
                if (!int.TryParse(value, out _ano_tributario)) errores.escribir_error("<fila><error>Registro tipo 0;Año tributario;valor no puede ser numérico</error></fila>");
                // A non-numeric year is logged and stored as "0", and any year other than gintanio
                // is logged as well.
                if (_ano_tributario != ddjj1835.gintanio)
                {
                    errores.escribir_error("<fila><error>Registro tipo 0;Año tributario;valor debe ser el el año ddjj1835.gintanio</error></fila>");
                }

                this._ano_tributario = _ano_tributario.ToString();
            }
        }

        public string numero_formulario
        {
            get
            {
                return this._numero_formulario;
            }
            set
            {
                int _numero_formulario = 0;

                if (string.IsNullOrWhiteSpace(value.ToString())) errores.escribir_error("<fila><error>Registro tipo 0;Número de Formulario;valor no puede ser vacio</error></fila>");
                if (!int.TryParse(value, out _numero_formulario)) errores.escribir_error("<fila><error>Registro tipo 0;Número de Formulario;valor debe ser numérico</error></fila>");
                // The parsed number is stored, so "01835" is kept as "1835".
                if (_numero_formulario != 1835) errores.escribir_error("<fila><error>Registro tipo 0;Número de Formulario;valor debe ser el formulario 1887</error></fila>");

                this._numero_formulario = _numero_formulario.ToString();
            }
        }

        public string numero_rut
        {
            get
            {
                return this._numero_rut;
            }
            set
            {
                long _numero_rut = 0;

                if (string.IsNullOrEmpty(value.ToString())) errores.escribir_error("<fila><error>Registro tipo 0;Número de RUT;valor no puede ser vacio</error></fila>");
                if (!(long.TryParse(value, out _numero_rut) && _numero_rut >= 0 && _numero_rut <= 99999999)) { _numero_rut = 0; errores.escribir_error("<fila><error>Registro tipo 0;Número de RUT;valor debe ser un numero mayor a cero</error></fila>"); }

                // A non-numeric, negative or over-long RUT is logged and stored as "00000000". Otherwise it is
                // left-padded to 8 digits, for example 1234567 becomes "01234567".
                this._numero_rut = _numero_rut.ToString().PadLeft(8, '0');
            }
        }

        public string digito_verificador
        {
            get
            {
                return this._digito_verificador;
            }
            set
            {
                if (string.IsNullOrWhiteSpace(value.ToString())) errores.escribir_error("<fila><error>Registro tipo 0;Digito Verificador;valor no puede ser vacio</error></fila>");
                if (value.Length != 1) errores.escribir_error("<fila><error>Registro tipo 0;Digito Verificador;valor debe ser un caracter</error></fila>");
                // The digit is compared with what validaciones.Digito returns for the stored
                // padded RUT; int.Parse turns "01234567" into 1234567, and a RUT that was logged
                // as bad is checked here as 0.
                if (value != validaciones.Digito(int.Parse(this.numero_rut))) errores.escribir_error("<fila><error>Registro tipo 0;Digito Verificador;Rut invalido " + this.numero_rut + ", error en  Digito Verrificador</error></fila>");

                this._digito_verificador = value;
            }
        }

        public string total_registros
        {
            get
            {
                return this._total_registros;
            }
            set
            {
                int _total_registros = 0;

                if (string.IsNullOrEmpty(value.ToString())) errores.escribir_error("<fila><error>Registro tipo 0;Total Registros;valor no puede ser vacio</error></fila>");
                if (!int.TryParse(value, out _total_registros)) errores.escribir_error("<fila><error>Registro tipo 0;Total Registros;valor debe ser numerico</error></fila>");
                if (!(_total_registros >= 1)) errores.escribir_error("<fila><error>Registro tipo 0;Total Registros;valor debe ser numerico mayor a cero</error></fila>");

                // Padded to 7 digits: 13 becomes "0000013".
                this._total_registros = _total_registros.ToString().PadLeft(7, '0');
            }
        }

        public string codigo_empresa
        {
            get
            {
                return this._codigo_empresa;
            }
            set
            {
                int _codigo_empresa = 0;

                if (string.IsNullOrEmpty(value.ToString())) errores.escribir_error("<fila><error>Registro tipo 0;Código Empresa;valor no puede ser vacio</error></fila>");
                if (!(int.TryParse(value, out _codigo_empresa) && value.Length == 2)) errores.escribir_error("<fila><error>Registro tipo 0;Código Empresa;valor debe ser numerico de largo 2</error></fila>");
                // Only the exact text "74" passes, and the value is stored as given, without
                // padding.
                if (value != "74") errores.escribir_error("<fila><error>Registro tipo 0;Código Empresa;valor debe ser 74</error></fila>");

                this._codigo_empresa = value;
            }
        }

        public string numero_cliente
        {
            get
            {
                return this._numero_cliente;
            }
            set
            {
                int _numero_cliente = 0;

                if (string.IsNullOrEmpty(value.ToString())) errores.escribir_error("<fila><error>Registro tipo 0;Número Cliente;valor no puede ser vacio</error></fila>");
                // Creaddjj passes "0024", which is numeric with length 4, so it raises no error.
                if (!(int.TryParse(value, out _numero_cliente) && value.Length == 4)) errores.escribir_error("<fila><error>Registro tipo 0;Código Empresa;valor debe ser numerico de largo 4</error></fila>");

                this._numero_cliente = value;
            }
        }

        public string checksum_declarante
        {
            get
            {
                return this._checksum_declarante;
            }
            set
            {
                int _checksum_declarante = 0;

                if (string.IsNullOrEmpty(value.ToString())) errores.escribir_error("<fila><error>Registro tipo 0;Checksum Declarante;valor no puede ser vacio</error></fila>");
                if (!int.TryParse(value, out _checksum_declarante)) errores.escribir_error("<fila><error>Registro tipo 0;Checksum Declarante;valor debe ser numerico </error></fila>");

                // Stored as given, not padded; Creaddjj and the constructor both pass ten zeros.
                this._checksum_declarante = value;
            }
        }

        public string checksum_sii
        {
            get
            {
                return this._checksum_sii;
            }
            set
            {
                int _checksum_sii = 0;

                if (string.IsNullOrWhiteSpace(value.ToString())) errores.escribir_error("<fila><error>Registro tipo 0;Checksum SII;valor no puede ser vacio</error></fila>");
                if (!int.TryParse(value, out _checksum_sii)) errores.escribir_error("<fila><error>Registro tipo 0;Checksum SII;valor debe ser numerico </error></fila>");

                this._checksum_sii = value;
            }
        }

        public string codigo_prestacion
        {
            get
            {
                return this._codigo_prestacion;
            }
            set
            {
                if (string.IsNullOrWhiteSpace(value.ToString())) errores.escribir_error("<fila><error>Registro tipo 0;Código Prestación;valor no puede ser vacio</error></fila>");
                if (value != "I") errores.escribir_error("<fila><error>Registro tipo 0;Código Prestación;valor debe ser la letra I</error></fila>");

                this._codigo_prestacion = value;
            }
        }

        public string tipo_declaracion
        {
            get
            {
                return this._tipo_declaracion;
            }
            set
            {
                if (string.IsNullOrWhiteSpace(value.ToString())) errores.escribir_error("<fila><error>Registro tipo 0;Tipo de Declaración;valor no puede ser vacio</error></fila>");
                // Only "O" or "R" passes; any other value is logged and still stored.
                if (value != "O" && value != "R") errores.escribir_error("<fila><error>Registro tipo 0;Tipo de Declaración;valor debe ser la letra R o la letra O</error></fila>");

                this._tipo_declaracion = value;
            }
        }

        public string folio
        {
            get
            {
                return this._folio;
            }
            set
            {
                Int64 _folio = 0;

                if (string.IsNullOrWhiteSpace(value.ToString())) errores.escribir_error("<fila><error>Registro tipo 0;Folio;valor no puede ser vacio</error></fila>");
                if (!Int64.TryParse(value, out _folio)) errores.escribir_error("<fila><error>Registro tipo 0;Folio;valor debe ser numerico</error></fila>");
                if (!(_folio >= 1)) errores.escribir_error("<fila><error>Registro tipo 0;Folio;valor debe ser numerico mayor a cero</error></fila>");

                // Values of fewer than 7 digits are padded, for example "45" becomes "0000045"; a
                // longer folio keeps its full length.
                this._folio = _folio.ToString().PadLeft(7, '0');
            }
        }

        public string dia
        {
            get
            {
                return this._dia;
            }
            set
            {
                // Unlike the setters above, a blank value here throws instead of being logged;
                // Creaddjj passes zeros, so this does not trigger there.
                if (string.IsNullOrWhiteSpace(value.ToString())) throw new ArgumentException("Valor no puede ser vacio");

                this._dia = value;
            }
        }

        public string mes
        {
            get
            {
                return this._mes;
            }
            set
            {
                if (string.IsNullOrWhiteSpace(value.ToString())) throw new ArgumentException("Valor no puede ser vacio");

                this._mes = value;
            }
        }

        public string ano
        {
            get
            {
                return this._ano;
            }
            set
            {
                if (string.IsNullOrWhiteSpace(value.ToString())) throw new ArgumentException("Valor no puede ser vacio");

                this._ano = value;
            }
        }

        public string hora
        {
            get
            {
                return this._hora;
            }
            set
            {
                if (string.IsNullOrWhiteSpace(value.ToString())) throw new ArgumentException("Valor no puede ser vacio");

                this._hora = value;
            }
        }

        public string minuto
        {
            get
            {
                return this._minuto;
            }
            set
            {
                if (string.IsNullOrWhiteSpace(value.ToString())) throw new ArgumentException("Valor no puede ser vacio");

                this._minuto = value;
            }
        }

        public string segundo
        {
            get
            {
                return this._segundo;
            }
            set
            {
                if (string.IsNullOrWhiteSpace(value.ToString())) throw new ArgumentException("Valor no puede ser vacio");

                this._segundo = value;
            }
        }

        public string numero_version
        {
            get
            {
                return this._numero_version;
            }
            set
            {
                if (string.IsNullOrWhiteSpace(value.ToString())) throw new ArgumentException("Valor no puede ser vacio");

                this._numero_version = value;
            }
        }

        public string numero_atencion
        {
            get
            {
                return this._numero_atencion;
            }
            set
            {
                if (string.IsNullOrWhiteSpace(value.ToString())) throw new ArgumentException("Valor no puede ser vacio");

                // Padded to 8 digits, for example "123" becomes "00000123"; a longer value is kept
                // as is.
                this._numero_atencion = value.PadLeft(8,'0');
            }
        }

        /// <summary>
        /// With the values Creaddjj passes, the fields add up to 86 characters
        /// (1+4+4+8+1+7+2+4+10+10+1+1+7+2+2+4+2+2+4+2+8), and the 25 spaces bring the line to 111.
        /// The width only holds while every setter produced its usual length.
        /// </summary>
        public string retorna_registro_tipo_0(Int32 anodj)
        {
            if (anodj == ddjj1835.gintanio)
            {
                // Fields are joined in a fixed order with no separators, so a single field of the
                // wrong length shifts every field after it.
                string cadena = tipo_registro + ano_tributario + numero_formulario + numero_rut + digito_verificador + total_registros + codigo_empresa + numero_cliente + checksum_declarante + checksum_sii + this._codigo_prestacion + this._tipo_declaracion + folio + dia + mes + ano + hora + minuto + segundo + numero_version + numero_atencion;
                return cadena + "".PadRight(25, ' ');
            }
            else
            {
                // For any other year an empty string is returned, and Creaddjj would then write an
                // empty line as the header.
                errores.escribir_error("<fila><error>Registro tipo 0;Retorna registro;Año no soportado por version actual</error></fila>");
                return "";
            }
        }

    }

}
