/*
 * Validates and normalises the fields of one fixed-width record whose first two characters are "1"
 * and "2", and renders part of them as a single text line. Each property setter checks its input
 * and writes one XML-like error row per failed check through errores.escribir_error. It then
 * usually stores a padded, truncated, upper-cased or fixed replacement value anyway, so a bad
 * value seldom stops processing. The numero_caja and numero_paquete setters instead throw
 * ArgumentException on blank input. Several setters read other properties of the same instance, so
 * tipo_declaracion and numero_rut_anterior must be set before the fields that depend on them.
 * retorna_registro_tipo_1_2 then concatenates the stored values in a fixed order once the year
 * matches ddjj1835.gintanio.
 */
using System;

namespace dj1835_24
{
    /// <summary>
    /// One instance holds one record: the constructor fixes the two leading codes, callers assign
    /// the remaining properties, and retorna_registro_tipo_1_2 reads them back as text.
    /// </summary>
    public class registrotipo1_2
    {
         #region campos precargados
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
        private string _blancos_ultimo_campo = "".PadRight(260, ' ');
        private errores _errores;
        #endregion campos precargados

        #region configuracion_inicial
        /// <summary>
        /// Assigns through the setters rather than the fields, so the values pass the same checks;
        /// "1" and "2" satisfy every check, so no error row is written while the errores property
        /// is still unset.
        /// </summary>
        public registrotipo1_2()
        {
            this.tipo_registro = "1";
            this.determina_orden_preced = "2";
        }
        #endregion configuracion_inicial

        #region atributos_complejos
        public errores errores { get => _errores; set => _errores = value; }
        #endregion atributos_complejos

        #region atributos_simpes
        /// <summary>
        /// Each failed check reports on its own, so one bad value can produce several rows: "01"
        /// fails only the one-digit check, parses to 1 and is stored as "1"; "x" fails the parse
        /// and the value check and is stored as "0", because TryParse leaves num at zero.
        /// </summary>
        public string tipo_registro { get { return _tipo_registro; }
            set
            {
                int num = 0;
                // value.ToString() runs before any check, here and in every setter below, so a
                // null value throws at that call instead of being reported.
                if (string.IsNullOrEmpty(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 1;Tipo Registro;valor no puede ser vacio</error></fila>"); }
                if (!(value.Length == 1)) { errores.escribir_error("<fila><error>Registro tipo 1;Tipo Registro;valor debe ser un numero de un digito</error></fila>"); }
                if (!int.TryParse(value, out num)) { errores.escribir_error("<fila><error>Registro tipo 1;Tipo Registro;valor debe ser un numero</error></fila>"); }
                if (num != 1) { errores.escribir_error("<fila><error>Registro tipo 1;Tipo Registro;valor debe ser el numero 1</error></fila>"); }
                _tipo_registro = num.ToString();
            } }
        /// <summary>
        /// Only the number 2 is accepted, and storing num.ToString() normalises the text: TryParse
        /// allows surrounding whitespace, so " 2" passes and is stored as "2".
        /// </summary>
        public string determina_orden_preced { get { return _determina_orden_preced; }
            set
            {
                int num = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 1 1;Orden Preced;valor no puede ser vacio</error></fila>"); }
                if (!int.TryParse(value, out num)) { errores.escribir_error("<fila><error>Registro tipo 1 1;Orden Preced;valor debe ser numérico</error></fila>"); }
                if (num != 2) { errores.escribir_error("<fila><error>Registro tipo 1 1;Orden Preced;valor debe el número 2</error></fila>"); }
                _determina_orden_preced = num.ToString();
            } }
        /// <summary>
        /// Backed by _ano_tributario. Accepts only the year held in ddjj1835.gintanio, the same
        /// value retorna_registro_tipo_1_2 compares against, and stores it with "00" appended, so a
        /// four-digit year becomes six characters; an unparsable value is stored as "000".
        /// </summary>
        public string periodo_tributario { get { return _ano_tributario; }
            set
            {
                int num = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 1 1;Año tributario;valor no puede ser vacío</error></fila>"); }
                if (!(int.TryParse(value, out num))) { errores.escribir_error("<fila><error>Registro tipo 1 1;Año tributario;valor debe ser numérico</error></fila>"); }
                if (num != ddjj1835.gintanio) { errores.escribir_error("<fila><error>Registro tipo 1 1;Año tributario;Año no soportado por actual versión de DDJJ</error></fila>"); }
                _ano_tributario = num.ToString() + "00";
            } }
        /// <summary>
        /// Leading zeros are dropped on storing: "01835" parses to 1835, passes, and is stored as
        /// "1835".
        /// </summary>
        public string numero_formulario { get { return _numero_formulario; }
            set
            {
                int num = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 1;Número de Formulario;valor no puede ser vacio</error></fila>"); }
                if (!int.TryParse(value, out num)) { errores.escribir_error("<fila><error>Registro tipo 1;Número de Formulario;valor debe ser numérico</error></fila>"); }
                if (num != 1835) { errores.escribir_error("<fila><error>Registro tipo 1;Número de Formulario;valor debe ser el formulario 1835</error></fila>"); }
                _numero_formulario = num.ToString();
            } }
        /// <summary>
        /// The comparison is exact and case-sensitive, so "i" is reported; the input is stored as
        /// given either way.
        /// </summary>
        public string codigo_presentacion { get { return _codigo_presentacion; }
            set
            {
                if (string.IsNullOrEmpty(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 1;Código Presentación;valor no puede ser vacio</error></fila>"); }
                if (!(value == "I")) { errores.escribir_error("<fila><error>Registro tipo 1;Código Presentación;valor debe ser la letra I</error></fila>"); }
                _codigo_presentacion = value;
            } }
        /// <summary>
        /// Parsed as long and zero-padded to seven characters, so "42" becomes "0000042". PadLeft
        /// never shortens, so a folio of more than seven digits keeps its full length; an
        /// unparsable one is stored as "0000000".
        /// </summary>
        public string n_de_folio { get { return _n_de_folio; }
            set
            {
                long num = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 1;Folio;valor no puede ser vacio</error></fila>"); }
                if (!long.TryParse(value, out num)) { errores.escribir_error("<fila><error>Registro tipo 1;Folio;valor debe ser numerico</error></fila>"); }
                if (!(num >= 1)) { errores.escribir_error("<fila><error>Registro tipo 1;Folio;valor debe ser numerico mayor a cero</error></fila>"); }
                _n_de_folio = num.ToString().PadLeft(7, '0');
            } }
        /// <summary>
        /// Only "O" and "R" are accepted, but the stored text is what the four *_anterior setters
        /// below compare against "R", so it has to be assigned before them.
        /// </summary>
        public string tipo_declaracion { get { return _tipo_declaracion; }
            set
            {
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 1;Tipo de Declaración;valor no puede ser vacio</error></fila>"); }
                if (!(value == "O" || value == "R")) { errores.escribir_error("<fila><error>Registro tipo 1;Tipo de Declaración;valor debe ser la letra O o la letra R</error></fila>"); }
                _tipo_declaracion = value;
            } }
        /// <summary>
        /// With any tipo_declaracion other than "R" the input is ignored and "00000000" is stored.
        /// For "R", an unparsable number or one outside 0 to 99999999 is reported and replaced by
        /// zero, so the stored text is always eight digits, e.g. "123456" becomes "00123456".
        /// </summary>
        public string numero_rut_anterior { get { return _numero_rut_anterior; }
            set
            {
                long num = 0;
                if (tipo_declaracion == "R")
                {
                    if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 1;Rut Anterior;valor no puede ser vacio</error></fila>"); }
                    if (!(long.TryParse(value, out num) && num >= 0 && num <= 99999999)) { num = 0; errores.escribir_error("<fila><error>Registro tipo 1;Rut Anterior;valor debe ser numérico</error></fila>"); }
                }
                _numero_rut_anterior = num.ToString().PadLeft(8, '0');
            } }
        /// <summary>
        /// Reads numero_rut_anterior, so that property has to be set first; long.Parse on a
        /// still-null field throws. Without "R" the input is ignored and "0" is stored.
        /// </summary>
        public string digito_verificador_anterior { get { return _digito_verificador_anterior; }
            set
            {
                if (tipo_declaracion == "R")
                {
                    if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 1;Dígito verificador anterior;valor no puede ser vacio</error></fila>"); }
                    // A stored RUT of zero, which includes every unparsable or out-of-range input,
                    // skips the check-digit comparison.
                    if (long.Parse(numero_rut_anterior) > 0)
                    {
                        // The eight-digit stored text always fits an int, and the input must equal
                        // the string returned by validaciones.Digito exactly.
                        if (value != validaciones.Digito(int.Parse(numero_rut_anterior)))
                        {
                            errores.escribir_error("<fila><error>Registro tipo 1;Dígito verificador anterior;Error en dígito verificador rut erroneo " + numero_rut_anterior + "</error></fila>");
                        }
                    }
                    _digito_verificador_anterior = value;
                }
                else { _digito_verificador_anterior = "0"; }

            } }
        /// <summary>
        /// For "R", only I, M or F are accepted, and the input is stored even after reporting;
        /// otherwise a single space is stored whatever was passed.
        /// </summary>
        public string codigo_presentacion_anterior { get { return _codigo_presentacion_anterior; }
            set
            {
                if (tipo_declaracion == "R")
                {
                    if (string.IsNullOrEmpty(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 1;Código presentación anterior;valor no puede ser vacio</error></fila>"); }
                    if (!(value == "I" || value == "M" || value == "F")) { errores.escribir_error("<fila><error>Registro tipo 1;Código presentación anterior;valor debe ser I,F 0 M</error></fila>"); }
                    _codigo_presentacion_anterior = value;
                }
                else { _codigo_presentacion_anterior = " "; } }
        }
        /// <summary>
        /// For "R", the same rules as n_de_folio apply: the number is zero-padded to seven and an
        /// unparsable input is stored as "0000000"; otherwise "0000000" is stored without looking
        /// at the input.
        /// </summary>
        public string n_de_folio_anterior { get { return _n_de_folio_anterior; }
            set
            {
                if (tipo_declaracion == "R")
                {
                    long num = 0;
                    if (string.IsNullOrEmpty(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 1;Número Folio anterior;valor no puede ser vacio</error></fila>"); }
                    if (!long.TryParse(value, out num)) { errores.escribir_error("<fila><error>Registro tipo 1;Código presentación anterior;valor debe ser I,F 0 M</error></fila>"); }
                    if (!(num >= 1)) { errores.escribir_error("<fila><error>Registro tipo 1;Código presentación anterior;valor debe ser mayor a 0</error></fila>"); }
                    _n_de_folio_anterior = num.ToString().PadLeft(7, '0');
                }
                else { _n_de_folio_anterior = "0000000"; } }
        }
        /// <summary>
        /// Parsed as long and zero-padded to eight. Unlike numero_rut_anterior, no upper bound is
        /// checked, so a nine-digit number stays nine characters; "0" is reported and stored as
        /// "00000000".
        /// </summary>
        public string numero_rut_declarante { get { return _numero_rut_declarante; }
            set
            {
                long num = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 1;Rut declarante;valor no puede ser vacio</error></fila>"); }
                if (!long.TryParse(value, out num)) { errores.escribir_error("<fila><error>Registro tipo 1;Rut declarante;valor debe ser numérico</error></fila>"); }
                if (!(num >= 1)) { errores.escribir_error("<fila><error>Registro tipo 1;Rut declarante;valor debe ser numérico mayor a 1</error></fila>"); }
                _numero_rut_declarante = num.ToString().PadLeft(8, '0');
            } }
        /// <summary>
        /// Only emptiness is checked; the input is stored as given, whatever its length, with no
        /// check-digit comparison like the one in digito_verificador_anterior.
        /// </summary>
        public string digito_verificador_declarante { get { return _digito_verificador_declarante; }
            set
            {
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 1;Dígito verificador declarante;valor no puede ser vacio</error></fila>"); }
                _digito_verificador_declarante = value;
            } }
        /// <summary>
        /// Normalised to exactly 30 upper-case characters: shorter text is padded with spaces on
        /// the right and longer text is cut to its first 30. IsNullOrEmpty lets an all-space name
        /// pass, and an empty one is reported but still stored as 30 spaces.
        /// </summary>
        public string razon_social { get { return _razon_social; }
            set
            {
                if (string.IsNullOrEmpty(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 1;Razón Social;Debe tener al menos 1 caracter alfanumérico</error></fila>"); }
                if (value.Length <= 30)//Campo de tamaño inferior a 30
                {
                    _razon_social = value.PadRight(30, ' ').ToUpper();
                }
                else
                {
                    _razon_social = value.Substring(0, 30).ToUpper();
                }
            } }
        /// <summary>
        /// Same fitting as razon_social but to 35 characters, e.g. a 40-character address keeps its
        /// first 35, upper-cased.
        /// </summary>
        public string direccion_postal { get { return _direccion_postal; }
            set 
            {
                if (string.IsNullOrEmpty(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 1 2;Dirección Postal;valor no puede ser vacio</error></fila>"); }
                if (value.Length > 35)//Campo de tamaño superior a 35
                {
                    _direccion_postal = value.Substring(0, 35).ToUpper();
                }
                else
                {
                    _direccion_postal = value.ToString().PadRight(35, ' ').ToUpper();
                }
            }
        }
        /// <summary>
        /// Fitted to 15 upper-case characters; IsNullOrWhiteSpace also reports an all-space value.
        /// This field fills characters 3 to 17 of the rendered line.
        /// </summary>
        public string comuna { get { return _comuna; }
            set 
            {
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 1 2;Cómuna;valor no puede ser vacio</error></fila>"); }
                if (value.Length > 15)//Campo de tamaño superior a 15
                {
                    _comuna = value.Substring(0, 15).ToUpper();
                }
                else
                {
                    _comuna = value.ToString().PadRight(15, ' ').ToUpper();
                }
            }
        }
        /// <summary>
        /// validaciones.IsValidEmail sees the raw input before it is upper-cased and fitted to 30
        /// characters, so a valid address longer than 30 passes the check and is then cut. A
        /// rejected address is still stored.
        /// </summary>
        public string correo_electronico { get { return _correo_electronico; }
            set 
            {
                if (string.IsNullOrEmpty(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 1 2;Correo electrónico;valor no puede ser vacio</error></fila>"); }
                if (!validaciones.IsValidEmail(value)) { errores.escribir_error("<fila><error>Registro tipo 1 2;Correo electrónico;Error en formato de correo electrónico</error></fila>"); }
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
        /// <summary>
        /// Only 56 is accepted and the parsed number is stored, so a valid value is two characters
        /// while an unparsable one is stored as "0", one character. The record method reads the
        /// backing field directly.
        /// </summary>
        public string codigo_pais_fax { get { return _codigo_pais_fax; }
            set
            {
                int num = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 1 2;Código país;valor no puede ser vacio</error></fila>"); }
                if (!(int.TryParse(value, out num))) { errores.escribir_error("<fila><error>Registro tipo 1 2;Código país;valor debe ser numérico</error></fila>"); }
                if (num != 56) { errores.escribir_error("<fila><error>Registro tipo 1 2;Código país;Código país debe ser 56</error></fila>"); }
                _codigo_pais_fax = num.ToString();
            }
        }
        /// <summary>
        /// An out-of-range number is replaced by zero after reporting, so the stored text is always
        /// two digits: "9" becomes "09" and "123" becomes "00".
        /// </summary>
        public string cod_area_ciudad_fax { get { return _cod_area_ciudad_fax; }
            set
            {
                int num = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 1 2;Código área;valor no puede ser vacio</error></fila>"); }
                if (!(int.TryParse(value, out num))) { errores.escribir_error("<fila><error>Registro tipo 1 2;Código área;valor debe ser numérico</error></fila>"); }
                if (!(num >= 0 && num <= 99)) { num = 0; errores.escribir_error("<fila><error>Registro tipo 1 2;Código área;valor debe ser numérico de dos digitos</error></fila>"); }
                _cod_area_ciudad_fax = num.ToString().PadLeft(2, '0');
            } }
        /// <summary>
        /// Parsed as int, so digit strings beyond int range fail, are reported, and are stored as
        /// "0000000". Otherwise "12345678" keeps its first seven digits as "1234567", and "5551"
        /// becomes "0005551".
        /// </summary>
        public string telefono_fax { get { return _telefono_fax; }
            set
            {
                int num = 0;
                if (string.IsNullOrEmpty(value.ToString()))
                {
                    errores.escribir_error("<fila><error>Registro tipo 1 2;Número de Teléfono;valor no puede ser vacio</error></fila>");
                }
                if (!(int.TryParse(value, out num))) { errores.escribir_error("<fila><error>Registro tipo 1 2;Número de Teléfono;valor deb eser numérico</error></fila>"); }
                if (!(num.ToString().Length <= 7))//Debe ser numérico, y rellenado con ceros a la izquierda si es de un largo inferior a 7
                    {//es superior a 7
                    _telefono_fax = num.ToString().Substring(0, 7);
                }
                else
                {
                    _telefono_fax = num.ToString().PadLeft(7, '0');
                }
            }
        }
        /// <summary>
        /// Same rule as codigo_pais_fax: only 56 passes, an unparsable value is stored as "0", and
        /// the record method reads _codigo_pais directly.
        /// </summary>
        public string codigo_pais { get { return _codigo_pais; }
            set
            {
                int num = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 1 2;Código país;valor no puede ser vacio</error></fila>"); }
                if (!(int.TryParse(value, out num))) { errores.escribir_error("<fila><error>Registro tipo 1 2;Código país;valor debe ser numérico</error></fila>"); }
                if (num != 56) { errores.escribir_error("<fila><error>Registro tipo 1 2;Código país;Código país debe ser 56</error></fila>"); }
                _codigo_pais = num.ToString();
            }
        }
        public string cod_area_ciudad { get { return _cod_area_ciudad; }
            set
            {
                // Checked and padded on the left to two digits like the fax area code, so it keeps
                // its width in the record.
                int num = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 1 2;Código área;valor no puede ser vacio</error></fila>"); }
                // A parse failure and a range failure share one message, and either one leaves num
                // at zero, which is stored as "00".
                if (!(int.TryParse(value, out num) && num >= 0 && num <= 99)) { num = 0; errores.escribir_error("<fila><error>Registro tipo 1 2;Código área;valor debe ser numérico de dos digitos</error></fila>"); }
                _cod_area_ciudad = num.ToString().PadLeft(2, '0');
            }
        }
        /// <summary>
        /// Same fitting as telefono_fax but parsed as long, so longer digit strings reach the
        /// truncation: "123456789012" is stored as "1234567".
        /// </summary>
        public string telefono { get { return _telefono; }
            set
            {
                long num = 0;
                if (string.IsNullOrEmpty(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 1 2;Número de Teléfono;valor no puede ser vacio</error></fila>"); }
                if (!(long.TryParse(value, out num))) { errores.escribir_error("<fila><error>Registro tipo 1 2;Número de Teléfono;valor deb eser numérico</error></fila>"); }
                if (!(num.ToString().Length <= 7))
                {
                    _telefono = num.ToString().Substring(0, 7);
                }
                else
                {
                    _telefono = num.ToString().PadLeft(7, '0');
                }
            }
        }
        /// <summary>
        /// A value that is not exactly two characters is reported and not stored, so the field
        /// keeps what it held before, or null if never assigned. Concatenating a null string adds
        /// no characters, so the rendered line is then two characters shorter.
        /// </summary>
        public string codigo_empresa { get { return _codigo_empresa; }
            set
            {
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 1 2;Código Empresa;valor no puede ser vacio</error></fila>"); }
                if (value.Length == 2)
                {
                    _codigo_empresa = value;
                }
                else
                {
                    errores.escribir_error("<fila><error>Registro tipo 1 2;Código Empresa;Código empresa debe ser de largo 2</error></fila>");
                } }
        }
        /// <summary>
        /// Has three outcomes. Input that does not parse as int is reported and not stored. A
        /// parsed value whose text length is not four is reported but stored as given. A
        /// four-character value is stored unchanged with its leading zeros, e.g. "0042".
        /// </summary>
        public string numero_cliente
        {
            get { return _numero_cliente; }
            set
            {
                int num = 0;
                if (string.IsNullOrEmpty(value.ToString()))
                {
                    errores.escribir_error("<fila><error>Registro tipo 1 2;Número cliente;Número cliente no puede ser vacío</error></fila>");
                }
                if (!(int.TryParse(value, out num)))
                {
                    //Número del cliente debe ser númerico
                    errores.escribir_error("<fila><error>Registro tipo 1 2;Número cliente;Número cliente debe ser numérico</error></fila>");
                }
                else
                {
                    if (value.Length == 4)
                    {
                        _numero_cliente = value;
                    }
                    else
                    {
                        //Número de cliente debe ser de largo 4
                        errores.escribir_error("<fila><error>Registro tipo 1 2;Número cliente;Número cliente debe ser numérico de largo 4</error></fila>");
                        _numero_cliente = value;
                    }
                }
            }
        }
        /// <summary>
        /// The input is only checked for blank; "00000" is stored whatever was passed, and a blank
        /// value is reported yet still stores "00000".
        /// </summary>
        public string unidad { get { return _unidad; }
            set 
            {
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 1 2;Unidad;No puede ser vacío</error></fila>"); }
                _unidad = "00000";
            }
        }
        /// <summary>
        /// Unlike the reporting setters above, a blank value throws ArgumentException and nothing
        /// is stored; any other input stores "000".
        /// </summary>
        public string numero_caja { get { return _numero_caja; }
            set 
            {
                if (string.IsNullOrWhiteSpace(value.ToString())) { throw new ArgumentException("Valor no puede ser vacio"); }
                _numero_caja = "000";
            }
        }
        /// <summary>
        /// Same as numero_caja: a blank value throws ArgumentException, and any other input stores
        /// "00000".
        /// </summary>
        public string numero_paquete { get { return _numero_paquete; }
            set 
            {
                if (string.IsNullOrWhiteSpace(value.ToString())) { throw new ArgumentException("Valor no puede ser vacio"); }
                _numero_paquete = "00000";
            }
        }
        #endregion atributos_simples
        /// <summary>
        /// Returns the record text when anodj equals ddjj1835.gintanio; otherwise it writes an
        /// error row and returns an empty string. With every field at its normal width the line is
        /// 111 characters: 1+1+15+30+2+2+7+2+2+7+2+4+5+3+5, plus 23 trailing spaces. A property
        /// never assigned is null and adds nothing, so the fields after it shift left.
        /// </summary>
        public string retorna_registro_tipo_1_2(int anodj)
        {
            string resultado = "";
            if (anodj==ddjj1835.gintanio)
            {
               // This order fixes each field's position in the line. The identification fields
               // held by this class, such as the RUTs, folios, name and address, are not written
               // here.
               resultado = this.tipo_registro +
              this.determina_orden_preced +
              this.comuna +
              this.correo_electronico +
              this._codigo_pais_fax +
              this.cod_area_ciudad_fax +
              this.telefono_fax +
              this._codigo_pais +
              this.cod_area_ciudad +
              this.telefono +
              this.codigo_empresa +
              this.numero_cliente +
              this.unidad +
              this.numero_caja +
              this.numero_paquete;
              resultado = resultado + "".PadRight(23, ' ');

            }
            else{errores.escribir_error("<fila><error>DDJJ 1835;retorna_registro_tipo_1_2;año no soportado para esta version</error></fila>");}
            return resultado;
        }


    }
}
