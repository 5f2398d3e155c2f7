using System;
using System.Globalization;

namespace NumerosaLetras
{
    /// <summary>
    /// Writes a whole amount in Spanish words, upper case, for the "SON: ... PESOS" line of the
    /// salary slip. For example "660000" gives "SEISCIENTOS SESENTA MIL".
    /// </summary>
    public class NumeroaLetra
    {
        static readonly string[] hasta29 = { "CERO", "UN", "DOS", "TRES", "CUATRO", "CINCO", "SEIS", "SIETE", "OCHO", "NUEVE",
            "DIEZ", "ONCE", "DOCE", "TRECE", "CATORCE", "QUINCE", "DIECISÉIS", "DIECISIETE", "DIECIOCHO", "DIECINUEVE",
            "VEINTE", "VEINTIÚN", "VEINTIDÓS", "VEINTITRÉS", "VEINTICUATRO", "VEINTICINCO", "VEINTISÉIS", "VEINTISIETE", "VEINTIOCHO", "VEINTINUEVE" };
        static readonly string[] decenas = { "", "", "", "TREINTA", "CUARENTA", "CINCUENTA", "SESENTA", "SETENTA", "OCHENTA", "NOVENTA" };
        static readonly string[] centenas = { "", "CIENTO", "DOSCIENTOS", "TRESCIENTOS", "CUATROCIENTOS", "QUINIENTOS",
            "SEISCIENTOS", "SETECIENTOS", "OCHOCIENTOS", "NOVECIENTOS" };

        /// <summary>
        /// The decimals of the amount, after "." or ",", are left out; text that is not a number
        /// gives "CERO".
        /// </summary>
        public string enletras(string numero)
        {
            decimal valor;
            if (!decimal.TryParse(numero.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out valor))
                valor = 0;
            long entero = (long)decimal.Truncate(valor);
            if (entero < 0)
                return "MENOS " + letras(-entero);
            return letras(entero);
        }

        static string letras(long n)
        {
            if (n < 30)
                return hasta29[n];
            if (n < 100)
                return decenas[n / 10] + (n % 10 == 0 ? "" : " Y " + hasta29[n % 10]);
            if (n < 1000)
                return n == 100 ? "CIEN" : centenas[n / 100] + (n % 100 == 0 ? "" : " " + letras(n % 100));
            if (n < 1000000)
                return (n / 1000 == 1 ? "MIL" : letras(n / 1000) + " MIL") + (n % 1000 == 0 ? "" : " " + letras(n % 1000));
            return (n / 1000000 == 1 ? "UN MILLÓN" : letras(n / 1000000) + " MILLONES")
                + (n % 1000000 == 0 ? "" : " " + letras(n % 1000000));
        }
    }
}
