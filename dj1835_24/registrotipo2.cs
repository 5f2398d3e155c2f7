/*
 * Holds one type 2 record of form 1835 as a set of string properties. Each setter checks the
 * incoming text, writes a "<fila><error>…</error></fila>" message to the shared errores object for
 * every rule the value breaks, and then stores a normalized value whether or not a message was
 * written. Numeric fields are parsed and zero-padded to fixed widths, and a number that fails to
 * parse falls back to zero; some text fields are trimmed and padded, and others are kept as given.
 * Several setters read other properties, so the order of calls matters: errores first, each RUT
 * before its check digit, and tipo_declarante before the tenant RUT and digit.
 * retorna_registro_tipo_2 then joins the stored values into one line, but only for the year held
 * in ddjj1835.gintanio.
 */
using System;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksum;

namespace dj1835_24
{
    /// <summary>
    /// Clase que maneja el registro tipo 2: es el espejo del registro tipo 2 del archivo, y permite revisar los datos ingresados
    /// </summary>
    public class registrotipo2
    {
        //estos son los campos  del registro tipo 2 
        private string _tipo_registro;
        private string _numero_formulario;
        private string _codigo_presentacion;
        private string _n_de_folio;
        private string _tipo_declaracion;
        private string _numero_rut;
        private string _digito_verificador;
        private string _numero_rut_receptor;
        private string _digito_verificador_receptor;
        private string _tipo_declarante;
        private string _numero_rut_propietario;
        private string _digito_verificador_propietario;
        private string _numero_rut_arrendatario;
        private string _digito_verificador_arrendatario;
        private string _rol;
        private string _predio;
        private string _codigo_comuna;
        private string _nombre_comuna;
        private string _monto;
        /// <summary>
        /// _enero through _diciembre hold the twelve month values exactly as received, since their
        /// setters only test for emptiness.
        /// </summary>
        private string _enero;
        private string _febrero;
        private string _marzo;
        private string _abril;
        private string _mayo;
        private string _junio;
        private string _julio;
        private string _agosto;
        private string _septiembre;
        private string _octubre;
        private string _noviembre;
        private string _diciembre;
        private string _amoblado;
        private string _destino;
        private string _dfl2;
        private string _naturaleza;
        /// <summary>
        /// Message sink shared by every setter and by retorna_registro_tipo_2. None of them checks
        /// it for null, so it must be assigned before the first property is set, or the first
        /// message written throws NullReferenceException.
        /// </summary>
        private errores _errores;

        /// <summary>
        /// Sets nothing, so every field, _errores included, starts as null. A getter read before
        /// its setter has run returns null.
        /// </summary>
        public registrotipo2()
        {
        

        }
        /// <summary>
        /// atributo errores de la clase, que ayuda a mantener un listado de los errores. 
        /// </summary>
        public errores errores {
            
            get
            {
                return _errores;
            }
            set
            {
                _errores = value;
            }
        }
        
        /// <summary>
        /// Atributo campo1 
        /// </summary>
        public string tipo_registro
        {
            get
            {
                return _tipo_registro;
            }
            // Each failing check writes its own message, so one bad value can produce several. For
            // example, "x" logs the not-a-number and not-2 messages, while "22" logs the one-digit
            // and not-2 messages.
            set
            {
                int cantidad = 0;

                // Calling value.ToString() on a null value throws NullReferenceException before
                // any message is written. The same holds for every setter in this class.
                if (string.IsNullOrEmpty(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 2;Tipo Registro;valor no puede ser vacio</error>" +
                                       "</fila>");
                if (value.Length != 1)
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 2;Tipo Registro;valor debe ser un numero de un digito</error>" +
                                           "</fila>");
                // int.TryParse sets cantidad to 0 when it fails, which is why a non-numeric value
                // also reaches the not-2 message below.
                if (!(int.TryParse(value, out cantidad)))
                {
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 2;Tipo Registro;valor debe ser un numero</error>" +
                                           "</fila>");
                }

                if (cantidad != 2)
                {
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 2;Tipo Registro;valor debe ser el numero 2</error>" +
                                           "</fila>");
                }
              
               // The parsed integer is stored, not the input text. A failed parse stores "0", and
               // " 2" becomes "2", because int.TryParse accepts surrounding whitespace, though its
               // length of 2 has already logged the one-digit message.
               _tipo_registro = cantidad.ToString(); ;
            }
        }

        /// <summary>
        /// Atributo campo2 
        /// </summary>
        public string numero_formulario
        {
            get
            {
                return _numero_formulario;
            }
            set
            {
                // The local is named monto but holds the parsed form number.
                int monto = 0;

                if (string.IsNullOrWhiteSpace((value.ToString())))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 2;Número de Formulario;valor no puede ser vacio</error>" +
                                       "</fila>");
                // A failed parse leaves monto at 0, so non-numeric text also fails the 1835 test
                // below and logs a second message.
                if (!(int.TryParse(value, out monto)))
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 2;Número de Formulario;valor debe ser numérico</error>" +
                                           "</fila>");
                if (monto != 1835)
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 2;Número de Formulario;valor debe ser el formulario 1835</error>" +
                                           "</fila>");

                // The parsed number is stored. With a valid form this is the four characters
                // "1835", which retorna_registro_tipo_2 places right after the record type.
                _numero_formulario = monto.ToString(); ;
            }
        }
        /// <summary>
        /// Atributo campo3 

        /// </summary>
        public string codigo_presentacion
        {
            get
            {
                return _codigo_presentacion;
            }
            set
            {
                if (string.IsNullOrWhiteSpace(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 2;Código Presentación;valor no puede ser vacio</error>" +
                                       "</fila>");
                // The C# string comparison is ordinal and case-sensitive, so "i", " I" or "I " are
                // all logged.
                if (value != "I")
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 2;Código Presentación;valor debe ser la letra I</error>" +
                                           "</fila>");
                // The raw value is kept even when a message was logged. Its length, normally 1,
                // becomes the width of this field in the output line.
                _codigo_presentacion = value;
            }
        }
        /// <summary>
        /// Atributo campo4 

        /// </summary>
        public string n_de_folio
        {
            get
            {
                return _n_de_folio;
            }
            set
            {
                // Int64 is used so that long folio numbers still parse instead of failing as they
                // would with int.
                Int64 cantidad = 0;

                if (string.IsNullOrWhiteSpace(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 2;Folio;valor no puede ser vacio</error>" +
                                       "</fila>");

                if (!(Int64.TryParse(value, out cantidad)))
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 2;Folio;valor debe ser numerico</error>" +
                                           "</fila>");

                // A failed parse leaves cantidad at 0, so non-numeric text logs both this message
                // and the one above, and zero itself is caught here.
                if (cantidad < 1)
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 2;Folio;valor debe ser numerico mayor a cero</error>" +
                                           "</fila>");
                // PadLeft only widens: 42 becomes "0000042", while an eight-digit folio stays
                // eight characters and makes the output line longer. A failed parse stores
                // "0000000".
                _n_de_folio = cantidad.ToString().PadLeft(7, '0');
            }
        }
        /// <summary>
        /// Atributo campo5 

        /// </summary>
        public string tipo_declaracion
        {
            get
            {
                return _tipo_declaracion;
            }
            set
            {
                if (string.IsNullOrWhiteSpace(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 2;Tipo de Declaración;valor no puede ser vacio</error>" +
                                       "</fila>");
                // Only the exact uppercase letters O and R pass. The raw value is stored either
                // way.
                if ((value != "O") && (value != "R"))
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 2;Código Prestación;valor debe ser la letra O o letra R</error>" +
                                           "</fila>");
                _tipo_declaracion = value;
            }
        }

        public string numero_rut
        {

            get
            {
                return _numero_rut;
            }
            set
            {
                // rut stays 0 unless parsing succeeds and the number is in range, and that 0 is
                // what the padding below turns into zeros.
                Int64 rut = 0;

                // A whitespace-only value passes this test but fails the parse below, so it is
                // still logged, once.
                if (string.IsNullOrEmpty(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 2;Número de RUT;valor no puede ser vacio</error>" +
                                       "</fila>");

                // The value is parsed as Int64 and then bounded to 0..99999999. This keeps the
                // stored text at exactly eight digits, so the int.Parse in digito_verificador can
                // never overflow or fail.
                if (!(Int64.TryParse(value, out rut) && rut >= 0 && rut <= 99999999))
                {
                    rut = 0;
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 2;Número de RUT;valor debe ser un numero mayor a cero</error>" +
                                           "</fila>");
                }
                // The RUT is padded to 8 characters. For example, "1234567" becomes "01234567". A
                // failed parse, a negative number or one longer than 8 digits stores "00000000".
                _numero_rut = rut.ToString().PadLeft(8, '0');

            }
        }
        /// <summary>
        /// Atributo campo6 

        /// </summary>
        public string digito_verificador
        {
            get
            {
                return _digito_verificador;
            }
            // Depends on numero_rut, which must already be set: int.Parse of a null numero_rut
            // throws ArgumentNullException instead of logging a message.
            set
            {
                if (string.IsNullOrEmpty(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 2;Digito Verificador;valor no puede ser vacio</error>" +
                                       "</fila>");
                // A value longer than one character is logged here and then almost surely fails
                // the comparison below as well.
                if (value.Length != 1)
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 2;Digito Verificador;valor debe ser un caracter</error>" +
                                           "</fila>");
                // The expected character comes from validaciones.Digito applied to the integer
                // form of the stored eight-digit RUT. "01234567" is parsed as 1234567. The match
                // is an exact, case-sensitive string comparison.
                if (value != validaciones.Digito(int.Parse(numero_rut)))
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 2;Digito Verificador;Rut invalido " + numero_rut + ", error en  Digito Verrificador</error>" +
                                           "</fila>");
                // The given character is stored even when it does not match the computed digit.
                _digito_verificador = value;
            }
        }

        /// <summary>
        /// Atributo campo7 

        /// </summary>
        public string numero_rut_receptor
        {
            get
            {
                return _numero_rut_receptor;
            }
            // Follows the same rule as numero_rut: the value must be 0..99999999 and is padded to
            // eight digits. For example, "7654321" is stored as "07654321", and anything out of
            // range or non-numeric is stored as zeros after logging.
            set
            {
                Int64 rut = 0;

                if (string.IsNullOrEmpty(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 2;Número de RUT Receptor;valor no puede ser vacio</error>" +
                                       "</fila>");

                if (!(Int64.TryParse(value, out rut) && rut >= 0 && rut <= 99999999))
                {
                    rut = 0;
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 2;Número de RUT Receptor;valor debe ser un numero mayor a cero</error>" +
                                           "</fila>");
                }

                _numero_rut_receptor = rut.ToString().PadLeft(8, '0');
            }
        }
        /// <summary>
        /// Atributo campo8 

        /// </summary>
        public string digito_verificador_receptor
        {
            get
            {
                return _digito_verificador_receptor;
            }

            // numero_rut_receptor must be set before this setter, because its stored value is
            // parsed at the digit comparison below.
            set
            {
                
                if (string.IsNullOrEmpty(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 2;Digito Verificador Receptor;valor no puede ser vacio</error>" +
                                       "</fila>");
                if (value.Length != 1)
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 2;Digito Verificador Receptor;valor debe ser un caracter</error>" +
                                           "</fila>");
                // The computed digit comes from validaciones.Digito applied to the padded receptor
                // RUT, and the given character is compared with it as an exact string.
                if (value != validaciones.Digito(int.Parse(numero_rut_receptor)))
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 2;Digito Verificador Receptor;Rut invalido " + numero_rut_receptor + ", error en  Digito Verrificador</error>" +
                                           "</fila>");
                _digito_verificador_receptor = value; 

            }
        }
        /// <summary>
        /// Atributo campo9 

        /// </summary>
        public string tipo_declarante
        {
            get
            {
                return _tipo_declarante;
            }
            // This value steers two later setters: numero_rut_arrendatario and
            // digito_verificador_arrendatario validate their input only when it is exactly "C".
            // Set this property before them.
            set
            {
                if (string.IsNullOrWhiteSpace(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 2;Tipo de declarante ;valor no puede ser vacio</error>" +
                                       "</fila>");
                // Only the uppercase letters C and A pass. Any other value is logged but still
                // stored, and since it is not "C" it switches the tenant fields to their zero
                // defaults.
                if ((value != "C") && (value != "A"))
                    errores.escribir_error("<fila>" + 
                                           "<error>Registro tipo 2;Tipo de declarante;valor tiene que ser A o C</error>" +
                                           "</fila>");

                _tipo_declarante = value;
            }
        }
        /// <summary>
        /// Atributo campo10 

        /// </summary>
        public string numero_rut_propietario
        {
            get
            {
                return _numero_rut_propietario;
            }
            set
            {
                Int64 resultado = 0;

                if (string.IsNullOrEmpty(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 2;Número de RUT propietario;valor no puede ser vacio</error>" +
                                       "</fila>");

                // Uses the same 0..99999999 range as numero_rut. For example, "1234" is stored as
                // "00001234".
                if (!(Int64.TryParse(value, out resultado) && resultado >= 0 && resultado <= 99999999))
                {
                    resultado = 0;
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 2;Número de RUT propietario;valor debe ser un numero mayor a cero</error>" +
                                           "</fila>");
                }

                // A failed parse, a negative number or one longer than 8 digits is stored as
                // "00000000".
                _numero_rut_propietario = resultado.ToString().PadLeft(8, '0');
            }
        }


        /// <summary>
        /// Atributo campo11 

        /// </summary>
        public string digito_verificador_propietario
        {
            get
            {
                return _digito_verificador_propietario;
            }
            // numero_rut_propietario must be set before this, because its stored text is parsed
            // for the digit comparison and a null value makes int.Parse throw.
            set
            {
                if (string.IsNullOrEmpty(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 2;Digito Verificador propietario;valor no puede ser vacio</error>" +
                                       "</fila>");
                if (value.Length != 1)
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 2;Digito Verificador propietario;valor debe ser un caracter</error>" +
                                           "</fila>");
                // The expected character is validaciones.Digito of the owner's RUT, and the given
                // value is stored whether it matches or not.
                if (value != validaciones.Digito(int.Parse(numero_rut_propietario)))
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 2;Digito Verificador propietario;Rut invalido " + numero_rut_propietario + ", error en  Digito Verrificador</error>" +
                                           "</fila>");
                _digito_verificador_propietario = value;
            }
        }
        /// <summary>
        /// Atributo campo12 

        /// </summary>
        public string numero_rut_arrendatario
        {
            get
            {
                return _numero_rut_arrendatario;
            }
            set
            {
                
                // When tipo_declarante is anything but "C", including null because it was not yet
                // set, the input is ignored without any check and eight zeros are stored.
                if (tipo_declarante == "C")
                {
                    Int64 cantidad = 0;

                    if (string.IsNullOrEmpty(value.ToString()))
                        errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 2;Número de RUT arrendatario;valor no puede ser vacio</error>" +
                                           "</fila>");

                    // With declarant C, the same 0..99999999 rule as the other RUTs applies. For
                    // example, "987654" becomes "00987654", and a failed parse becomes eight zeros
                    // after logging.
                    if (!(Int64.TryParse(value, out cantidad) && cantidad >= 0 && cantidad <= 99999999))
                    {
                        cantidad = 0;
                        errores.escribir_error("<fila>" +
                                               "<error>Registro tipo 2;Número de RUT arrendatario;valor debe ser un numero mayor a cero</error>" +
                                               "</fila>");
                    }
                    _numero_rut_arrendatario = cantidad.ToString().PadLeft(8, '0');
                }
                else
                {
                    _numero_rut_arrendatario = "00000000";
                }              
            }
        }
        /// <summary>
        /// Atributo campo13 

        /// </summary>
        public string digito_verificador_arrendatario
        {
            get
            {
                return _digito_verificador_arrendatario;
            }
            set
            {
                
                // Mirrors the tenant RUT setter. For a non-C declarant the value is ignored and
                // "0" is stored, which keeps this field one character long in the output line.
                if (tipo_declarante == "C")
                {
                    if (string.IsNullOrEmpty(value.ToString()))
                        errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 2;Digito Verificador arrendatario;valor no puede ser vacio</error>" +
                                           "</fila>");
                    if (value.Length != 1)
                        errores.escribir_error("<fila>" +
                                               "<error>Registro tipo 2;Digito Verificador arrendatario;valor debe ser un caracter</error>" +
                                               "</fila>");
                    // Parses the already padded tenant RUT, so numero_rut_arrendatario must be set
                    // before this setter.
                    if (value != validaciones.Digito(int.Parse(numero_rut_arrendatario)))
                        errores.escribir_error("<fila>" +
                                               "<error>Registro tipo 2;Digito Verificador arrendatario;Rut invalido " + numero_rut_arrendatario + ", error en  Digito Verrificador</error>" +
                                               "</fila>");
                    _digito_verificador_arrendatario = value;
                }
                else
                {
                    _digito_verificador_arrendatario = "0";
                }
            }
        }
        /// <summary>
        /// Atributo campo14 

        /// </summary>
        public string rol
        {
            get
            {
                return _rol;
            }
            set
            {
                Int64 cantidad = 0;

                if (string.IsNullOrEmpty(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 2;ROL;valor no puede ser vacio</error>" +
                                       "</fila>");

                // A failed parse leaves cantidad at 0 and stores "00000".
                if (!(Int64.TryParse(value, out cantidad)))
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 2;ROL;valor debe ser un numero mayor a cero</error>" +
                                           "</fila>");
                // A valid number is widened to five digits, so 123 becomes "00123", while a number
                // of six or more digits is kept whole.
                _rol = cantidad.ToString().PadLeft(5, '0');
            }
        }
        /// <summary>
        /// Atributo campo15 

        /// </summary>
        public string predio
        {
            get
            {
                return _predio;

            }
            set
            {
                Int64 cantidad = 0;

                if (string.IsNullOrEmpty(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 2;Predio;valor no puede ser vacio</error>" +
                                       "</fila>");

                if (!(Int64.TryParse(value, out cantidad)))
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 2;Predio;valor debe ser un numero mayor a cero</error>" +
                                           "</fila>");
                // Three-digit width: 7 becomes "007", and a non-numeric value logs and stores
                // "000".
                _predio = cantidad.ToString().PadLeft(3, '0');
            }
        }
        /// <summary>
        /// Atributo campo16 

        /// </summary>
        public string codigo_comuna
        {
            get
            {
                return _codigo_comuna;
            }
            set
            {
                Int64 cantidad = 0;
                if (string.IsNullOrEmpty(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 2;Codigo Comuna;valor no puede ser vacio</error>" +
                                       "</fila>");

                if (!(Int64.TryParse(value, out cantidad)))
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 2;Codigo Comuna;valor debe ser un numero mayor a cero</error>" +
                                           "</fila>");

                // Also three digits: 13 becomes "013", and a failed parse stores "000".
                _codigo_comuna = cantidad.ToString().PadLeft(3, '0');
            }
        }
        /// <summary>
        /// Atributo campo17 

        /// </summary>
        public string nombre_comuna
        {
            get
            {
                return _nombre_comuna;
            }
            set
            {
                string nombre = this.nombre_comuna;
                if (string.IsNullOrEmpty(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 2;Nombre Comuna;valor no puede ser vacio</error>" +
                                       "</fila>");

                nombre = value;
                // Names longer than 15 characters are cut to their first 15. For example, a
                // 20-character name keeps only its first 15 characters.
                if (nombre.Length > 15)
                {
                    nombre = nombre.Substring(0, 15);
                }
                // ToUpper uses the current culture, and PadRight fills the name with spaces up to
                // 15 characters. An empty value, after logging, is stored as 15 spaces.
                _nombre_comuna = nombre.ToUpper().PadRight(15, ' ');
                
            }
        }
        /// <summary>
        /// Atributo campo18 

        /// </summary>
        public string monto
        {
            get
            {
                return _monto;
            }
            set
            {
                // A value that does not parse, that exceeds the Int64 range or that is negative is
                // stored as zeros after logging.
                Int64 cantidad = 0;
                if (string.IsNullOrEmpty(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 2;Monto;valor no puede ser vacio</error>" +
                                       "</fila>");

                // A positive amount with more than 15 digits is kept whole, because PadLeft widens
                // but never truncates.
                if (!(Int64.TryParse(value, out cantidad) && cantidad >= 0))
                {
                    cantidad = 0;
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 2;Monto;valor debe ser un numero mayor a cero</error>" +
                                           "</fila>");
                }

                // The amount is padded to 15 digits. For example, 1234 becomes "000000000001234".
                _monto = cantidad.ToString().PadLeft(15, '0');
            }
        }
        /// <summary>
        /// Atributo campo19 

        /// </summary>
        public string enero
        {
            get
            {
                return _enero;
            }
            // Month values get only the empty check. They are neither parsed nor padded, so their
            // width in the output line is whatever the caller supplies.
            set
            {
                if (string.IsNullOrEmpty(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 2;Enero;valor no puede ser vacio</error>" +
                                       "</fila>");
                _enero = value.ToString();
            }
        }
        /// <summary>
        /// Atributo campo20 

        /// </summary>
        public string febrero
        {
            get
            {
                return _febrero;
            }
            // Handled exactly like enero: an empty value is logged and still stored.
            set
            {
                if (string.IsNullOrEmpty(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 2;Febrero;valor no puede ser vacio</error>" +
                                       "</fila>");
                _febrero = value.ToString();
            }
        }
        /// <summary>
        /// Atributo campo21 

        /// </summary>
        public string marzo
        {
            get
            {
                return _marzo;
            }
            set
            {
                if (string.IsNullOrEmpty(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 2;Marzo;valor no puede ser vacio</error>" +
                                       "</fila>");
                _marzo = value.ToString();
            }
        }
        /// <summary>
        /// Atributo campo22 

        /// </summary>
        public string abril
        {
            get
            {
                return _abril;
            }
            set
            {
                if (string.IsNullOrEmpty(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 2;Abril;valor no puede ser vacio</error>" +
                                       "</fila>");
                _abril = value.ToString();
            }
        }
        /// <summary>
        /// Atributo campo23 

        /// </summary>
        public string mayo
        {
            get
            {
                return _mayo;
            }
            set
            {
                if (string.IsNullOrEmpty(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 2;Mayo;valor no puede ser vacio</error>" +
                                       "</fila>");
                _mayo = value.ToString();
            }
        }
        /// <summary>
        /// Atributo campo24 

        /// </summary>
        public string junio
        {
            get
            {
                return _junio;
            }
            set
            {
                if (string.IsNullOrEmpty(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 2;Junio;valor no puede ser vacio</error>" +
                                       "</fila>");
                _junio = value.ToString();
            }
        }
        /// <summary>
        /// Atributo campo25 

        /// </summary>
        public string julio
        {
            get
            {
                return _julio;
            }
            set
            {
                if (string.IsNullOrEmpty(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 2;Julio;valor no puede ser vacio</error>" +
                                       "</fila>");
                _julio = value.ToString();
            }
        }
        /// <summary>
        /// Atributo campo26 

        /// </summary>
        public string agosto
        {
            get
            {
                return _agosto;
            }
            set
            {
                if (string.IsNullOrEmpty(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 2;Agosto;valor no puede ser vacio</error>" +
                                       "</fila>");
                _agosto = value.ToString();
            }
        }
        /// <summary>
        /// Atributo campo27 

        /// </summary>
        public string septiembre
        {
            get
            {
                return _septiembre;
            }
            set
            {
                if (string.IsNullOrEmpty(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 2;Septiembre;valor no puede ser vacio</error>" +
                                       "</fila>");
                _septiembre = value.ToString();
            }
        }
        /// <summary>
        /// Atributo campo28 

        /// </summary>
        public string octubre
        {
            get
            {
                return _octubre;
            }
            set
            {
                if (string.IsNullOrEmpty(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 2;Octubre;valor no puede ser vacio</error>" +
                                       "</fila>");
                _octubre = value.ToString();
            }
        }
        /// <summary>
        /// Atributo campo29 

        /// </summary>
        public string noviembre
        {
            get
            {
                return _noviembre;
            }
            set
            {
                if (string.IsNullOrEmpty(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 2;Noviembre;valor no puede ser vacio</error>" +
                                       "</fila>");
                _noviembre = value.ToString();
            }
        }
        /// <summary>
        /// Atributo campo30 

        /// </summary>
        public string diciembre
        {
            get
            {
                return _diciembre;
            }
            // Last of the twelve month fields. retorna_registro_tipo_2 appends them from enero to
            // diciembre directly after monto.
            set
            {
                if (string.IsNullOrEmpty(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 2;Diciembre;valor no puede ser vacio</error>" +
                                       "</fila>");
                _diciembre = value.ToString();
            }
        }
        /// <summary>
        /// Atributo campo31 

        /// </summary>
        public string amoblado
        {
            get
            {
                return _amoblado;
            }
            set
            {
                Int64 cantidad = 0;
                if (string.IsNullOrEmpty(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 2;Amoblado;valor no puede ser vacio</error>" +
                                       "</fila>");

                // A failed parse leaves cantidad at 0, so "x" logs both the numeric message and
                // the 1-or-2 message below.
                if (!(Int64.TryParse(value, out cantidad)))
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 2;Amoblado;valor debe ser un numero mayor a cero</error>" +
                                           "</fila>");

                if ((cantidad != 1)&&(cantidad != 2))
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 2;Amoblado;valor debe ser 1 o 2</error>" +
                                           "</fila>");
                // The parsed number is stored without padding, so "01" is stored as "1". Only 1 or
                // 2 are accepted, which normally keeps this field one character long.
                _amoblado = cantidad.ToString();
            }
        }
        /// <summary>
        /// Atributo campo32 

        /// </summary>
        public string destino
        {
            get
            {
                return _destino;
            }
            set
            {
                Int64 cantidad = 0;

                if (string.IsNullOrEmpty(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 2;Destino;valor no puede ser vacio</error>" +
                                       "</fila>");

                if (!(Int64.TryParse(value, out cantidad)))
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 2;Destino;valor debe ser un numero mayor a cero</error>" +
                                           "</fila>");
                // Unlike the other numeric fields, this stores the raw text rather than the parsed
                // number. "07" stays "07", and a non-numeric value is kept after logging.
                _destino = value.ToString();
            }
        }
        /// <summary>
        /// Atributo campo33 

        /// </summary>
        public string dfl2
        {
            get
            {
                return _dfl2;
            }
            set
            {
                // Calling ToString on a null value throws here, as in the other setters.
                string resultado = value.ToString();
                // An empty value is replaced by a single space without logging, so empty input and
                // " " are treated alike.
                if (resultado.Length == 0)
                    resultado = " ";
                // Only a single space or an uppercase X pass. "x" or "XX" is logged but still
                // stored.
                if ((resultado != " ") && (resultado != "X"))
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 2;DFL 2 ;valor no válido</error>" +
                                           "</fila>");
                _dfl2 = resultado;
            }
        }
        /// <summary>
        /// Atributo caampo34 

        /// </summary>
        public string naturaleza
        {
            get
            {
                return _naturaleza;
            }
            set
            {
                if (string.IsNullOrEmpty(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 2;Naturaleza ;valor no puede ser vacio</error>" +
                                       "</fila>");
                // Stored as received, with no format or width check.
                _naturaleza = value.ToString();
            }
        }

        /// <summary>
        /// función que retorna el registro tipo 2 como era leido en el archivo original. 
        /// </summary>
        /// <param name="anodj"></param>
        /// <returns></returns>
        public string retorna_registro_tipo_2(int anodj)
        {
            // anodj must equal ddjj1835.gintanio. Any other year writes an unsupported-year
            // message to errores and returns an empty string instead of a line.
            if (anodj == ddjj1835.gintanio)
            {
                // Fields are joined in output order, which differs from declaration order.
                // tipo_declarante comes before rol, and numero_rut_receptor and its digit are not
                // part of the line. When each padded number fits its width, the part before enero
                // is 83 characters: 1+4+1+7+1+8+1+1+5+3+3+15+8+1+8+1+15. A property that was never
                // set contributes nothing, because C# string concatenation treats null as empty.
                string tmp = this.tipo_registro + 
                       this.numero_formulario +
                       this.codigo_presentacion+
                       this.n_de_folio+
                       this.tipo_declaracion+
                       this.numero_rut+
                       this.digito_verificador+
                       this.tipo_declarante+
                       this.rol+
                       this.predio+
                       this.codigo_comuna+ 
                       this.nombre_comuna +
                       this.numero_rut_propietario +
                       this.digito_verificador_propietario+
                       this.numero_rut_arrendatario+
                       this.digito_verificador_arrendatario+
                       this.monto+ 
                       this.enero +
                       this.febrero +
                       this.marzo +  
                       this.abril + 
                       this.mayo + 
                       this.junio +  
                       this.julio + 
                       this.agosto +  
                       this.septiembre + 
                       this.octubre + 
                       this.noviembre + 
                       this.diciembre + 
                       this.amoblado + 
                       this.destino + 
                       this.dfl2 +
                       this.naturaleza; 
                    
                // Twelve trailing spaces end the line. The total length still depends on the
                // unpadded month, destino and naturaleza values and on any field wider than its
                // padding.
                tmp = tmp + "".PadRight(12, ' ');
                return tmp;
            }
            else {
                errores.escribir_error("<fila>" +
                                           "<error>DDJJ 1835;retorna_registro_tipo_2;año no soportado para esta version</error>" +
                                     "</fila>");
                return "";
            }

        }
    }
}
