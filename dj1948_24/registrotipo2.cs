/*
 * Builds one type-2 line of the form 1948 declaration as fixed-width text. Each field setter
 * checks the incoming string, reports each failed check through the shared errores object as a
 * semicolon-separated row inside <fila><error> tags, and keeps a normalized, mostly zero-padded
 * copy. The checks inside a setter do not stop one another, so one bad value can log several rows.
 * retorna_registro_tipo_2 then joins the stored copies in a fixed column order and appends spaces.
 * Callers assign errores first, then the fields, setting each RUT number before its check digit,
 * and ask for the line last.
 */
using System;
using dj1835_24;


namespace dj1948_24
{
    /// <summary>
    /// Every field starts null because the constructor assigns nothing. Some setters store nothing
    /// when their checks fail, so a field that is never set, or never set successfully, stays null.
    /// </summary>
    public class registrotipo2
    {
        /// <summary>
        /// Backing strings hold the normalized text that retorna_registro_tipo_2 concatenates. Only
        /// the matching property setters write them.
        /// </summary>
        private String _tipo_registro;
        private String _numero_formulario;
        private String _codigo_presentacion;
        private String _n_de_folio;
        private String _tipo_declaracion;
        private String _numero_rut;
        private String _digito_verificador;
        private String _tipo_seccion1;
        private String _fecha_ret_remesa;
        private String _numero_rut_beneficiario;
        private String _digito_verificador_beneficiario;
        private String _usufruct_o_nudo_prop;
        private String _cant_acciones_al_31_12;
        private String _cred_x_idpc_01012017;
        private String _cred_x_idpc_acc_31122016;
        private String _con_der_cred_idpc_voluntario;
        private String _sin_der_cred;
        private String _rentas_prov_reg_rap;
        private String _rentas_gen_311283;
        private String _exceso_dist_despro;
        private String _util_afec_imp_sust_fut_20780;
        private String _otra_renta_perc;
        private String _renta_exe_igc_afec_imp_adis_18401;
        private String _renta_exe_igc_afec_imp_adis;
        private String _ing_no_const_renta;
        private String _no_rest_31122019_sin_dev;
        private String _no_rest_31122019_con_dev;
        private String _no_rest_01012020_sin_dev;
        private String _no_rest_01012020_con_dev;
        private String _si_rest_sin_dev;
        private String _si_rest_con_dev;
        private String _si_rest_sin_dev_exe;
        private String _si_rest_con_dev_exe;
        private String _credito_ipe;
        private String _acc_31122016_rentas_afec_sin_dev;
        private String _acc_31122016_rentas_afec_con_dev;
        private String _acc_31122016_rentas_exe_sin_dev;
        private String _acc_31122016_rentas_exe_con_dev;
        private String _credito_ipe_31122016;
        private String _cre_imp_add_art_21;
        private String _dev_capital_art_17;
        private String _certificado;
        private String _tipo_seccion2;
        private String _numero_rut_beneficiario_ret;
        private String _digito_verificador_beneficiario_ret;
        private String _retiros_exesos_reajust;


        /// <summary>
        /// The row sink shared by every setter and by retorna_registro_tipo_2. It is reached only
        /// through the errores property.
        /// </summary>
        private errores _errores;
        /// <summary>
        /// Leaves errores null. errores must be assigned before any setter whose check can fail,
        /// because the escribir_error call on a null reference throws NullReferenceException.
        /// </summary>
        public registrotipo2()
        {

        }

        /// <summary>
        /// A plain pass-through. Whatever object is assigned here receives every error row this
        /// record produces, including the unsupported-year row from retorna_registro_tipo_2.
        /// </summary>
        public errores errores
        {
            get { return _errores; }
            set { _errores = value; }
        }



        public String tipo_registro
        {
            get { return _tipo_registro; }
            // The four checks run one after another without returning. Empty input therefore logs
            // four rows: empty, wrong length, not a number and not 2. A single space logs two: not
            // a number and not 2.
            set
            {
                //si no es numero mostrar error 
                int val = 0;
                // value.ToString() is evaluated before the emptiness test, so a null value throws
                // NullReferenceException instead of logging a row. Each field setter in this class
                // starts the same way.
                if (string.IsNullOrEmpty(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;Tipo Registro;valor no puede ser vacio</error></fila>"); }
                if (value.Length != 1) { errores.escribir_error("<fila><error>Registro tipo 2;Tipo Registro;valor debe ser un numero de un digito</error></fila>"); }
                if (!int.TryParse(value, out val)) { errores.escribir_error("<fila><error>Registro tipo 2;Tipo Registro;valor debe ser un numero</error></fila>"); }
                if (val != 2) { errores.escribir_error("<fila><error>Registro tipo 2;Tipo Registro;valor debe ser el numero 2</error></fila>"); }
                // The stored text comes from the parsed integer, not from the input. "2" stores
                // "2". "x" stores "0" after logging. "12" keeps "12" after the length row and the
                // value row.
                _tipo_registro = val.ToString();
            }
        }

        public String numero_formulario
        {
            get
            {
                return _numero_formulario;
            }
            set
            {
                int val = 0;
                // This setter uses IsNullOrWhiteSpace, so a blank " " is reported as empty here.
                // In tipo_registro the same blank passes the emptiness test and is caught only by
                // the later checks.
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;Número de Formulario;valor no puede ser vacio</error></fila>"); }
                // int.TryParse with the default integer style accepts leading and trailing white
                // space and a leading sign. " 1948 " passes and is stored as "1948".
                if (!int.TryParse(value, out val)) { errores.escribir_error("<fila><error>Registro tipo 2;Número de Formulario;valor debe ser numérico</error></fila>"); }
                if (val != 1948) { errores.escribir_error("<fila><error>Registro tipo 2;Número de Formulario;valor debe ser el formulario 1948</error></fila>"); }
                // Failed input is stored as "0", one character where the valid value takes four.
                // Columns after this one in the line then move.
                _numero_formulario = val.ToString();
            }
        }

        public String codigo_presentacion
        {
            get { return _codigo_presentacion; }
            // The comparison with "I" is ordinal and case-sensitive, so "i" logs a row. Empty
            // input logs both the empty row and the letter row. The raw value is stored whether it
            // matched or not.
            set
            {
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;Código Presentación;valor no puede ser vacio</error></fila>"); }
                if (value != "I") { errores.escribir_error("<fila><error>Registro tipo 2;Código Presentación;valor debe ser la letra I</error></fila>"); }
                _codigo_presentacion = value;

            }
        }

        public String n_de_folio
        {
            get
            {
                return this._n_de_folio;
            }
            set
            {
                int val = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;Folio;valor no puede ser vacio</error></fila>"); }
                // When TryParse fails, val stays 0, so the val < 1 test below also fires.
                // Non-numeric text logs two rows, and empty input logs three.
                if (int.TryParse(value, out val) == false) { errores.escribir_error("<fila><error>Registro tipo 2;Folio;valor debe ser numerico</error></fila>"); }
                if (val < 1) { errores.escribir_error("<fila><error>Registro tipo 2;Folio;valor debe ser numerico mayor a cero</error></fila>"); }
                // PadLeft only lengthens. "42" becomes "0000042", a failed parse becomes
                // "0000000", and a folio of eight digits keeps all eight characters.
                _n_de_folio = val.ToString().PadLeft(7, '0');
            }
        }

        public String tipo_declaracion
        {
            get
            {
                return this._tipo_declaracion;
            }
            set
            {
                //si no es vacio
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;Tipo de Declaración;valor no puede ser vacio</error></fila>"); }
                // Only the uppercase letters O and R pass. As in codigo_presentacion, the value is
                // stored as received, even after a row is logged.
                if (value != "O" && value != "R") { errores.escribir_error("<fila><error>Registro tipo 2;Código Prestación;valor debe ser la letra O o letra R</error></fila>"); }
                this._tipo_declaracion = value;
            }
        }

        /// <summary>
        /// This must be set before digito_verificador, because that setter reads this value back.
        /// Zero-padded to 8 characters: "7654321" becomes "07654321". Non-numeric, negative or
        /// over-long input logs an error and is stored as "00000000".
        /// </summary>
        public String numero_rut
        {
            get
            {
                return this._numero_rut;
            }
            set
            {
                int val = 0;

                // Empty input logs this row and the range row below, because TryParse also fails
                // on an empty string. The field still ends up as eight zeros.
                if (string.IsNullOrEmpty(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;Número de RUT;valor no puede ser vacio</error></fila>"); }
                // Resetting val matters because TryParse leaves a parsed out-of-range number in
                // val. Without the reset, "123456789" would be stored at nine characters. The
                // upper bound fits easily in Int32.
                if ((int.TryParse(value, out val) && val >= 0 && val <= 99999999) == false) { val = 0; errores.escribir_error("<fila><error>Registro tipo 2;Número de RUT;valor debe ser un numero mayor a cero</error></fila>"); }

                _numero_rut = val.ToString().PadLeft(8, '0');
            }
        }

        public String digito_verificador
        {
            get
            {
                return this._digito_verificador;
            }
            set
            {
                if (string.IsNullOrEmpty(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;Digito Verificador;valor no puede ser vacio</error></fila>"); }
                // A wrong length is logged, but the setter goes on to the comparison, so one bad
                // digit can produce two rows.
                if (value.Length != 1) { errores.escribir_error("<fila><error>Registro tipo 2;Digito Verificador;valor debe ser un caracter</error></fila>"); }
                // int.Parse reads the stored eight-digit text, for example "07654321" as 7654321.
                // If numero_rut was never set, it receives null and throws ArgumentNullException.
                // The result of validaciones.Digito is compared as a string, ordinal and
                // case-sensitive.
                if (value != validaciones.Digito(int.Parse(numero_rut))) { errores.escribir_error("<fila><error>Registro tipo 2;Digito Verificador;Rut invalido, error en  Digito Verrificador</error></fila>"); }
                // The value is stored even when it does not match, so the line carries the digit
                // that was supplied.
                this._digito_verificador = value;
            }

        }

        public String tipo_seccion1
        {
            get
            {
                return this._tipo_seccion1;
            }
            set
            {
                if (string.IsNullOrEmpty(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;tipo seccion;valor no puede ser vacio</error></fila>"); }
                // Only the exact string "1" passes. " 1" or "01" logs a row, but any value is
                // stored.
                if (value != "1") { errores.escribir_error("<fila><error>Registro tipo 2;tipo seccion;valor debe ser 1</error></fila>"); }
                _tipo_seccion1 = value;
            }
        }

        public string fecha_ret_remesa
        {
            get
            {
                return this._fecha_ret_remesa;
            }
            set
            {
                // Only emptiness is tested. No date format or length is checked, so this text
                // enters the line exactly as given, and its length decides where every later
                // column starts.
                if (string.IsNullOrEmpty(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;Fecha del retiro, remesa y/o dividendo distribuido;valor no puede ser vacio</error></fila>"); }
                _fecha_ret_remesa = value;
            }
        }

        /// <summary>
        /// The value is parsed as Int64; a negative number or one longer than 8 digits is reported
        /// and stored as zeros. It is then zero-padded to 8 characters, which the check-digit
        /// setter below re-parses with int.Parse.
        /// </summary>
        public string numero_rut_beneficiario
        {
            get
            {
                return this._numero_rut_beneficiario;
            }
            set
            {
                long val = 0;

                if (string.IsNullOrEmpty(value.ToString()))
                {
                    errores.escribir_error("<fila><error>Registro tipo 2;Número de RUT Beneficiario;valor no puede ser vacio</error></fila>");
                }
                // This uses Int64 where numero_rut uses Int32, but the range 0 to 99999999 makes
                // both accept the same numbers. Empty input logs the empty row and this range row,
                // and is stored as "00000000".
                if ((long.TryParse(value, out val) && val >= 0 && val <= 99999999) == false) { val = 0; errores.escribir_error("<fila><error>Registro tipo 2;Número de RUT Beneficiario;valor debe ser un numero mayor a cero</error></fila>"); }
                _numero_rut_beneficiario = val.ToString().PadLeft(8, '0');
            }
        }

        public string digito_verificador_beneficiario
        {
            get
            {
                return this._digito_verificador_beneficiario;
            }
            set
            {
                if (string.IsNullOrEmpty(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;Digito Verificador beneficiario;valor no puede ser vacio</error></fila>"); }
                if (value.Length != 1) { errores.escribir_error("<fila><error>Registro tipo 2;Digito Verificador beneficiario;valor debe ser un caracter</error></fila>"); }
                // Reads numero_rut_beneficiario, which must already be set, because int.Parse
                // throws on null. The row embeds the padded RUT, for example "Rut invalido
                // 07654321, error en Digito Verrificador".
                if (value != validaciones.Digito(int.Parse(numero_rut_beneficiario))) { errores.escribir_error("<fila><error>Registro tipo 2;Digito Verificador beneficiario;Rut invalido " + numero_rut_beneficiario + ", error en  Digito Verrificador</error></fila>"); }
                // Stored regardless of the outcome, like the other check digit.
                this._digito_verificador_beneficiario = value;
            }

        }

        public string usufruct_o_nudo_prop
        {

            get
            {
                return _usufruct_o_nudo_prop;
            }
            set
            {
                int val = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;Usufructuario o Nudo Propietario de la acción o derecho social;valor no puede ser vacio</error></fila>"); }
                // The length test uses > 1 and does not stop the setter. "12" logs a length row
                // and is still stored as "12".
                if (value.Length > 1) { errores.escribir_error("<fila><error>Registro tipo 2;Usufructuario o Nudo Propietario de la acción o derecho social;el largo del campo debe ser un numero</error></fila>"); }
                // A negative such as "-1" logs both the length row and the negative row and leaves
                // the field unchanged, which is null on a fresh record. A blank value fails the
                // parse, so it is not stored either.
                if (!int.TryParse(value, out val)) { errores.escribir_error("<fila><error>Registro tipo 2;Usufructuario o Nudo Propietario de la acción o derecho social;valor debe ser numérico</error></fila>"); }
                else if (val < 0) { errores.escribir_error("<fila><error>Registro tipo 2;Usufructuario o Nudo Propietario de la acción o derecho social;valor debe ser mayor a cero</error></fila>"); }
                else _usufruct_o_nudo_prop = val.ToString();
            }
        }

        /// <summary>
        /// The value must be a non-negative Int64. It is zero-padded to 15 characters: "1500"
        /// becomes "000000000001500". On any failed check the field keeps its previous value, null
        /// on a fresh instance. Concatenating null adds nothing, so the line shrinks by 15
        /// characters.
        /// </summary>
        public string cant_acciones_al_31_12
        {
            get
            {
                return _cant_acciones_al_31_12;
            }
            set
            {
                long val = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;Cantidad de acciones al 31/12;valor no puede ser vacio</error></fila>"); }
                // Non-numeric and negative input get different messages here. The 18-wide amounts
                // use one combined test that reports both as not numeric.
                if (!long.TryParse(value, out val)) { errores.escribir_error("<fila><error>Registro tipo 2;Cantidad de acciones al 31/12;valor debe ser numérico</error></fila>"); }
                else if (val < 0) { errores.escribir_error("<fila><error>Registro tipo 2;Cantidad de acciones al 31/12;valor debe ser mayor a cero</error></fila>"); }
                else _cant_acciones_al_31_12 = val.ToString().PadLeft(15, '0');
            }
        }

        /// <summary>
        /// This is the pattern shared by every 18-wide amount below. The value must parse as a
        /// non-negative Int64, and it is zero-padded to 18 characters: "123456" becomes
        /// "000000000000123456".
        /// Text with thousands separators or decimals, such as "1.234", fails TryParse with the
        /// default number style. On failure the field is not updated.
        /// </summary>
        public string cred_x_idpc_01012017
        {
            get
            {
                return _cred_x_idpc_01012017;
            }
            // Int64 holds up to 19 digits, so "1000000000000000000" passes and stays 19
            // characters, one wider than the padding target. Twenty digits overflow Int64 and fail
            // TryParse.
            set
            {
                long val = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;Crédito por IDPC  Generados a contar del 01.01.2017;valor no puede ser vacio</error></fila>"); }
                // The && short-circuits, so a failed parse never reaches the sign test. "-5"
                // parses but fails val >= 0. Both cases log the same "valor debe ser numérico"
                // row.
                if (!(long.TryParse(value, out val) && val >= 0)) { errores.escribir_error("<fila><error>Registro tipo 2;Crédito por IDPC  Generados a contar del 01.01.2017;valor debe ser numérico</error></fila>"); }
                else _cred_x_idpc_01012017 = val.ToString().PadLeft(18, '0');
            }
        }

        /// <summary>
        /// Follows the 18-wide amount rule. Its error rows carry the label Base imponible titular
        /// con impuestos rather than a name resembling the property.
        /// </summary>
        public string cred_x_idpc_acc_31122016
        {
            get
            {
                return _cred_x_idpc_acc_31122016;
            }
            set
            {
                long val = 0;
                // Whitespace-only input such as "  " logs two rows, the empty one and the numeric
                // one, because TryParse rejects it too. The field keeps its earlier value.
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;Base imponible titular con impuestos;valor no puede ser vacio</error></fila>"); }
                if (!(long.TryParse(value, out val) && val >= 0)) { errores.escribir_error("<fila><error>Registro tipo 2;Base imponible titular con impuestos;valor debe ser numérico</error></fila>"); }
                else _cred_x_idpc_acc_31122016 = val.ToString().PadLeft(18, '0');
            }
        }

        /// <summary>
        /// 18-wide zero-padded Int64 amount. Failed input leaves the previous value in place.
        /// </summary>
        public string con_der_cred_idpc_voluntario
        {
            get
            {
                return _con_der_cred_idpc_voluntario;
            }
            set
            {
                long val = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;Derecho a Crédito por IDPC Voluntario;valor no puede ser vacio</error></fila>"); }
                if (!(long.TryParse(value, out val) && val >= 0)) { errores.escribir_error("<fila><error>Registro tipo 2;Derecho a Crédito por IDPC Voluntario;valor debe ser numérico</error></fila>"); }
                else _con_der_cred_idpc_voluntario = val.ToString().PadLeft(18, '0');
            }
        }
        /// <summary>
        /// 18-wide zero-padded Int64 amount. Failed input leaves the previous value in place.
        /// </summary>
        public string sin_der_cred
        {
            get
            {
                return _sin_der_cred;
            }
            set
            {
                long val = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;Sin Derecho a Crédito;valor no puede ser vacio</error></fila>"); }
                // Leading zeros are accepted and normalized. "000123" parses to 123 and is stored
                // as the same eighteen characters as "123".
                if (!(long.TryParse(value, out val) && val >= 0)) { errores.escribir_error("<fila><error>Registro tipo 2;Sin Derecho a Crédito;valor debe ser numérico</error></fila>"); }
                else _sin_der_cred = val.ToString().PadLeft(18, '0');
            }
        }
        /// <summary>
        /// 18-wide zero-padded Int64 amount. Its error rows carry the same label as sin_der_cred,
        /// so the label alone does not tell the two apart in the log.
        /// </summary>
        public string rentas_prov_reg_rap
        {
            get
            {
                return _rentas_prov_reg_rap;
            }
            set
            {
                long val = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;Sin Derecho a Crédito;valor no puede ser vacio</error></fila>"); }
                // The default integer style allows a leading plus sign, so "+50" is stored as
                // eighteen characters ending in 50.
                if (!(long.TryParse(value, out val) && val >= 0)) { errores.escribir_error("<fila><error>Registro tipo 2;Sin Derecho a Crédito;valor debe ser numérico</error></fila>"); }
                else _rentas_prov_reg_rap = val.ToString().PadLeft(18, '0');
            }
        }

        /// <summary>
        /// 18-wide zero-padded Int64 amount. It shares the sin_der_cred error label as well.
        /// </summary>
        public string rentas_gen_311283
        {
            get
            {
                return _rentas_gen_311283;
            }
            set
            {
                long val = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;Sin Derecho a Crédito;valor no puede ser vacio</error></fila>"); }
                // Surrounding spaces pass TryParse, so " 7 " is stored as seventeen zeros followed
                // by 7, with no row logged.
                if (!(long.TryParse(value, out val) && val >= 0)) { errores.escribir_error("<fila><error>Registro tipo 2;Sin Derecho a Crédito;valor debe ser numérico</error></fila>"); }
                else _rentas_gen_311283 = val.ToString().PadLeft(18, '0');
            }
        }
        /// <summary>
        /// 18-wide zero-padded Int64 amount.
        /// </summary>
        public string exceso_dist_despro
        {
            get
            {
                return _exceso_dist_despro;
            }
            set
            {
                long val = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;Exceso Distribuciones Desproporcionadas;valor no puede ser vacio</error></fila>"); }
                // Zero is accepted and stored as eighteen zeros. An absent amount should therefore
                // arrive as "0" rather than "" if the column is to keep its width, because ""
                // leaves the field null.
                if (!(long.TryParse(value, out val) && val >= 0)) { errores.escribir_error("<fila><error>Registro tipo 2;Exceso Distribuciones Desproporcionadas;valor debe ser numérico</error></fila>"); }
                else _exceso_dist_despro = val.ToString().PadLeft(18, '0');
            }
        }
        /// <summary>
        /// This 18-wide amount reports a negative with its own message. "-1" logs an error and
        /// leaves the field unchanged, while "0" is stored as eighteen zeros.
        /// </summary>
        public string util_afec_imp_sust_fut_20780
        {
            get
            {
                return _util_afec_imp_sust_fut_20780;
            }
            set
            {
                long val = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;Utilidades afectadas con impuesto sustitutivo al FUT (ISFUT) Ley N°20.780;valor no puede ser vacio</error></fila>"); }
                // The parse test and the sign test form an if/else chain, so at most one of them
                // logs, after the separate emptiness check.
                if (!long.TryParse(value, out val)) { errores.escribir_error("<fila><error>Registro tipo 2;Utilidades afectadas con impuesto sustitutivo al FUT (ISFUT) Ley N°20.780;valor debe ser numérico</error></fila>"); }
                else if (val < 0) { errores.escribir_error("<fila><error>Registro tipo 2;Utilidades afectadas con impuesto sustitutivo al FUT (ISFUT) Ley N°20.780;valor debe ser mayor a cero</error></fila>"); }
                else _util_afec_imp_sust_fut_20780 = val.ToString().PadLeft(18, '0');
            }
        }
        /// <summary>
        /// 18-wide zero-padded Int64 amount.
        /// </summary>
        public string otra_renta_perc
        {
            get
            {
                return _otra_renta_perc;
            }
            set
            {
                long val = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;Otras rentas percibidas Sin Prioridad en su orden de imputación;valor no puede ser vacio</error></fila>"); }
                // A decimal such as "10.5" and a negative such as "-10" both end in the numeric
                // row and leave the field as it was.
                if (!(long.TryParse(value, out val) && val >= 0)) { errores.escribir_error("<fila><error>Registro tipo 2;Otras rentas percibidas Sin Prioridad en su orden de imputación;valor debe ser numérico</error></fila>"); }
                else _otra_renta_perc = val.ToString().PadLeft(18, '0');
            }
        }
        /// <summary>
        /// 18-wide zero-padded Int64 amount.
        /// </summary>
        public string renta_exe_igc_afec_imp_adis_18401
        {
            get
            {
                return _renta_exe_igc_afec_imp_adis_18401;
            }
            set
            {
                long val = 0;
                // Each amount setter stands alone. Nothing in this class checks totals or
                // relations between columns, so any consistency across amounts is up to the
                // caller.
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;Rentas Exentas de Impuesto Global Complementario (IGC) (Artículo 11, Ley 18.401), Afectas a Impuesto Adicional;valor no puede ser vacio</error></fila>"); }
                if (!(long.TryParse(value, out val) && val >= 0)) { errores.escribir_error("<fila><error>Registro tipo 2;Rentas Exentas de Impuesto Global Complementario (IGC) (Artículo 11, Ley 18.401), Afectas a Impuesto Adicional;valor debe ser numérico</error></fila>"); }
                else _renta_exe_igc_afec_imp_adis_18401 = val.ToString().PadLeft(18, '0');
            }
        }
        /// <summary>
        /// 18-wide zero-padded Int64 amount. It uses the same error label as the Ley 18.401 field
        /// above.
        /// </summary>
        public string renta_exe_igc_afec_imp_adis
        {
            get
            {
                return _renta_exe_igc_afec_imp_adis;
            }
            set
            {
                long val = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;Rentas Exentas de Impuesto Global Complementario (IGC) (Artículo 11, Ley 18.401), Afectas a Impuesto Adicional;valor no puede ser vacio</error></fila>"); }
                if (!(long.TryParse(value, out val) && val >= 0)) { errores.escribir_error("<fila><error>Registro tipo 2;Rentas Exentas de Impuesto Global Complementario (IGC) (Artículo 11, Ley 18.401), Afectas a Impuesto Adicional;valor debe ser numérico</error></fila>"); }
                else _renta_exe_igc_afec_imp_adis = val.ToString().PadLeft(18, '0');
            }
        }
        /// <summary>
        /// 18-wide zero-padded Int64 amount. Its error rows reuse the Ley 18.401 label.
        /// </summary>
        public string ing_no_const_renta
        {
            get
            {
                return _ing_no_const_renta;
            }
            set
            {
                long val = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;Rentas Exentas de Impuesto Global Complementario (IGC) (Artículo 11, Ley 18.401), Afectas a Impuesto Adicional;valor no puede ser vacio</error></fila>"); }
                if (!(long.TryParse(value, out val) && val >= 0)) { errores.escribir_error("<fila><error>Registro tipo 2;Rentas Exentas de Impuesto Global Complementario (IGC) (Artículo 11, Ley 18.401), Afectas a Impuesto Adicional;valor debe ser numérico</error></fila>"); }
                else _ing_no_const_renta = val.ToString().PadLeft(18, '0');
            }
        }
        /// <summary>
        /// First of four not-subject-to-restitution amounts, each following the 18-wide rule. The
        /// two up-to-31.12.2019 fields share one label, and the two from-01.01.2020 fields share
        /// another.
        /// </summary>
        public string no_rest_31122019_sin_dev
        {
            get
            {
                return _no_rest_31122019_sin_dev;
            }
            set
            {
                long val = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;No Sujetos a Restitución generados Hasta el 31.12.2019;valor no puede ser vacio</error></fila>"); }
                if (!(long.TryParse(value, out val) && val >= 0)) { errores.escribir_error("<fila><error>Registro tipo 2;No Sujetos a Restitución generados Hasta el 31.12.2019;valor debe ser numérico</error></fila>"); }
                else _no_rest_31122019_sin_dev = val.ToString().PadLeft(18, '0');
            }
        }
        /// <summary>
        /// Paired with the field above. A row from either names the same period, so only the order
        /// of the rows separates them.
        /// </summary>
        public string no_rest_31122019_con_dev
        {
            get
            {
                return _no_rest_31122019_con_dev;
            }
            set
            {
                long val = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;No Sujetos a Restitución generados Hasta el 31.12.2019;valor no puede ser vacio</error></fila>"); }
                if (!(long.TryParse(value, out val) && val >= 0)) { errores.escribir_error("<fila><error>Registro tipo 2;No Sujetos a Restitución generados Hasta el 31.12.2019;valor debe ser numérico</error></fila>"); }
                else _no_rest_31122019_con_dev = val.ToString().PadLeft(18, '0');
            }
        }
        /// <summary>
        /// First of the from-01.01.2020 pair. It has the same 18-wide rule and keeps the earlier
        /// value on failure.
        /// </summary>
        public string no_rest_01012020_sin_dev
        {
            get
            {
                return _no_rest_01012020_sin_dev;
            }
            set
            {
                long val = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;No Sujetos a Restitución generados  a contar del 01.01.2020;valor no puede ser vacio</error></fila>"); }
                if (!(long.TryParse(value, out val) && val >= 0)) { errores.escribir_error("<fila><error>Registro tipo 2;No Sujetos a Restitución generados  a contar del 01.01.2020;valor debe ser numérico</error></fila>"); }
                else _no_rest_01012020_sin_dev = val.ToString().PadLeft(18, '0');
            }
        }
        /// <summary>
        /// Second of the from-01.01.2020 pair. A failed value leaves null on a fresh record, and
        /// the line then loses eighteen characters here.
        /// </summary>
        public string no_rest_01012020_con_dev
        {
            get
            {
                return _no_rest_01012020_con_dev;
            }
            set
            {
                long val = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;No Sujetos a Restitución generados  a contar del 01.01.2020;valor no puede ser vacio</error></fila>"); }
                if (!(long.TryParse(value, out val) && val >= 0)) { errores.escribir_error("<fila><error>Registro tipo 2;No Sujetos a Restitución generados  a contar del 01.01.2020;valor debe ser numérico</error></fila>"); }
                else _no_rest_01012020_con_dev = val.ToString().PadLeft(18, '0');
            }
        }
        /// <summary>
        /// 18-wide zero-padded Int64 amount. Its error label is the one used for the 01.01.2020
        /// fields.
        /// </summary>
        public string si_rest_sin_dev
        {
            get
            {
                return _si_rest_sin_dev;
            }
            set
            {
                long val = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;No Sujetos a Restitución generados  a contar del 01.01.2020;valor no puede ser vacio</error></fila>"); }
                if (!(long.TryParse(value, out val) && val >= 0)) { errores.escribir_error("<fila><error>Registro tipo 2;No Sujetos a Restitución generados  a contar del 01.01.2020;valor debe ser numérico</error></fila>"); }
                else _si_rest_sin_dev = val.ToString().PadLeft(18, '0');
            }
        }
        /// <summary>
        /// 18-wide zero-padded Int64 amount.
        /// </summary>
        public string si_rest_con_dev
        {
            get
            {
                return _si_rest_con_dev;
            }
            set
            {
                long val = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;No Sujetos a Restitución generados  a contar del 01.01.2020;valor no puede ser vacio</error></fila>"); }
                if (!(long.TryParse(value, out val) && val >= 0)) { errores.escribir_error("<fila><error>Registro tipo 2;No Sujetos a Restitución generados  a contar del 01.01.2020;valor debe ser numérico</error></fila>"); }
                else _si_rest_con_dev = val.ToString().PadLeft(18, '0');
            }
        }
        /// <summary>
        /// 18-wide zero-padded Int64 amount. This label is reused by every remaining amount setter,
        /// so log rows from the later amounts read alike.
        /// </summary>
        public string si_rest_sin_dev_exe
        {
            get
            {
                return _si_rest_sin_dev_exe;
            }
            set
            {
                long val = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;Asociados a Rentas Exentas Sujetos a Restitución Sin derecho a devolución;valor no puede ser vacio</error></fila>"); }
                if (!(long.TryParse(value, out val) && val >= 0)) { errores.escribir_error("<fila><error>Registro tipo 2;Asociados a Rentas Exentas Sujetos a Restitución Sin derecho a devolución;valor debe ser numérico</error></fila>"); }
                else _si_rest_sin_dev_exe = val.ToString().PadLeft(18, '0');
            }
        }
        /// <summary>
        /// 18-wide zero-padded Int64 amount.
        /// </summary>
        public string si_rest_con_dev_exe
        {
            get
            {
                return _si_rest_con_dev_exe;
            }
            set
            {
                long val = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;Asociados a Rentas Exentas Sujetos a Restitución Sin derecho a devolución;valor no puede ser vacio</error></fila>"); }
                if (!(long.TryParse(value, out val) && val >= 0)) { errores.escribir_error("<fila><error>Registro tipo 2;Asociados a Rentas Exentas Sujetos a Restitución Sin derecho a devolución;valor debe ser numérico</error></fila>"); }
                else _si_rest_con_dev_exe = val.ToString().PadLeft(18, '0');
            }
        }
        /// <summary>
        /// 18-wide zero-padded Int64 amount. retorna_registro_tipo_2 reads it through this property.
        /// </summary>
        public string credito_ipe
        {
            get
            {
                return _credito_ipe;
            }
            set
            {
                long val = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;Asociados a Rentas Exentas Sujetos a Restitución Sin derecho a devolución;valor no puede ser vacio</error></fila>"); }
                if (!(long.TryParse(value, out val) && val >= 0)) { errores.escribir_error("<fila><error>Registro tipo 2;Asociados a Rentas Exentas Sujetos a Restitución Sin derecho a devolución;valor debe ser numérico</error></fila>"); }
                else _credito_ipe = val.ToString().PadLeft(18, '0');
            }
        }
        /// <summary>
        /// The four accumulated-to-31.12.2016 amounts follow the same 18-wide Int64 rule.
        /// </summary>
        public string acc_31122016_rentas_afec_sin_dev
        {
            get
            {
                return _acc_31122016_rentas_afec_sin_dev;
            }
            set
            {
                long val = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;Asociados a Rentas Exentas Sujetos a Restitución Sin derecho a devolución;valor no puede ser vacio</error></fila>"); }
                if (!(long.TryParse(value, out val) && val >= 0)) { errores.escribir_error("<fila><error>Registro tipo 2;Asociados a Rentas Exentas Sujetos a Restitución Sin derecho a devolución;valor debe ser numérico</error></fila>"); }
                else _acc_31122016_rentas_afec_sin_dev = val.ToString().PadLeft(18, '0');
            }
        }
        /// <summary>
        /// Second accumulated-to-31.12.2016 amount. It validates and pads independently of the
        /// first.
        /// </summary>
        public string acc_31122016_rentas_afec_con_dev
        {
            get
            {
                return _acc_31122016_rentas_afec_con_dev;
            }
            set
            {
                long val = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;Asociados a Rentas Exentas Sujetos a Restitución Sin derecho a devolución;valor no puede ser vacio</error></fila>"); }
                if (!(long.TryParse(value, out val) && val >= 0)) { errores.escribir_error("<fila><error>Registro tipo 2;Asociados a Rentas Exentas Sujetos a Restitución Sin derecho a devolución;valor debe ser numérico</error></fila>"); }
                else _acc_31122016_rentas_afec_con_dev = val.ToString().PadLeft(18, '0');
            }
        }
        /// <summary>
        /// Third of the four accumulated amounts. Zero is stored as eighteen zeros, and empty input
        /// leaves the field unchanged.
        /// </summary>
        public string acc_31122016_rentas_exe_sin_dev
        {
            get
            {
                return _acc_31122016_rentas_exe_sin_dev;
            }
            set
            {
                long val = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;Asociados a Rentas Exentas Sujetos a Restitución Sin derecho a devolución;valor no puede ser vacio</error></fila>"); }
                if (!(long.TryParse(value, out val) && val >= 0)) { errores.escribir_error("<fila><error>Registro tipo 2;Asociados a Rentas Exentas Sujetos a Restitución Sin derecho a devolución;valor debe ser numérico</error></fila>"); }
                else _acc_31122016_rentas_exe_sin_dev = val.ToString().PadLeft(18, '0');
            }
        }
        /// <summary>
        /// Last of the four accumulated amounts. Its rows cannot be told apart from those of the
        /// three before it.
        /// </summary>
        public string acc_31122016_rentas_exe_con_dev
        {
            get
            {
                return _acc_31122016_rentas_exe_con_dev;
            }
            set
            {
                long val = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;Asociados a Rentas Exentas Sujetos a Restitución Sin derecho a devolución;valor no puede ser vacio</error></fila>"); }
                if (!(long.TryParse(value, out val) && val >= 0)) { errores.escribir_error("<fila><error>Registro tipo 2;Asociados a Rentas Exentas Sujetos a Restitución Sin derecho a devolución;valor debe ser numérico</error></fila>"); }
                else _acc_31122016_rentas_exe_con_dev = val.ToString().PadLeft(18, '0');
            }
        }
        /// <summary>
        /// 18-wide zero-padded Int64 amount.
        /// </summary>
        public string credito_ipe_31122016
        {
            get
            {
                return _credito_ipe_31122016;
            }
            set
            {
                long val = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;Asociados a Rentas Exentas Sujetos a Restitución Sin derecho a devolución;valor no puede ser vacio</error></fila>"); }
                if (!(long.TryParse(value, out val) && val >= 0)) { errores.escribir_error("<fila><error>Registro tipo 2;Asociados a Rentas Exentas Sujetos a Restitución Sin derecho a devolución;valor debe ser numérico</error></fila>"); }
                else _credito_ipe_31122016 = val.ToString().PadLeft(18, '0');
            }
        }
        /// <summary>
        /// 18-wide zero-padded Int64 amount.
        /// </summary>
        public string cre_imp_add_art_21
        {
            get
            {
                return _cre_imp_add_art_21;
            }
            set
            {
                long val = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;Asociados a Rentas Exentas Sujetos a Restitución Sin derecho a devolución;valor no puede ser vacio</error></fila>"); }
                if (!(long.TryParse(value, out val) && val >= 0)) { errores.escribir_error("<fila><error>Registro tipo 2;Asociados a Rentas Exentas Sujetos a Restitución Sin derecho a devolución;valor debe ser numérico</error></fila>"); }
                else _cre_imp_add_art_21 = val.ToString().PadLeft(18, '0');
            }
        }
        /// <summary>
        /// 18-wide zero-padded Int64 amount.
        /// </summary>
        public string dev_capital_art_17
        {
            get
            {
                return _dev_capital_art_17;
            }
            set
            {
                long val = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;Asociados a Rentas Exentas Sujetos a Restitución Sin derecho a devolución;valor no puede ser vacio</error></fila>"); }
                if (!(long.TryParse(value, out val) && val >= 0)) { errores.escribir_error("<fila><error>Registro tipo 2;Asociados a Rentas Exentas Sujetos a Restitución Sin derecho a devolución;valor debe ser numérico</error></fila>"); }
                else _dev_capital_art_17 = val.ToString().PadLeft(18, '0');
            }
        }
        /// <summary>
        /// Parsed as Int32, so values up to 2147483647 pass. "315" becomes "0000315". A failed
        /// parse leaves the previous value. Its rows reuse the label of the later amount setters.
        /// </summary>
        public string certificado
        {
            get
            {
                return _certificado;
            }
            set
            {
                int val = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;Asociados a Rentas Exentas Sujetos a Restitución Sin derecho a devolución;valor no puede ser vacio</error></fila>"); }
                if (!int.TryParse(value, out val)) { errores.escribir_error("<fila><error>Registro tipo 2;Asociados a Rentas Exentas Sujetos a Restitución Sin derecho a devolución;valor debe ser numérico</error></fila>"); }
                else _certificado = val.ToString().PadLeft(7, '0');
            }
        }
        public string tipo_seccion2
        {
            get
            {
                return this._tipo_seccion2;
            }
            set
            {
                // An empty value logs this row and also the not-2 row below, since "" differs from
                // "2".
                if (string.IsNullOrEmpty(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;tipo seccion;valor no puede ser vacio</error></fila>"); }
                // Only the exact string "2" passes, and the value is stored either way.
                if (value != "2") { errores.escribir_error("<fila><error>Registro tipo 2;tipo seccion;valor debe ser 2</error></fila>"); }
                _tipo_seccion2 = value;
            }
        }
        public string numero_rut_beneficiario_ret
        {
            get
            {
                return _numero_rut_beneficiario_ret;
            }
            set
            {
                long val = 0;
                // IsNullOrWhiteSpace is used here, so "  " logs the empty row before the parse
                // also fails and the field becomes eight zeros.
                if (string.IsNullOrWhiteSpace(value.ToString()))
                {
                    errores.escribir_error("<fila><error>Registro tipo 2;Rut beneficiario retiro exceso;valor no puede ser vacio</error></fila>");
                }
                if (!(long.TryParse(value, out val) && val >= 0 && val <= 99999999)) { val = 0; errores.escribir_error("<fila><error>Registro tipo 2;Rut beneficiario retiro exceso;valor debe ser numérico</error></fila>"); }
                // A negative or over-long number is stored as zeros, so that
                // digito_verificador_beneficiario_ret can re-parse it with int.Parse.
                _numero_rut_beneficiario_ret = val.ToString().PadLeft(8, '0');
            }
        }
        public string digito_verificador_beneficiario_ret
        {
            get
            {
                return _digito_verificador_beneficiario_ret;
            }
            set
            {
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 1;Dígito verificador retiro exceso;valor no puede ser vacio</error></fila>"); }
                // The digit is compared only when the stored RUT is above zero. An empty or
                // rejected RUT was stored as "00000000", so in that case no comparison row can
                // appear, whatever digit is given.
                if (int.Parse(numero_rut_beneficiario_ret) > 0)
                {
                    // Relies on numero_rut_beneficiario_ret being set first. Otherwise both
                    // int.Parse calls receive null and throw.
                    if (value != validaciones.Digito(int.Parse(numero_rut_beneficiario_ret))) { errores.escribir_error("<fila><error>Registro tipo 1;Dígito verificador retiro exceso;Dígito verificador erroneo</error></fila>"); }
                }
                // Stored as received, with no length test, whether or not the comparison ran.
                _digito_verificador_beneficiario_ret = value;
            }
        }
        /// <summary>
        /// 18-wide zero-padded Int64 amount. It is the last data field of the line.
        /// </summary>
        public string retiros_exesos_reajust
        {
            get
            {
                return _retiros_exesos_reajust;
            }
            set
            {
                long val = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) { errores.escribir_error("<fila><error>Registro tipo 2;Asociados a Rentas Exentas Sujetos a Restitución Sin derecho a devolución;valor no puede ser vacio</error></fila>"); }
                if (!(long.TryParse(value, out val) && val >= 0)) { errores.escribir_error("<fila><error>Registro tipo 2;Asociados a Rentas Exentas Sujetos a Restitución Sin derecho a devolución;valor debe ser numérico</error></fila>"); }
                else _retiros_exesos_reajust = val.ToString().PadLeft(18, '0');
            }
        }
        /// <summary>
        /// Produces the line only for the year equal to ddjj1948.gintanio. Any other year logs one
        /// row and returns an empty string.
        /// </summary>
        public string retorna_registro_tipo_2(Int32 anodj)
        {
            string registro;
            if (anodj == ddjj1948.gintanio)
            {
                // This order fixes the column layout. With every field valid and at nominal width,
                // the data comes to 587 characters plus the length of fecha_ret_remesa: 24 through
                // tipo_seccion1, 25 from the beneficiary RUT through the share count, 29 amounts
                // of 18 (522), and 16 for certificado and the withdrawal RUT and digit. A null
                // field adds nothing, so every later column moves left.
                registro = tipo_registro + numero_formulario + codigo_presentacion + n_de_folio + tipo_declaracion + numero_rut + digito_verificador + tipo_seccion1 + fecha_ret_remesa + numero_rut_beneficiario + digito_verificador_beneficiario + usufruct_o_nudo_prop + cant_acciones_al_31_12 + cred_x_idpc_01012017 + cred_x_idpc_acc_31122016 + con_der_cred_idpc_voluntario + sin_der_cred + rentas_prov_reg_rap + rentas_gen_311283 + exceso_dist_despro + util_afec_imp_sust_fut_20780 + otra_renta_perc + renta_exe_igc_afec_imp_adis_18401 + renta_exe_igc_afec_imp_adis + ing_no_const_renta + no_rest_31122019_sin_dev + no_rest_31122019_con_dev + no_rest_01012020_sin_dev + no_rest_01012020_con_dev + si_rest_sin_dev + si_rest_con_dev + si_rest_sin_dev_exe + si_rest_con_dev_exe + credito_ipe + acc_31122016_rentas_afec_sin_dev + acc_31122016_rentas_afec_con_dev + acc_31122016_rentas_exe_sin_dev + acc_31122016_rentas_exe_con_dev + credito_ipe_31122016 + cre_imp_add_art_21 + dev_capital_art_17 + certificado + numero_rut_beneficiario_ret + digito_verificador_beneficiario_ret + retiros_exesos_reajust;
                // Sixty-three trailing spaces follow. With nominal widths and a ten-character
                // date, the line comes to 660 characters.
                return registro + "".PadRight(63, ' ');
            }
            // Written through the same errores object as the field rows, so errores must be set
            // even when every field passed.
            errores.escribir_error("<fila><error>DDJJ 1887;retorna_registro_tipo_1_2;año no soportado para esta version</error></fila>");
            // An empty string, not null, marks the unsupported year, so callers can test for
            // length zero.
            return "";
        }
    }
}
