/*
 * Holds one report row of up to four name/value pairs, each kept as a plain string with no
 * formatting or checks applied here; unlike PasekSkladnikRpt it has no group name and no total.
 */
namespace brineBex
{
    public class PasekDodatkoweWierszRpt
    {
        /// <summary>
        /// Each numbered name field belongs with the value field of the same number; a slot that is
        /// never set stays null, so a reader must handle null in any of the eight fields.
        /// </summary>
        string nazwaSkladnika1;
        string wartoscSkladnika1;
        string nazwaSkladnika2;
        string wartoscSkladnika2;
        string nazwaSkladnika3;
        string wartoscSkladnika3;
        string nazwaSkladnika4;
        string wartoscSkladnika4;

        public string NazwaSkladnika1
        {
            get { return nazwaSkladnika1; }
            set { nazwaSkladnika1 = value; }
        }
        public string WartoscSkladnika1
        {
            get { return wartoscSkladnika1; }
            set { wartoscSkladnika1 = value; }
        }
        public string NazwaSkladnika2
        {
            get { return nazwaSkladnika2; }
            set { nazwaSkladnika2 = value; }
        }
        public string WartoscSkladnika2
        {
            get { return wartoscSkladnika2; }
            set { wartoscSkladnika2 = value; }
        }
        public string NazwaSkladnika3
        {
            get { return nazwaSkladnika3; }
            set { nazwaSkladnika3 = value; }
        }
        public string WartoscSkladnika3
        {
            get { return wartoscSkladnika3; }
            set { wartoscSkladnika3 = value; }
        }
        public string NazwaSkladnika4
        {
            get { return nazwaSkladnika4; }
            set { nazwaSkladnika4 = value; }
        }
        public string WartoscSkladnika4
        {
            get { return wartoscSkladnika4; }
            set { wartoscSkladnika4 = value; }
        }
    }
}
