using System;

namespace TeldaTec.Win
{
    /// <summary>
    /// Prüft eine IBAN (ohne Leerzeichen) nach ISO 13616: Länderkennung, Prüfziffern, Modulo 97.
    /// </summary>
    public class IBAN_validieren
    {
        private readonly string iban;

        public IBAN_validieren(string iban)
        {
            this.iban = (iban ?? "").ToUpperInvariant();
        }

        public bool ISIBAN()
        {
            if (iban.Length < 15 || iban.Length > 34 || !char.IsLetter(iban[0]) || !char.IsLetter(iban[1])
                || !char.IsDigit(iban[2]) || !char.IsDigit(iban[3]))
                return false;
            return Modulo97(iban.Substring(4) + iban.Substring(0, 4)) == 1;
        }

        /// <summary>
        /// Rest der Zahl, die entsteht, wenn Buchstaben durch 10 (A) bis 35 (Z) ersetzt werden;
        /// -1 bei anderen Zeichen.
        /// </summary>
        internal static int Modulo97(string text)
        {
            int rest = 0;
            foreach (char c in text)
            {
                if (char.IsDigit(c)) rest = (rest * 10 + (c - '0')) % 97;
                else if (c >= 'A' && c <= 'Z') rest = (rest * 100 + (c - 'A' + 10)) % 97;
                else return -1;
            }
            return rest;
        }
    }
}
