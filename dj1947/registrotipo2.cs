/*
 * Builds and checks one type-2 line of a fixed-width text record whose form number must be 1947.
 * Each property setter checks its incoming string, reports every failed check as an XML
 * "<fila><error>" row through the shared errores object, and stores a normalized value, mostly
 * left-padded with zeros to a fixed width. retorna_registro_tipo_2 joins the stored values in a
 * fixed order and appends 34 spaces, for year 2023 only. The errores object must be assigned
 * before any setter writes a row, and each RUT must be set before its check digit, because the
 * digit setter reads the stored RUT.
 */
using dj1835_24;
namespace dj1947
{
    /// <summary>
    /// No setter throws on a failed check by itself; it calls escribir_error and carries on. A
    /// record with errors therefore still holds values and can still be rendered, so callers decide
    /// what to do with the error rows.
    /// </summary>
    public class registrotipo2
    {
        /// <summary>
        /// Backing fields hold the normalized text each setter writes; a field that was never set
        /// stays null.
        /// </summary>
        string _tipo_registro;
        string _numero_formulario;
        string _codigo_presentacion;
        string _n_de_folio;
        string _tipo_declaracion;
        string _numero_rut;
        string _digito_verificador;
        string _numero_rut_titular;
        string _digito_verificador_titular;
        /// <summary>
        /// The fields from here to _ppm_puesto_a_disp hold amounts stored 18 digits wide, and they
        /// are written only when the amount is accepted.
        /// </summary>
        string _base_imp_titular_con_imp;
        string _monto_ingreso_diferido;
        string _retiro_remesas_periodo;
        string _no_sujeto_a_rest_sin_derecho_a_dev;
        string _no_sujeto_a_rest_con_derecho_a_dev;
        string _si_sujeto_a_rest_sin_derecho_a_dev;
        string _si_sujeto_a_rest_con_derecho_a_dev;
        string _cre_x_ing_dif_no_suj_ret;
        string _cre_x_ing_dif_suj_ret;
        string _credito_articulo;
        string _ppm_puesto_a_disp;
        /// <summary>
        /// The certificate is stored 7 digits wide, unlike the 18-digit amounts above it.
        /// </summary>
        string _certificado;

        /// <summary>
        /// Shared error sink used by every setter and by retorna_registro_tipo_2; it is null until
        /// the errores property is assigned.
        /// </summary>
        errores _errores;
        /// <summary>
        /// The constructor sets nothing, so errores must be assigned after construction and before
        /// any setter that can report an error; calling escribir_error through a null errores
        /// throws NullReferenceException.
        /// </summary>
        public registrotipo2()
        {

        }

        /// <summary>
        /// Several records may be given the same errores object, so their rows collect in one
        /// place.
        /// </summary>
        public errores errores
        {
            get
            {
                return _errores;
            }

            set
            {
                _errores = value;
            }
        }

        public string tipo_registro
        {
            get
            {
                return _tipo_registro;
            }

            set
            {
                // TryParse leaves valorNumerico at 0 when it fails, so later checks and the stored
                // value see 0 for unparseable input.
                int valorNumerico = 0;
                // The checks are separate ifs, not an else chain, so one bad value can write
                // several rows: an empty string fails the empty, length, number and "must be 2"
                // checks, giving four rows. A null value throws at value.ToString() before any
                // check runs.
                if (string.IsNullOrEmpty(value.ToString())) errores.escribir_error("<fila><error>Registro tipo 2;Tipo Registro;valor no puede ser vacio</error></fila>");
                if (value.Length != 1) errores.escribir_error("<fila><error>Registro tipo 2;Tipo Registro;valor debe ser un numero de un digito</error></fila>");
                if (!int.TryParse(value, out valorNumerico)) {
                    errores.escribir_error("<fila><error>Registro tipo 2;Tipo Registro;valor debe ser un numero</error></fila>");
                    
                }
                // This check also runs after a failed parse, because valorNumerico is then 0.
                if (valorNumerico != 2) { errores.escribir_error("<fila><error>Registro tipo 2;Tipo Registro;valor debe ser el numero 2</error></fila>");
                    
                }
                // Stores the parsed number, not the raw text: "2" is stored as "2", and "x" is
                // stored as "0" after its error rows.
                _tipo_registro = valorNumerico.ToString();
            }
        }
        public string numero_formulario
        {
            get
            {
                return _numero_formulario;
            }

            set
            {
                int valorNumerico = 0;
                // Unlike tipo_registro, this uses IsNullOrWhiteSpace, so a value of spaces counts
                // as empty here.
                if (string.IsNullOrWhiteSpace(value.ToString())) errores.escribir_error("<fila><error>Registro tipo 2;Número de Formulario;valor no puede ser vacio</error></fila>");
                // int.TryParse with its default style accepts surrounding whitespace and a leading
                // sign, so " 1947" passes and is stored as "1947".
                if (!int.TryParse(value,out valorNumerico)) errores.escribir_error("<fila><error>Registro tipo 2;Número de Formulario;valor debe ser numérico</error></fila>");
                if (valorNumerico != 1947) errores.escribir_error("<fila><error>Registro tipo 2;Número de Formulario;valor debe ser el formulario 1947</error></fila>");
                // A valid value is stored 4 characters wide; a failed parse stores "0", which is 1
                // character wide.
                _numero_formulario = valorNumerico.ToString();
            }
        }
        public string codigo_presentacion
        {
            get
            {
                return _codigo_presentacion;
            }

            set
            {
                if (string.IsNullOrWhiteSpace(value.ToString())) errores.escribir_error("<fila><error>Registro tipo 2;Código Presentación;valor no puede ser vacio</error></fila>");
                // The comparison is ordinal and case-sensitive, so "i" or " I" writes an error
                // row.
                if (value != "I") errores.escribir_error("<fila><error>Registro tipo 2;Código Presentación;valor debe ser la letra I</error></fila>");
                // The raw value is stored even when a check above failed.
                _codigo_presentacion = value;
            }
        }
        public string n_de_folio
        {
            get
            {
                return _n_de_folio;
            }

            set
            {
                long valorNumerico = 0;
                // Blank input also fails the parse and the "greater than zero" check below, so it
                // writes three rows.
                if (string.IsNullOrWhiteSpace(value.ToString())) errores.escribir_error("<fila><error>Registro tipo 2;Folio;valor no puede ser vacio</error></fila>");
                if (!long.TryParse(value, out valorNumerico)) errores.escribir_error("<fila><error>Registro tipo 2;Folio;valor debe ser numerico</error></fila>");
                // Because a failed parse leaves valorNumerico at 0, this check also fires for
                // non-numeric input, so such input writes two rows.
                if (valorNumerico < 1) errores.escribir_error("<fila><error>Registro tipo 2;Folio;valor debe ser numerico mayor a cero</error></fila>");
                // For example, 42 becomes "0000042". PadLeft only widens, so a folio of more than
                // 7 digits keeps its full length and shifts every later field in the record.
                _n_de_folio = valorNumerico.ToString().PadLeft(7,'0');
            }
        }
        public string tipo_declaracion
        {
            get
            {
                return _tipo_declaracion;
            }

            set
            {
                if (string.IsNullOrWhiteSpace(value.ToString())) errores.escribir_error("<fila><error>Registro tipo 2;Tipo de Declaración;valor no puede ser vacio</error></fila>");
                // Only the exact single letters "O" or "R" pass; lowercase letters or surrounding
                // spaces write an error row, but the value is still stored as given.
                if (value != "O" && value != "R") errores.escribir_error("<fila><error>Registro tipo 2;Código Prestación;valor debe ser la letra O o letra R</error></fila>");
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
                long valorNumerico = 0;
                if (string.IsNullOrEmpty(value.ToString())) errores.escribir_error("<fila><error>Registro tipo 2;Número de RUT;valor no puede ser vacio</error></fila>");
                // TryParse succeeds on out-of-range numbers, so valorNumerico is reset to 0 when
                // the range test fails. Without the reset, "123456789" would be stored as nine
                // digits; with it, the value becomes "00000000".
                if (!(long.TryParse(value, out valorNumerico) && valorNumerico >= 0 && valorNumerico <= 99999999)) { valorNumerico = 0; errores.escribir_error("<fila><error>Registro tipo 2;Número de RUT;valor debe ser un numero mayor a cero</error></fila>"); }
                // Stored 8 digits wide; for example, 1234567 becomes "01234567". Non-numeric,
                // negative or over-long input becomes "00000000" after its error row; zero is not
                // rejected here.
                _numero_rut = valorNumerico.ToString().PadLeft(8,'0');
            }
        }
        public string digito_verificador
        {
            get
            {
                return _digito_verificador;
            }

            set
            {
                // An empty value still reaches the length check and the check-digit check below,
                // so it writes more than one row.
                if (string.IsNullOrEmpty(value.ToString())) errores.escribir_error("<fila><error>Registro tipo 2;Digito Verificador;valor no puede ser vacio</error></fila>");
                // Length is checked but not enforced; a longer value is still compared and stored.
                if (value.Length != 1) errores.escribir_error("<fila><error>Registro tipo 2;Digito Verificador;valor debe ser un caracter</error></fila>");
                // numero_rut must be set before this property, because the check digit is computed
                // from the stored, zero-padded RUT. If it is unset (null), int.Parse throws.
                if (value != validaciones.Digito(int.Parse(numero_rut))) errores.escribir_error("<fila><error>Registro tipo 2;Digito Verificador;Rut invalido " + numero_rut + ", error en  Digito Verrificador</error></fila>");
                // The given digit is stored even when it does not match the computed one, so the
                // rendered record keeps the input character.
                _digito_verificador = value;
            }
        }
        public string numero_rut_titular
        {
            get
            {
                return _numero_rut_titular;
            }

            set
            {
                long valorNumerico = 0;
                if (string.IsNullOrEmpty(value.ToString())) errores.escribir_error("<fila><error>Registro tipo 2;Número de RUT Titular;valor no puede ser vacio</error></fila>");
                // Same range rule and reset to 0 as numero_rut, applied to the holder's RUT.
                if (!(long.TryParse(value, out valorNumerico) && valorNumerico >= 0 && valorNumerico <= 99999999)) { valorNumerico = 0; errores.escribir_error("<fila><error>Registro tipo 2;Número de RUT Titular;valor debe ser un numero mayor a cero</error></fila>"); }
                // Same 8-digit padding as numero_rut. Non-numeric, negative or over-long input is
                // stored as "00000000".
                _numero_rut_titular = valorNumerico.ToString().PadLeft(8,'0');
            }
        }
        public string digito_verificador_titular
        {
            get
            {
                return _digito_verificador_titular;
            }

            set
            {
                // Like the taxpayer digit, an empty value writes an empty row, a length row and a
                // mismatch row.
                if (string.IsNullOrEmpty(value.ToString())) errores.escribir_error("<fila><error>Registro tipo 2;Digito Verificador Titular;valor no puede ser vacio</error></fila>");
                if (value.Length != 1) errores.escribir_error("<fila><error>Registro tipo 2;Digito Verificador  Titular;valor debe ser un caracter</error></fila>");
                // numero_rut_titular must be set before this property, for the same reason as the
                // taxpayer check digit. int.Parse throws on a null value.
                if (value != validaciones.Digito(int.Parse(numero_rut_titular))) errores.escribir_error("<fila><error>Registro tipo 2;Digito Verificador  Titular;Rut invalido " + numero_rut_titular + ", error en  Digito Verrificador</error></fila>");
                // Stored as given, whether or not it matched the digit computed from
                // numero_rut_titular.
                _digito_verificador_titular = value;
            }
        }
        public string base_imp_titular_con_imp
        {
            get
            {
                return _base_imp_titular_con_imp;
            }

            set
            {
                // Amount setters differ from the RUT setters: a rejected amount is not stored as
                // zero, the field simply keeps whatever it held before.
                long valorNumerico = 0;
                // Blank input writes this row and then also fails the parse below, so it gives two
                // rows.
                if (string.IsNullOrWhiteSpace(value.ToString())) errores.escribir_error("<fila><error>Registro tipo 2;Base imponible titular con impuestos;valor no puede ser vacio</error></fila>");
                // long.TryParse fails for values beyond the long range, for example a 20-digit
                // number, and they are reported as non-numeric.
                if (!long.TryParse(value, out valorNumerico)) {
                    errores.escribir_error("<fila><error>Registro tipo 2;Base imponible titular con impuestos;valor debe ser numérico</error></fila>");
                }
                else
                {
                    // Zero passes this check; only negative amounts are rejected.
                    if (valorNumerico < 0) errores.escribir_error("<fila><error>Registro tipo 2;Base imponible titular con impuestos;valor debe ser mayor a cero</error></fila>");
                    else
                    {
                        // For example, 1500 becomes "000000000000001500". If no accepted value was
                        // ever set, the field stays null, and the concatenation in
                        // retorna_registro_tipo_2 adds nothing for it, so the record is 18
                        // characters shorter.
                        _base_imp_titular_con_imp = valorNumerico.ToString().PadLeft(18,'0');
                    }
                }
               
            }
        }
        /// <summary>
        /// In a record where every earlier field has full width, this amount occupies characters 51
        /// to 68.
        /// </summary>
        public string monto_ingreso_diferido
        {
            get
            {
                return _monto_ingreso_diferido;
            }

            set
            {
                long valorNumerico = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) errores.escribir_error("<fila><error>Registro tipo 2;Monto ingreso diferido;valor no puede ser vacio</error></fila>");
                if (!long.TryParse(value, out valorNumerico))
                {
                    errores.escribir_error("<fila><error>Registro tipo 2;Monto ingreso diferido;valor debe ser numérico</error></fila>");
                }
                else
                {
                    if (valorNumerico < 0) errores.escribir_error("<fila><error>Registro tipo 2;Monto ingreso diferido;valor debe ser mayor a cero</error></fila>");
                    else
                    {
                        // A 19-digit long still parses and is accepted, and PadLeft leaves it 19
                        // characters wide.
                        _monto_ingreso_diferido = valorNumerico.ToString().PadLeft(18, '0');
                    }
                }
            }
        }
        /// <summary>
        /// Occupies characters 69 to 86 of a full-width record.
        /// </summary>
        public string retiro_remesas_periodo
        {
            get
            {
                return _retiro_remesas_periodo;
            }

            set
            {
                long valorNumerico = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) errores.escribir_error("<fila><error>Registro tipo 2;Retiro remesas paso;valor no puede ser vacio</error></fila>");
                if (!long.TryParse(value, out valorNumerico))
                {
                    errores.escribir_error("<fila><error>Registro tipo 2;Retiro remesas paso;valor debe ser numérico</error></fila>");
                }
                else
                {
                    if (valorNumerico < 0) errores.escribir_error("<fila><error>Registro tipo 2;Retiro remesas paso;valor debe ser mayor a cero</error></fila>");
                    else
                    {
                        // The field is overwritten only on success, so setting a valid value after
                        // a rejected one replaces the older stored amount.
                        _retiro_remesas_periodo = valorNumerico.ToString().PadLeft(18, '0');
                    }
                }
            }
        }
        /// <summary>
        /// Occupies characters 87 to 104 of a full-width record; same parse, sign and padding rules
        /// as the other amounts.
        /// </summary>
        public string no_sujeto_a_rest_sin_derecho_a_dev
        {
            get
            {
                return _no_sujeto_a_rest_sin_derecho_a_dev;
            }

            set
            {
                long valorNumerico = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) errores.escribir_error("<fila><error>Registro tipo 2;no_sujeto_a_rest_sin_derecho_a_dev;valor no puede ser vacio</error></fila>");
                if (!long.TryParse(value, out valorNumerico))
                {
                    errores.escribir_error("<fila><error>Registro tipo 2;no_sujeto_a_rest_sin_derecho_a_dev;valor debe ser numérico</error></fila>");
                }
                else
                {
                    if (valorNumerico < 0) errores.escribir_error("<fila><error>Registro tipo 2;no_sujeto_a_rest_sin_derecho_a_dev;valor debe ser mayor a cero</error></fila>");
                    else
                    {
                        _no_sujeto_a_rest_sin_derecho_a_dev = valorNumerico.ToString().PadLeft(18, '0');
                    }
                }
            }
        }
        /// <summary>
        /// Occupies characters 105 to 122 of a full-width record.
        /// </summary>
        public string no_sujeto_a_rest_con_derecho_a_dev
        {
            get
            {
                return _no_sujeto_a_rest_con_derecho_a_dev;
            }

            set
            {
                long valorNumerico = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) errores.escribir_error("<fila><error>Registro tipo 2;no_sujeto_a_rest_con_derecho_a_dev;valor no puede ser vacio</error></fila>");
                if (!long.TryParse(value, out valorNumerico))
                {
                    errores.escribir_error("<fila><error>Registro tipo 2;no_sujeto_a_rest_con_derecho_a_dev;valor debe ser numérico</error></fila>");
                }
                else
                {
                    if (valorNumerico < 0) errores.escribir_error("<fila><error>Registro tipo 2;no_sujeto_a_rest_con_derecho_a_dev;valor debe ser mayor a cero</error></fila>");
                    else
                    {
                        _no_sujeto_a_rest_con_derecho_a_dev = valorNumerico.ToString().PadLeft(18, '0');
                    }
                }
            }
        }
        /// <summary>
        /// Occupies characters 123 to 140 of a full-width record.
        /// </summary>
        public string si_sujeto_a_rest_sin_derecho_a_dev
        {
            get
            {
                return _si_sujeto_a_rest_sin_derecho_a_dev;
            }

            set
            {
                long valorNumerico = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) errores.escribir_error("<fila><error>Registro tipo 2;si_sujeto_a_rest_sin_derecho_a_dev;valor no puede ser vacio</error></fila>");
                if (!long.TryParse(value, out valorNumerico))
                {
                    errores.escribir_error("<fila><error>Registro tipo 2;si_sujeto_a_rest_sin_derecho_a_dev;valor debe ser numérico</error></fila>");
                }
                else
                {
                    if (valorNumerico < 0) errores.escribir_error("<fila><error>Registro tipo 2;si_sujeto_a_rest_sin_derecho_a_dev;valor debe ser mayor a cero</error></fila>");
                    else
                    {
                        _si_sujeto_a_rest_sin_derecho_a_dev = valorNumerico.ToString().PadLeft(18, '0');
                    }
                }
            }
        }
        /// <summary>
        /// Occupies characters 141 to 158 of a full-width record.
        /// </summary>
        public string si_sujeto_a_rest_con_derecho_a_dev
        {
            get
            {
                return _si_sujeto_a_rest_con_derecho_a_dev;
            }

            set
            {
                long valorNumerico = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) errores.escribir_error("<fila><error>Registro tipo 2;si_sujeto_a_rest_con_derecho_a_dev;valor no puede ser vacio</error></fila>");
                if (!long.TryParse(value, out valorNumerico))
                {
                    errores.escribir_error("<fila><error>Registro tipo 2;si_sujeto_a_rest_con_derecho_a_dev;valor debe ser numérico</error></fila>");
                }
                else
                {
                    if (valorNumerico < 0) errores.escribir_error("<fila><error>Registro tipo 2;si_sujeto_a_rest_con_derecho_a_dev;valor debe ser mayor a cero</error></fila>");
                    else
                    {
                        _si_sujeto_a_rest_con_derecho_a_dev = valorNumerico.ToString().PadLeft(18, '0');
                    }
                }
            }
        }
        /// <summary>
        /// Occupies characters 159 to 176 of a full-width record.
        /// </summary>
        public string cre_x_ing_dif_no_suj_ret
        {
            get
            {
                return _cre_x_ing_dif_no_suj_ret;
            }

            set
            {
                long valorNumerico = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) errores.escribir_error("<fila><error>Registro tipo 2;cre_x_ing_dif_no_suj_ret;valor no puede ser vacio</error></fila>");
                if (!long.TryParse(value, out valorNumerico))
                {
                    errores.escribir_error("<fila><error>Registro tipo 2;cre_x_ing_dif_no_suj_ret;valor debe ser numérico</error></fila>");
                }
                else
                {
                    if (valorNumerico < 0) errores.escribir_error("<fila><error>Registro tipo 2;cre_x_ing_dif_no_suj_ret;valor debe ser mayor a cero</error></fila>");
                    else
                    {
                        _cre_x_ing_dif_no_suj_ret = valorNumerico.ToString().PadLeft(18, '0');
                    }
                }
            }
        }
        /// <summary>
        /// Occupies characters 177 to 194 of a full-width record.
        /// </summary>
        public string cre_x_ing_dif_suj_ret
        {
            get
            {
                return _cre_x_ing_dif_suj_ret;
            }

            set
            {
                long valorNumerico = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) errores.escribir_error("<fila><error>Registro tipo 2;cre_x_ing_dif_suj_ret;valor no puede ser vacio</error></fila>");
                if (!long.TryParse(value, out valorNumerico))
                {
                    errores.escribir_error("<fila><error>Registro tipo 2;cre_x_ing_dif_suj_ret;valor debe ser numérico</error></fila>");
                }
                else
                {
                    if (valorNumerico < 0) errores.escribir_error("<fila><error>Registro tipo 2;cre_x_ing_dif_suj_ret;valor debe ser mayor a cero</error></fila>");
                    else
                    {
                        _cre_x_ing_dif_suj_ret = valorNumerico.ToString().PadLeft(18, '0');
                    }
                }
            }
        }
        /// <summary>
        /// Occupies characters 195 to 212 of a full-width record.
        /// </summary>
        public string credito_articulo
        {
            get
            {
                return _credito_articulo;
            }

            set
            {
                long valorNumerico = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) errores.escribir_error("<fila><error>Registro tipo 2;credito_articulo;valor no puede ser vacio</error></fila>");
                if (!long.TryParse(value, out valorNumerico))
                {
                    errores.escribir_error("<fila><error>Registro tipo 2;credito_articulo;valor debe ser numérico</error></fila>");
                }
                else
                {
                    if (valorNumerico < 0) errores.escribir_error("<fila><error>Registro tipo 2;credito_articulo;valor debe ser mayor a cero</error></fila>");
                    else
                    {
                        _credito_articulo = valorNumerico.ToString().PadLeft(18, '0');
                    }
                }
            }
        }
        /// <summary>
        /// Occupies characters 213 to 230, the last amount before the certificate.
        /// </summary>
        public string ppm_puesto_a_disp
        {
            get
            {
                return _ppm_puesto_a_disp;
            }

            set
            {
                long valorNumerico = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) errores.escribir_error("<fila><error>Registro tipo 2;ppm_puesto_a_disp;valor no puede ser vacio</error></fila>");
                if (!long.TryParse(value, out valorNumerico))
                {
                    errores.escribir_error("<fila><error>Registro tipo 2;ppm_puesto_a_disp;valor debe ser numérico</error></fila>");
                }
                else
                {
                    if (valorNumerico < 0) errores.escribir_error("<fila><error>Registro tipo 2;ppm_puesto_a_disp;valor debe ser mayor a cero</error></fila>");
                    else
                    {
                        _ppm_puesto_a_disp = valorNumerico.ToString().PadLeft(18, '0');
                    }
                }
            }
        }
        /// <summary>
        /// Same accept-or-keep rules as the amounts, but padded to 7 digits and placed at
        /// characters 231 to 237 of a full-width record.
        /// </summary>
        public string certificado
        {
            get
            {
                return _certificado;
            }

            set
            {
                long valorNumerico = 0;
                if (string.IsNullOrWhiteSpace(value.ToString())) errores.escribir_error("<fila><error>Registro tipo 2;Certificado;valor no puede ser vacio</error></fila>");
                if (!long.TryParse(value, out valorNumerico))
                {
                    errores.escribir_error("<fila><error>Registro tipo 2;Certificado;valor debe ser numérico</error></fila>");
                }
                else
                {
                    if (valorNumerico < 0) errores.escribir_error("<fila><error>Registro tipo 2;Certificado;valor debe ser mayor a cero</error></fila>");
                    else
                    {
                        // For example, 15 becomes "0000015"; a rejected value leaves the earlier
                        // stored text in place.
                        _certificado = valorNumerico.ToString().PadLeft(7,'0');
                    }
                }
            }
        }

        /// <summary>
        /// Renders the record by reading every property in a fixed order; it does not run the
        /// checks again, so values stored despite error rows appear as they were stored.
        /// </summary>
        public string retorna_registro_tipo_2(int anodj)
        {
            // Only year 2023 has a layout here; any other year is reported and gives an empty
            // string.
            if (anodj == 2023)
            {
               // With every field at full width the line is 1+4+1+7+1+8+1+8+1 = 32 characters,
               // plus 11 amounts of 18 = 198, plus 7 for the certificate and 34 trailing spaces,
               // for 271 in all. A null field adds nothing to the concatenation, so every later
               // position shifts left.
               return (tipo_registro +
                        numero_formulario +
                        codigo_presentacion +
                        n_de_folio +
                        tipo_declaracion +
                        numero_rut +
                        digito_verificador +
                        numero_rut_titular +
                        digito_verificador_titular +
                        base_imp_titular_con_imp +
                        monto_ingreso_diferido +
                        retiro_remesas_periodo +
                        no_sujeto_a_rest_sin_derecho_a_dev +
                        no_sujeto_a_rest_con_derecho_a_dev +
                        si_sujeto_a_rest_sin_derecho_a_dev +
                        si_sujeto_a_rest_con_derecho_a_dev +
                        cre_x_ing_dif_no_suj_ret +
                        cre_x_ing_dif_suj_ret +
                        credito_articulo +
                        ppm_puesto_a_disp +
                        certificado) + "".PadRight(34, ' ');
            }
            else {
                // The error row is written through errores, so it must be assigned here as well.
                errores.escribir_error("<fila><error>DDJJ 1887;retorna_registro_tipo_2;año no soportado para esta version</error></fila>");
                // An empty string, not null, is returned, so callers can still concatenate the
                // result without a null check.
                return "";
            }
        }

    }
}
