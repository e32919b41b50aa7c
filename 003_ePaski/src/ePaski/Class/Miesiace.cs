/*
 * Supplies a fixed list of the twelve months, each pairing its number 1–12 with its Polish name.
 * WebForm1 binds its month drop-downs to this list, using Numer as the value and Nazwa as the
 * text.
 */
namespace ePaski.Class
{
    using System.Collections.Generic;


    /// <summary>
    /// The constructor adds the months in calendar order, so index i holds month i+1. Month 3 sits
    /// at index 2.
    /// </summary>
    public class Miesiace : List<Miesiac>
    {
        public Miesiace()
        {
            this.Add(new Miesiac(1, "Styczeń"));
            this.Add(new Miesiac(2, "Luty"));
            this.Add(new Miesiac(3, "Marzec"));
            this.Add(new Miesiac(4, "Kwiecień"));
            this.Add(new Miesiac(5, "Maj"));
            this.Add(new Miesiac(6, "Czerwiec"));
            this.Add(new Miesiac(7, "Lipiec"));
            this.Add(new Miesiac(8, "Sierpień"));
            this.Add(new Miesiac(9, "Wrzesień"));
            this.Add(new Miesiac(10, "Październik"));
            this.Add(new Miesiac(11, "Listopad"));
            this.Add(new Miesiac(12, "Grudzień"));
        }
    }

    /// <summary>
    /// Holds one month. Both fields are set only in the constructor and exposed through read-only
    /// properties, so an instance does not change after it is built.
    /// </summary>
    public class Miesiac
    {
        public Miesiac(int numer, string nazwa)
        {
            this.numer = numer;
            this.nazwa = nazwa;
        }

        private int numer;

        private string nazwa;

        public int Numer
        {
            get { return numer; }
        }

        public string Nazwa
        {
            get { return nazwa; }
        }
    }
}
