/*
 * Validates the fields of one type-1 record for form 1835 and joins some of them into one
 * fixed-width text line. Each setter checks its input and reports each failed rule to the shared
 * errores object as a semicolon-separated row inside fila/error tags. It then usually stores a
 * normalized value anyway: numbers are reparsed and zero-padded, and text is upper-cased and
 * padded or cut. Setters call value.ToString() first, so a null value throws
 * NullReferenceException instead of being reported. tipo_declaracion must be set before the four
 * "anterior" fields, and numero_rut_anterior before its check digit; retorna_registro_tipo_1_1
 * then concatenates the stored fields.
 */
using System;

namespace dj1835_24
{
    // Valores alfanuméricos = alineado a la izquierda y rellenado con blancos.
    public class registrotipo1_1
    {
        /// <summary>
        /// Backing fields hold the values already normalized by the setters, and the getters return
        /// them unchanged; each stays null until its property is assigned.
        /// </summary>
        private string _tipo_registro;
        private string _determina_orden_preced;
        private string _ano_tributario;
        private string _numero_formulario;
        private string _codigo_presentacion;
        private string _n_de_folio;
        private string _tipo_declaracion;
        private string _numero_rut_anterior;
        private string _digito_verificador_anterior;
        private string _codigo_presentacion_anterior;
        private string _n_de_folio_anterior;
        private string _numero_rut_declarante;
        private string _digito_verificador_declarante;
        private string _razon_social;
        private string _direccion_postal;
        private string _comuna;
        private string _correo_electronico;
        private string _codigo_pais_fax;
        private string _cod_area_ciudad_fax;
        private string _telefono_fax;
        private string _codigo_pais;
        private string _cod_area_ciudad;
        private string _telefono;
        private string _codigo_empresa;
        private string _numero_cliente;
        private string _unidad;
        private string _numero_caja;
        private string _numero_paquete;

        /// <summary>
        /// Error sink used by every setter through escribir_error; it must be assigned before any
        /// setter receives input that fails a check, since each report is a call on this object.
        /// </summary>
        private errores _errores;
        public errores errores
        {
            get => _errores;
            set => _errores = value;
        }
        /// <summary>
        /// A run of 260 space characters built by padding an empty string.
        /// </summary>
        private string _blancos_ultimo_campo = "".PadRight(260, ' ');

        /// <summary>
        /// Sets the two fixed leading fields through their setters; "1" passes every check there,
        /// so no report is attempted while errores is still null.
        /// </summary>
        public registrotipo1_1()
        {
            tipo_registro = "1";
            determina_orden_preced = "1";
            // Valores númericos = rellenados con ceros a la izquierda y alineados a la derecha.
            // Valores alfanuméricos = alineados a la izquierda y rellenado con blancos.
        }

        //1.- Tipo de Registro
        public string tipo_registro
        {
            get
            {
                return _tipo_registro;
            }

            // Only "1" passes all four checks. Any other value is reported, and because TryParse
            // leaves num at 0 on failure, "X" is stored as "0" while "5" is stored as "5".
            set
            {
                int num = 0;

                if (String.IsNullOrEmpty(value.ToString()))
                    this.errores.escribir_error("<fila><error>Registro tipo 1;Tipo Registro;valor no puede ser vacio</error></fila>");
                // The length check is separate from the numeric checks, so "11" collects both the
                // length error and the must-be-1 error.
                if (value.Length != 1)
                    this.errores.escribir_error("<fila><error>Registro tipo 1;Tipo Registro;valor debe ser un numero de un digito</error></fila>");

                if (!Int32.TryParse(value, out num))
                {
                    this.errores.escribir_error("<fila><error>Registro tipo 1;Tipo Registro;valor debe ser un numero</error></fila>");
                }

                if (num != 1)
                {
                    this.errores.escribir_error("<fila><error>Registro tipo 1;Tipo Registro;valor debe ser el numero 1</error></fila>");
                }
                // Stores the parsed number rather than the raw input.
                _tipo_registro = num.ToString();
            }
        }

        //2.- Determina orden de preced
        public string determina_orden_preced
        {
            get
            {
                return _determina_orden_preced;
            }

            // Same pattern as tipo_registro but without a length check, so "01" parses to 1,
            // passes, and is stored as "1".
            set
            {
                int num = 0;

                if (String.IsNullOrWhiteSpace(value.ToString()))
                    this.errores.escribir_error("<fila><error>Registro tipo 1 1;Orden Preced;valor no puede ser vacio</error></fila>");
                if (!Int32.TryParse(value, out num))
                    this.errores.escribir_error("<fila><error>Registro tipo 1 1;Orden Preced;valor debe ser numérico</error></fila>");
                if (num != 1)
                    this.errores.escribir_error("<fila><error>Registro tipo 1 1;Orden Preced;valor debe el número 1</error></fila>");

                _determina_orden_preced = num.ToString();

            }
        }

        //3.- Año Tributario
        public string periodo_tributario
        {
            get
            {
                return _ano_tributario;
            }
            // Accepts only the year held in ddjj1835.gintanio; a mismatch is reported but the
            // parsed number is still stored, and non-numeric input is stored as "0".
            set
            {
                int num = 0;

                if (String.IsNullOrWhiteSpace(value.ToString()))
                    this.errores.escribir_error("<fila><error>Registro tipo 1 1;Año tributario;valor no puede ser vacío</error></fila>");
                if (!Int32.TryParse(value, out num))
                    this.errores.escribir_error("<fila><error>Registro tipo 1 1;Año tributario;valor debe ser numérico</error></fila>");
                if (num != ddjj1835.gintanio)
                    this.errores.escribir_error("<fila><error>Registro tipo 1 1;Año tributario;Año no soportado por actual versión de DDJJ</error></fila>");

                // Kept in _ano_tributario, which retorna_registro_tipo_1_1 reads directly instead
                // of going through this property.
                _ano_tributario = num.ToString();
            }
        }

        //4.- Número de Formulario
        public string numero_formulario
        {
            get
            {
                return _numero_formulario;
            }
            set
            {
                int num = 0;

                if (String.IsNullOrWhiteSpace(value.ToString()))
                    this.errores.escribir_error("<fila><error>Registro tipo 1;Número de Formulario;valor no puede ser vacio</error></fila>");
                if (!Int32.TryParse(value, out num))
                    this.errores.escribir_error("<fila><error>Registro tipo 1;Número de Formulario;valor debe ser numérico</error></fila>");
                // Only 1835 passes; "01835" also parses to 1835 and is stored without the leading
                // zero.
                if (num != 1835)
                    this.errores.escribir_error("<fila><error>Registro tipo 1;Número de Formulario;valor debe ser el formulario 1835</error></fila>");
                
                _numero_formulario = num.ToString();
            }
        }

        //5.- Código Presentación
        public string codigo_presentacion
        {
            get
            {
                return _codigo_presentacion;
            }
            set
            {
                if (String.IsNullOrEmpty(value.ToString()))
                    this.errores.escribir_error("<fila><error>Registro tipo 1;Código Presentación;valor no puede ser vacio</error></fila>");
                // Compared case-sensitively, so "i" is reported. The raw value is stored either
                // way, so a value of the wrong length changes the width of the joined record.
                if (value != "I")
                    this.errores.escribir_error("<fila><error>Registro tipo 1;Código Presentación;valor debe ser la letra I</error></fila>");
                _codigo_presentacion = value;
            }
        }

        //6.- Número de Folio
        public string n_de_folio
        {
            get
            {
                return _n_de_folio;
            }
            set
            {
                long num = 0;

                if (String.IsNullOrWhiteSpace(value.ToString()))
                    this.errores.escribir_error("<fila><error>Registro tipo 1;Folio;valor no puede ser vacio</error></fila>");
                if (!long.TryParse(value, out num))
                    this.errores.escribir_error("<fila><error>Registro tipo 1;Folio;valor debe ser numerico</error></fila>");
                if (num < 1)
                    this.errores.escribir_error("<fila><error>Registro tipo 1;Folio;valor debe ser numerico mayor a cero</error></fila>");

                // Padded to seven digits, for example "123" becomes "0000123". Invalid input
                // becomes "0000000", and a number longer than seven digits is kept whole.
                _n_de_folio = num.ToString().PadLeft(7, '0');
            }
        }

        //7.- Tipo de Declaracion (O = Original ; R = Rectificatoria)
        public string tipo_declaracion
        {
            get
            {
                return _tipo_declaracion;
            }
            set
            {
                if (String.IsNullOrWhiteSpace(value.ToString()))
                    this.errores.escribir_error("<fila><error>Registro tipo 1;Tipo de Declaración;valor no puede ser vacio</error></fila>");
                // Only "O" or "R" pass. The stored value decides how the four "anterior" setters
                // behave, so it has to be assigned before them.
                if (value != "O" && value != "R")
                    this.errores.escribir_error("<fila><error>Registro tipo 1;Tipo de Declaración;valor debe ser la letra O o la letra R</error></fila>");

                _tipo_declaracion = value;
            }
        }

        //8.- Numero de RUT Anterior
        public string numero_rut_anterior
        {
            get
            {
                return _numero_rut_anterior;
            }
            set
            {
                long num = 0;

                // For any declaration other than "R" the input is ignored and num stays 0, giving
                // "00000000".
                if (tipo_declaracion == "R")
                {
                    if (String.IsNullOrWhiteSpace(value.ToString()))
                        this.errores.escribir_error("<fila><error>Registro tipo 1;Rut Anterior;valor no puede ser vacio</error></fila>");
                    // The accepted range is 0 to 99999999; anything outside it, or unparseable, is
                    // forced to 0 and reported, so "123456789" is stored as "00000000".
                    if (!(long.TryParse(value, out num) && num >= 0 && num <= 99999999))
                    {
                        num = 0;
                        this.errores.escribir_error("<fila><error>Registro tipo 1;Rut Anterior;valor debe ser numérico</error></fila>");
                    }
                }

                // Padded to eight digits, for example "7654321" becomes "07654321".
                _numero_rut_anterior = num.ToString().PadLeft(8, '0');
            }
        }

        //9.- Dígito Verificador Anterior
        public string digito_verificador_anterior
        {
            get
            {
                return _digito_verificador_anterior;
            }
            set
            {
                // Reads numero_rut_anterior, so that property must already be set when
                // tipo_declaracion is "R". For other declarations the digit is fixed at "0".
                if (tipo_declaracion == "R")
                {

                    if (String.IsNullOrWhiteSpace(value.ToString()))
                        this.errores.escribir_error("<fila><error>Registro tipo 1;Dígito verificador anterior;valor no puede ser vacio</error></fila>");
                    // A RUT of zero skips the comparison. Otherwise the padded RUT is parsed back
                    // to int, passed to validaciones.Digito, and the result must equal the input
                    // under string !=, so case and surrounding spaces count.
                    if (long.Parse(numero_rut_anterior) > 0)
                        if (value != validaciones.Digito(int.Parse(numero_rut_anterior)))
                        {
                            this.errores.escribir_error("<fila><error>Registro tipo 1;Dígito verificador anterior;Error en dígito verificador rut erroneo " + numero_rut_anterior + "</error></fila>");
                        }
                    // The input is stored even when the digit comparison fails.
                    _digito_verificador_anterior = value;
                } else
                {
                    _digito_verificador_anterior = "0";
                }
            }
        }

        //[Ver Datos Fijos] - T Códigos
        public string codigo_presentacion_anterior
        {
            get
            {
                return _codigo_presentacion_anterior;
            }
            set
            {
                // For "R" the value must be I, M or F and is stored as given. Otherwise a single
                // blank fills the one-character slot.
                if (tipo_declaracion == "R")
                {

                    if (String.IsNullOrEmpty(value.ToString()))
                        this.errores.escribir_error("<fila><error>Registro tipo 1;Código presentación anterior;valor no puede ser vacio</error></fila>");
                    if (value != "I" && value != "M" && value != "F")
                        this.errores.escribir_error("<fila><error>Registro tipo 1;Código presentación anterior;valor debe ser I,F 0 M</error></fila>");
                    _codigo_presentacion_anterior = value;
                } else
                {
                    _codigo_presentacion_anterior = " ";
                }
            }
        }
        //[Ver Datos Fijos] -- T Códigos
        public string n_de_folio_anterior
        {
            get
            {
                return _n_de_folio_anterior;
            }

            set
            {
                long num = 0;

                // For "R" the value is parsed and zero-padded to seven digits like n_de_folio, so
                // invalid input ends as "0000000". Other declarations get "0000000" directly.
                if (tipo_declaracion == "R")
                {
                    if (String.IsNullOrEmpty(value.ToString()))
                        this.errores.escribir_error("<fila><error>Registro tipo 1;Número Folio anterior;valor no puede ser vacio</error></fila>");

                    if (!Int64.TryParse(value, out num))
                        this.errores.escribir_error("<fila><error>Registro tipo 1;Código presentación anterior;valor debe ser I,F 0 M</error></fila>");
                    if (num < 1)
                        this.errores.escribir_error("<fila><error>Registro tipo 1;Código presentación anterior;valor debe ser mayor a 0</error></fila>");
                    _n_de_folio_anterior = num.ToString().PadLeft(7, '0');
                }
                else
                {
                    _n_de_folio_anterior = "0000000";
                }
            }
        }

        //13.- Número de RUT del Declarante
        public string numero_rut_declarante
        {
            get
            {
                return _numero_rut_declarante;
            }
            set
            {
                long num = 0;

                if (String.IsNullOrWhiteSpace(value.ToString()))
                    this.errores.escribir_error("<fila><error>Registro tipo 1;Rut declarante;valor no puede ser vacio</error></fila>");
                if (!long.TryParse(value, out num))
                    this.errores.escribir_error("<fila><error>Registro tipo 1;Rut declarante;valor debe ser numérico</error></fila>");
                // Zero is reported as too small, and unparseable input is reported and then stored
                // as "00000000" after padding.
                if (num < 1)
                    this.errores.escribir_error("<fila><error>Registro tipo 1;Rut declarante;valor debe ser numérico mayor a 1</error></fila>");

                // Padded to eight digits, for example "9876543" becomes "09876543".
                _numero_rut_declarante = num.ToString().PadLeft(8, '0');
            }
        }

        //14.- Dígito verificador del rut del Declarante
        public string digito_verificador_declarante
        {
            get
            {
                return _digito_verificador_declarante;
            }
            set
            {
                // Only a blank check is made; the value is stored as given, and
                // retorna_registro_tipo_1_1 reads the backing field directly.
                if (String.IsNullOrWhiteSpace(value.ToString()))
                    this.errores.escribir_error("<fila><error>Registro tipo 1;Dígito verificador declarante;valor no puede ser vacio</error></fila>");
                _digito_verificador_declarante = value;

            }
        }

        //15.- Razón Social
        public string razon_social
        {
            get
            {
                return _razon_social;
            }
            set
            {
                if (String.IsNullOrEmpty(value.ToString()))
                    this.errores.escribir_error("<fila><error>Registro tipo 1;Razón Social;Debe tener al menos 1 caracter alfanumérico</error></fila>");

                // Padded or cut to exactly 30 characters and then upper-cased, so "Acme Ltda"
                // becomes "ACME LTDA" followed by 21 spaces.
                if (value.Length <= 30)
                {
                    _razon_social = value.PadRight(30, ' ').ToUpper();
                }
                else
                {
                    _razon_social = value.Substring(0, 30).ToUpper();
                }

            }
        }

        //16.- Dirección Postal
        public string direccion_postal
        {
            get
            {
                return _direccion_postal;
            }
            set
            {
                if (String.IsNullOrEmpty(value.ToString()))
                    this.errores.escribir_error("<fila><error>Registro tipo 1 2;Dirección Postal;valor no puede ser vacio</error></fila>");

                // The same cut-or-pad rule at width 35. The empty check uses IsNullOrEmpty, so
                // all-blank input passes and is stored as 35 spaces.
                if (value.Length > 35)
                {
                    _direccion_postal = value.Substring(0, 35).ToUpper();
                }
                else
                {
                    _direccion_postal = value.ToString().PadRight(35, ' ').ToUpper();
                }
            }
        }

        //17.- Comuna
        public string comuna
        {
            get
            {
                return _comuna;
            }
            set
            {
                if (String.IsNullOrWhiteSpace(value.ToString()))
                    this.errores.escribir_error("<fila><error>Registro tipo 1 2;Cómuna;valor no puede ser vacio</error></fila>");

                // Fixed at 15 characters by the same cut-or-pad rule, upper-cased.
                if (value.Length > 15)
                {
                    _comuna = value.Substring(0, 15).ToUpper();
                }
                else
                {
                    _comuna = value.ToString().PadRight(15, ' ').ToUpper();
                }
            }
        }

        //18.-Dirección Electrónica
        public string correo_electronico
        {
            get
            {
                return this._correo_electronico;
            }
            set
            {
                if (String.IsNullOrEmpty(value.ToString()))
                    this.errores.escribir_error("<fila><error>Registro tipo 1 2;Correo electrónico;valor no puede ser vacio</error></fila>");
                // The format is checked on the raw input before padding. The stored value is
                // upper-cased and cut to 30 characters, so a longer address that passed the check
                // is kept only in part.
                if (!validaciones.IsValidEmail(value))
                    this.errores.escribir_error("<fila><error>Registro tipo 1 2;Correo electrónico;Error en formato de correo electrónico</error></fila>");

                if (value.Length <= 30)
                {
                    value = value.PadRight(30, ' ').ToUpper();
                }
                else
                {
                    value = value.Substring(0, 30).ToUpper();
                }
                _correo_electronico = value;
            }
        }

        //19.-Código País
        public string codigo_pais_fax
        {
            get
            {
                return _codigo_pais_fax;
            }
            set
            {
                int num = 0;

                if (String.IsNullOrWhiteSpace(value.ToString()))
                    this.errores.escribir_error("<fila><error>Registro tipo 1 2;Código país;valor no puede ser vacio</error></fila>");
                if (!Int32.TryParse(value, out num))
                    this.errores.escribir_error("<fila><error>Registro tipo 1 2;Código país;valor debe ser numérico</error></fila>");
                //56 es Chile
                if (num != 56)
                    this.errores.escribir_error("<fila><error>Registro tipo 1 2;Código país;Código país debe ser 56</error></fila>");

                // Stored without padding, so a valid entry is "56" and unparseable input is "0".
                _codigo_pais_fax = num.ToString();
            }
        }

        //20.-Código Ciudad
        public string cod_area_ciudad_fax
        {
            get
            {
                return _cod_area_ciudad_fax;
            }
            set
            {
                int num = 0;

                if (String.IsNullOrWhiteSpace(value.ToString()))
                    this.errores.escribir_error("<fila><error>Registro tipo 1 2;Código área;valor no puede ser vacio</error></fila>");
                if (!Int32.TryParse(value, out num))
                    this.errores.escribir_error("<fila><error>Registro tipo 1 2;Código área;valor debe ser numérico</error></fila>");
                // Out-of-range values are reset to 0 before padding, so "150" becomes "00" and "2"
                // becomes "02".
                if (num < 0 || num > 99)
                {
                    num = 0;
                    this.errores.escribir_error("<fila><error>Registro tipo 1 2;Código área;valor debe ser numérico de dos digitos</error></fila>");
                }

                _cod_area_ciudad_fax = num.ToString().PadLeft(2, '0');
            }
        }

        //21.-Teléfono (ex FAX en versiones anteriores)
        public string telefono_fax
        {
            get
            {
                return _telefono_fax;
            }
            set
            {
                int num = 0;
                if (String.IsNullOrEmpty(value.ToString()))
                    this.errores.escribir_error("<fila><error>Registro tipo 1 2;Número de Teléfono;valor no puede ser vacio</error></fila>");
                if (!Int32.TryParse(value, out num))
                    this.errores.escribir_error("<fila><error>Registro tipo 1 2;Número de Teléfono;valor deb eser numérico</error></fila>");


                // Parsing drops leading zeros, then the digits are cut to the first seven or
                // left-padded to seven. "12345678" gives "1234567", "12345" gives "0012345", and
                // input beyond the Int32 range fails to parse and gives "0000000".
                if (num.ToString().Length > 7)
                {
                    _telefono_fax = num.ToString().Substring(0, 7);
                }
                else
                {
                    _telefono_fax = num.ToString().PadLeft(7, '0');
                }
            }
        }

        //22.-Código de país
        public string codigo_pais
        {
            get
            {
                return _codigo_pais;
            }
            set
            {
                int num = 0;

                if (String.IsNullOrWhiteSpace(value.ToString()))
                    this.errores.escribir_error("<fila><error>Registro tipo 1 2;Código país;valor no puede ser vacio</error></fila>");
                if (!Int32.TryParse(value, out num))
                    this.errores.escribir_error("<fila><error>Registro tipo 1 2;Código país;valor debe ser numérico</error></fila>");
                //56 es Chile
                if (num != 56)
                    this.errores.escribir_error("<fila><error>Registro tipo 1 2;Código país;Código país debe ser 56</error></fila>");
                
                // Same rule as codigo_pais_fax: only 56 passes, and the parsed number is stored
                // unpadded.
                _codigo_pais = num.ToString();
            }
        }

        //23.- Código de ciudad
        public string cod_area_ciudad
        {
            get
            {
                return _cod_area_ciudad;
            }
            set
            {
                if (String.IsNullOrWhiteSpace(value.ToString()))
                    this.errores.escribir_error("<fila><error>Registro tipo 1 2;Código área;valor no puede ser vacio</error></fila>");

                // Stored as given after a blank check, with no parsing, padding or width limit.
                _cod_area_ciudad = value;
            }
        }

        //24.-Número de teléfono
        public string telefono
        {
            get
            {
                return _telefono;
            }
            set
            {
                // Uses long instead of int, so numbers above the Int32 range still parse before
                // being cut to their first seven digits.
                long num = 0;
                if (String.IsNullOrEmpty(value.ToString()))
                    this.errores.escribir_error("<fila><error>Registro tipo 1 2;Número de Teléfono;valor no puede ser vacio</error></fila>");
                if (!long.TryParse(value, out num))
                    this.errores.escribir_error("<fila><error>Registro tipo 1 2;Número de Teléfono;valor deb eser numérico</error></fila>");

                if (num.ToString().Length > 7)
                {
                    _telefono = num.ToString().Substring(0, 7);
                }
                else
                {
                    _telefono = num.ToString().PadLeft(7, '0');
                }
            }
        }

        //26.- Código de Empresa (revisado en espec)
        public string codigo_empresa
        {
            get
            {
                return _codigo_empresa;
            }
            set
            {
                if (String.IsNullOrWhiteSpace(value.ToString()))
                    this.errores.escribir_error("<fila><error>Registro tipo 1 1;Código Empresa;valor no puede ser vacio</error></fila>");

                // Only a two-character value is stored. Any other length is reported and leaves
                // the previous value in place, which is null if the property was never set.
                if (value.Length == 2)
                {
                    _codigo_empresa = value;
                }
                else
                {
                    this.errores.escribir_error("<fila><error>Registro tipo 1 1;Código Empresa;Código empresa debe ser de largo 2</error></fila>");
                }
            }
        }

        //27.- Número de cliente
        public string numero_cliente
        {
            get
            {
                return _numero_cliente;
            }
            set
            {
                int num = 0;
                if (String.IsNullOrEmpty(value.ToString())) this.errores.escribir_error("<fila><error>Registro tipo 1 1;Número cliente;Número cliente no puede ser vacío</error></fila>");

                // Unparseable input is reported and not stored. Parseable input is stored as typed
                // even when its length is not 4, so "12" is reported and saved as "12".
                if (!int.TryParse(value, out num))
                {
                    this.errores.escribir_error("<fila><error>Registro tipo 1 1;Número cliente;Número cliente debe ser numérico</error></fila>");
                }
                else
                {
                    if (value.Length == 4)
                    {
                        _numero_cliente = value;
                    }
                    else
                    {
                        this.errores.escribir_error("<fila><error>Registro tipo 1 1;Número cliente;Número cliente debe ser numérico de largo 4</error></fila>");
                        _numero_cliente = value;
                    }
                }
            }
        }

        //28.- Unidad
        public string unidad
        {
            get
            {
                return _unidad;
            }
            set
            {
                // The input is only checked for blank; whatever is passed, the stored value is
                // "00000".
                if (String.IsNullOrWhiteSpace(value.ToString()))
                    this.errores.escribir_error("<fila><error>Registro tipo 1 1;Unidad;No puede ser vacío</error></fila>");
                // Valor debe ser 00000
                _unidad = "00000";
            }
        }

        //29.- Caja
        public string numero_caja
        {
            get
            {
                return _numero_caja;
            }
            set
            {
                // Unlike the other setters, a blank value throws ArgumentException here instead of
                // being reported through errores; any other input stores "000".
                if (String.IsNullOrWhiteSpace(value.ToString()))
                    throw new ArgumentException("Valor no puede ser vacio");
                //valor debe ser 000
                _numero_caja = "000";
            }
        }

        //30.- Numero Paquete
        public string numero_paquete
        {
            get
            {
                return _numero_paquete;
            }
            set
            {
                // A blank value throws ArgumentException; any other input stores "00000".
                if (String.IsNullOrWhiteSpace(value.ToString()))
                    throw new ArgumentException("Valor no puede ser vacio");
                // el valor siempre debe ser 00000
                _numero_paquete = "00000";
            }
        }

        /// <summary>
        /// Joins fifteen fields with no separators except one fixed blank before
        /// numero_rut_declarante. Comuna, e-mail, phones and the later codes are not part of this
        /// string. A field never set is null and adds nothing, which shortens the line. For an "O"
        /// declaration the block from numero_rut_anterior to n_de_folio_anterior is "00000000" +
        /// "0" + " " + "0000000", 17 characters.
        /// </summary>
        public string retorna_registro_tipo_1_1(int anodj)
        {
            if (anodj == ddjj1835.gintanio)
            {
                return tipo_registro + determina_orden_preced + _ano_tributario + numero_formulario + codigo_presentacion
                    + n_de_folio + tipo_declaracion + numero_rut_anterior + digito_verificador_anterior + codigo_presentacion_anterior + n_de_folio_anterior
                    + " " + numero_rut_declarante + _digito_verificador_declarante + razon_social + direccion_postal;
            }
            else
            {
                
                // A year other than ddjj1835.gintanio is reported, and the caller receives an
                // empty string instead of a record.
                this.errores.escribir_error("<fila><error>DDJJ 1835;retorna_registro_tipo_1_1;año no soportado para esta version</error></fila>");
                return "";
            }

        }
    }
}
