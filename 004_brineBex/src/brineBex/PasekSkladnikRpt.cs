/*
 * Describes one printed row of grouped entries: an optional group heading, up to four name/value
 * slots and an optional total label and value. PasekSkladnikiRpt creates these rows. It puts the
 * group name only on a group's first row and the total only on its last. It fills slots 1 to 4 in
 * order, so a short last row leaves its higher slots null. Values arrive as strings already
 * formatted with two decimals by that builder.
 */
using System.Xml.Serialization;

namespace brineBex
{
    public class PasekSkladnikRpt
    {
        string nazwaGrupy;
        string nazwaSkladnika1;
        string wartoscSkladnika1;
        string nazwaSkladnika2;
        string wartoscSkladnika2;
        string nazwaSkladnika3;
        string wartoscSkladnika3;
        string nazwaSkladnika4;
        string wartoscSkladnika4;
        /// <summary>
        /// The builder sets NazwaSumy and WartoscSumy together or not at all, so a row with one set
        /// and the other null does not come from it.
        /// </summary>
        string nazwaSumy;
        string wartoscSumy;

        public string NazwaGrupy
        {
            get { return nazwaGrupy; }
            set { nazwaGrupy = value; }
        }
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
        public string NazwaSumy
        {
            get { return nazwaSumy; }
            set { nazwaSumy = value; }
        }
        public string WartoscSumy
        {
            get { return wartoscSumy; }
            set { wartoscSumy = value; }
        }
    }
}
