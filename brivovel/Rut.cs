/*
 * Validates identifiers written as up to nine digits, a hyphen and a check digit. ValidaRut
 * removes dots, upper-cases and parses the text, then compares its last character with what Digito
 * computes from a weighted modulus 11 sum.
 */
using System;
using System.Text.RegularExpressions;

namespace brivovel
{
class Rut
{
    public bool ValidaRut(String rut)
    {

        // Expects "digits-DV" once dots are removed, with a lower-case k accepted. At most nine
        // digits, so the number fits int.Parse below.
        rut = rut.Replace(".", "").ToUpper();
        Regex expresion = new Regex("^([0-9]{1,9}-[0-9K])$");
        if (!expresion.IsMatch(rut))
        {
            return false;
        }
        string dv = rut.Substring(rut.Length - 1, 1);
        char[] charCorte = { '-' };
        string[] rutTemp = rut.Split(charCorte);
        if (dv != Digito(int.Parse(rutTemp[0])))
        {
            return false;
        }
        return true;

    }

    public bool ValidaRut(String rut, String dv)
    {
        return ValidaRut(rut + "-" + dv);
    }


    /// <summary>
    /// Weights 2 to 7 repeat from the rightmost digit. For 12345678 the weighted sum is 138, 138
    /// mod 11 is 6, and 11 - 6 gives "5". A result of 11 becomes "0" and 10 becomes "K".
    /// </summary>
    public static string Digito(int rut)
    {
        int suma = 0;
        int multiplicador = 1;
        while (rut != 0)
        {
            multiplicador++;
            // The multiplier starts at 1 and is raised before use, so the first weight is 2, and
            // after 7 it goes back to 2.
            if (multiplicador == 8)
                multiplicador = 2;
            suma += (rut % 10) * multiplicador;
            rut = rut / 10;
        }
        suma = 11 - (suma % 11);
        if (suma == 11)
        {
            return "0";
        }
        else if (suma == 10)
        {
            return "K";
        }
        else
        {
            return suma.ToString();
        }
    }
}
}
