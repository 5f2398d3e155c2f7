/*
 * Holds a type 3 record of form 1835, with fields for the declarant's RUT, the number of cases
 * reported, the total rent amount, the filing date and a representative's RUT. As in the type 2
 * record, each setter validates its text, writes one message per broken rule to the shared errores
 * object and then stores a normalized or raw value anyway. errores must be assigned before any
 * setter. numero_rut and numero_rut_representante must be set before their check-digit setters,
 * which parse them. retorna_registro_tipo_3_1 joins the stored values into one line when the
 * requested year equals ddjj1835.gintanio.
 */
using System;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksum;

namespace dj1835_24
{
    /// <summary>
    /// Esta clase maneja los registros tipo 3 de la declaración, que son la primera de 2 partes que la componen.
    /// </summary>
    public class registrotipo3_1
    {
        
        private string _tipo_registro;
        private string _determina_orden_preced;
        private string _numero_formulario;
        private string _codigo_presentacion;
        private string _n_de_folio;
        private string _numero_rut;
        private string _digito_verificador;
        private string _total_casos_informados;
        private string _total_monto_arriendo;
        private string _dia_presentacion;
        private string _mes_presentacion;
        private string _ano_presentacion;
        private string _numero_rut_representante;
        private string _digito_verificador_rep;
        private string _blancos = "".PadLeft(206, '0');
        /// <summary>
        /// Message sink for every setter. If it is left unassigned, the first message written
        /// throws NullReferenceException.
        /// </summary>
        private errores _errores;

        /// <summary>
        /// Sets nothing, so every field except _blancos stays null until its setter runs.
        /// </summary>
        public registrotipo3_1()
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
            set {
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
            set
            {
                // cantidad stays 0 when parsing fails, so a non-numeric value also triggers the
                // not-3 message.
                int cantidad = 0;

                // Calling ToString on a null value throws here before any check.
                if (string.IsNullOrEmpty(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 3 1;Tipo Registro;valor no puede ser vacio</error></fila>");
                if (value.Length != 1)
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 3 1;Tipo Registro;valor debe ser un numero de un digito</error></fila>");
                if (!(int.TryParse(value, out cantidad)))
                {
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 3 1;Tipo Registro;valor debe ser un numero</error></fila>");
                }

                if (cantidad != 3)
                {
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo  3 1;Tipo Registro;valor debe ser el numero 3</error></fila>");
                }

                // The parsed number is stored. A valid value stores "3", and a failed parse stores
                // "0".
                _tipo_registro = cantidad.ToString(); ;
            }
        }

        /// <summary>
        /// Atributo campo2 
        /// </summary>
        public string determina_orden_preced
        {
            get
            {
                return _determina_orden_preced;
            }
            set
            {
                // Must parse to 1. The parsed number is stored, so " 1" becomes "1" and
                // non-numeric text becomes "0". This field is not included in the line built by
                // retorna_registro_tipo_3_1.
                int cantidad = 0;

                if (string.IsNullOrWhiteSpace((value.ToString())))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 3 1;Orden Preced;valor no puede ser vacio</error></fila>");
                if (!(int.TryParse(value, out cantidad)))
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 3 1;Orden Preced;valor debe ser numérico</error></fila>");
                if (cantidad != 1)
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 3 1;Orden Preced;valor debe el número 1</error></fila>");

                _determina_orden_preced = cantidad.ToString(); ;
            }
        }
        /// <summary>
        /// Atributo campo3 

        /// </summary>
        public string numero_formulario
        {
            get
            {
                return _numero_formulario;
            }
            set
            {
                int cantidad = 0;

                if (string.IsNullOrWhiteSpace((value.ToString())))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 3 1;Orden Preced;valor no puede ser vacio</error></fila>");
                if (!(int.TryParse(value, out cantidad)))
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 3 1;Orden Preced;valor debe ser numérico</error></fila>");
                // The accepted form number is 1835. A failed parse leaves cantidad at 0, which
                // also fails this test, so two messages are written.
                if (cantidad != 1835)
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 3 1;Orden Preced;valor debe el número 1</error></fila>");

                _numero_formulario = cantidad.ToString(); ;
            }
        }
        /// <summary>
        /// Atributo campo4

        /// </summary>
        public string codigo_presentacion
        {
            get
            {
                return _codigo_presentacion;
            }
            set
            {
                if (string.IsNullOrEmpty(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 3 1;Código Presentación;valor no puede ser vacio</error></fila>");
                // Exact, case-sensitive match against "I". The value is stored as given even when
                // it is logged.
                if (value != "I")
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 3 1;Código Presentación;valor debe ser la letra I</error></fila>");
                _codigo_presentacion = value;
            }
        }
        /// <summary>
        /// Atributo campo5 

        /// </summary>
        public string folio
        {
            // Reads and writes _n_de_folio, so this property and the field have different names.
            get
            {
                return _n_de_folio;
            }
            set
            {
                Int64 cantidad = 0;

                if (string.IsNullOrWhiteSpace(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 3 1;Folio;valor no puede ser vacio</error></fila>");

                if (!(Int64.TryParse(value, out cantidad)))
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 3 1;Folio;valor debe ser numerico</error></fila>");

                if (cantidad < 1)
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 3 1;Folio;valor debe ser numerico mayor a cero</error></fila>");
                // Seven-digit width: 85 becomes "0000085". A failed parse logs twice and stores
                // "0000000", and a longer number is kept whole.
                _n_de_folio = cantidad.ToString().PadLeft(7, '0');
            }
        }
        /// <summary>
        /// Atributo campo6
        /// </summary>
        public string numero_rut
        {
            get
            {
                return _numero_rut;
            }
            set
            {
                Int64 rut = 0;

                if (string.IsNullOrEmpty(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 3 1;Número de RUT;valor no puede ser vacio</error></fila>");

                if (!(Int64.TryParse(value, out rut) && rut >= 0 && rut <= 99999999))
                {
                    rut = 0;
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 3 1;Número de RUT;valor debe ser un numero mayor a cero</error></fila>");
                }
                // The number is padded to 8 characters, and a failed parse, a negative number or
                // one longer than 8 digits gives "00000000". It must be set before digito_verificador.
                _numero_rut = rut.ToString().PadLeft(8, '0');

            }
        }
        /// <summary>
        /// Atributo campo7
        /// </summary>
        public string digito_verificador
        {
            get
            {
                return _digito_verificador;
            }
            set
            {
                // This check uses IsNullOrWhiteSpace, so a single space is logged as empty before
                // the length and digit checks run.
                if (string.IsNullOrWhiteSpace(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 3 1;Digito Verificador;valor no puede ser vacio</error></fila>");
                if (value.Length != 1)
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 3 1;Digito Verificador;valor debe ser un caracter</error></fila>");
                // Needs numero_rut already set. Its stored eight digits always parse as int, but a
                // null numero_rut makes int.Parse throw instead of logging. The given character is
                // stored whether or not it matches.
                if (value != validaciones.Digito(int.Parse(numero_rut)))
                    errores.escribir_error("<fila><error>Registro tipo 3 1;Digito Verificador;Rut invalido " + numero_rut + ", error en  Digito Verrificador</error></fila>");
                _digito_verificador = value;
            }
        }
        /// <summary>
        /// Atributo campo8
        /// </summary>
        public string total_casos_informados
        {
            get
            {
                return _total_casos_informados;
            }
            set
            {
                Int64 tmp = 0;

                if (string.IsNullOrEmpty(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 3;total Casos;valor no puede ser vacio</error>" +
                                       "</fila>");

                // A failed parse keeps tmp at 0, so the stored count becomes "0000000". A valid 42
                // becomes "0000042".
                if (!(Int64.TryParse(value, out tmp)))
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 3;total Casos;valor debe ser un numero mayor a cero</error>" +
                                           "</fila>");
           
                _total_casos_informados = tmp.ToString().PadLeft(7, '0');
            }
        }

        /// <summary>
        /// Atributo campo9

        /// </summary>
        public string total_monto_arriendo
        {
            get
            {
                return _total_monto_arriendo;
            }
            set
            {
                Int64 monto = 0;

                if (string.IsNullOrEmpty(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 3;Total Arriendo;valor no puede ser vacio</error>" +
                                       "</fila>");

                if (!(Int64.TryParse(value, out monto)))
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 3;Total Arriendo;valor debe ser un numero mayor a cero</error>" +
                                           "</fila>");

                // Widened to 18 digits: 1500000 becomes "000000000001500000". A failed parse is
                // stored as eighteen zeros.
                _total_monto_arriendo = monto.ToString().PadLeft(18, '0');
            }
        }
        /// <summary>
        /// Atributo campo10
        /// </summary>
        public string dia_presentacion
        {
            get
            {
                return _dia_presentacion;
            }
            set
            {
                if (string.IsNullOrWhiteSpace(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 3 2;Dia Presentación;valor no puede ser vacio</error></fila>");
                // The day, month and year are stored as given, with no numeric, range or width
                // check, so their widths in the output line depend on the caller.
                _dia_presentacion = value;
            }
        }
        /// <summary>
        /// Atributo campo11
        /// </summary>
        public string mes_presentacion
        {
            get
            {
                return _mes_presentacion;
            }
            set
            {
                if (string.IsNullOrWhiteSpace(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 3 2;Mes Presentación;valor no puede ser vacio</error></fila>");
                _mes_presentacion = value;
            }
        }
        /// <summary>
        /// Atributo campo12
        /// </summary>
        public string ano_presentacion
        {
            get
            {
                return _ano_presentacion;
            }
            set
            {
                if (string.IsNullOrWhiteSpace(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 3 2;Año Presentación;valor no puede ser vacio</error></fila>");
                _ano_presentacion = value;
            }
        }
        /// <summary>
        /// Atributo campo13
        /// </summary>
        public string numero_rut_representante
        {
            get
            {
                return _numero_rut_representante;
            }
            set
            {
                Int32 cantidad = 0;

                if (string.IsNullOrWhiteSpace(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 3 2;Rut representante;valor no puede ser vacio</error></fila>");


                // Parsed as Int32, which is wide enough for the 0..99999999 range. Outside that
                // range, or when parsing fails, eight zeros are stored after logging.
                if (!(Int32.TryParse(value, out cantidad) && cantidad >= 0 && cantidad <= 99999999))
                {
                    cantidad = 0;
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 3 2;Rut representante;valor debe ser numérico</error></fila>");
                }

                // For example, "5123456" is stored as "05123456".
                _numero_rut_representante = cantidad.ToString().PadLeft(8, '0');
            }
        }
        /// <summary>
        /// Atributo campo14
        /// </summary>
        public string digito_verificador_rep
        {
            get
            {
                return _digito_verificador_rep;
            }
            set
            {
                if (string.IsNullOrWhiteSpace(value.ToString()))
                    errores.escribir_error("<fila>" +
                                       "<error>Registro tipo 3 2;Digito Verificador;valor no puede ser vacio</error></fila>");
                if (value.Length != 1)
                    errores.escribir_error("<fila>" +
                                           "<error>Registro tipo 3 2;Digito Verificador;valor debe ser un caracter</error></fila>");
                // numero_rut_representante must be set first. Its eight-digit text always parses
                // to int, and the given character is kept even when it differs from
                // validaciones.Digito.
                if (value != validaciones.Digito(int.Parse(numero_rut_representante)))
                    errores.escribir_error("<fila><error>Registro tipo 3 2;Digito Verificador;Rut invalido " + numero_rut_representante + ", error en  Digito Verrificador</error></fila>");
                _digito_verificador_rep = value;
            }
        }
        /// <summary>
        /// función que retorna el registro tipo 3 1 como era leido en el archivo original. 
        /// </summary>
        /// <param name="anodj"></param>
        /// <returns></returns>
        public string retorna_registro_tipo_3_1(int anodj)
        {
            // Any year other than ddjj1835.gintanio takes the else branch, which logs a message
            // and returns an empty string.
            if (anodj == ddjj1835.gintanio)
            {
                // _total_monto_arriendo is read directly from the field, which gives the same
                // value as its getter. When each padded number fits its width, the fields before
                // the date add up to 47 characters (1+4+1+7+8+1+7+18), and the representative RUT
                // and digit add 9 more.
                string tmp = this.tipo_registro +
                       this.numero_formulario +
                       this.codigo_presentacion+
                       this.folio + 
                       this.numero_rut +
                       this.digito_verificador + 
                       this.total_casos_informados+
                       this._total_monto_arriendo+
                       this.dia_presentacion+
                       this.mes_presentacion+
                       this.ano_presentacion+
                       this.numero_rut_representante+
                       this.digito_verificador_rep;              
                       
                // With a two-character day and month and a four-character year, the line is 56 + 8
                // + 46 spaces, or 110 characters.
                tmp = tmp + "".PadRight(46, ' ');
                return tmp;
            }
            else
            {
                errores.escribir_error("<fila><error>DDJJ 1835;retorna_registro_tipo_3_1;año no soportado para esta version</error></fila>");
                return "";
            }
        }
    }
}
