using System;
using System.Text.RegularExpressions;

namespace dj1835_24
{
    /// <summary>
    /// Field checks shared by the record builders of the sworn statements.
    /// </summary>
    public class validaciones
    {
        /// <summary>
        /// RUT check digit, as brivovel.Rut computes it.
        /// </summary>
        public static string Digito(int rut)
        {
            return brivovel.Rut.Digito(rut);
        }

        public static bool IsValidEmail(string email)
        {
            return Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }
    }
}
