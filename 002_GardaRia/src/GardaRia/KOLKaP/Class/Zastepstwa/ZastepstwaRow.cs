/*
 * Carries one record of an identifier, a date range and an ArrayList; the parameterless
 * constructor leaves the list null and both dates at DateTime.MinValue.
 */
namespace GardaRia.KOLKaP.Class.Zastepstwa
{
    using System;
    using System.Collections;

    public class ZastepstwaRow
    {
        #region Fields
        public Guid ID_ZASTEPSTWA;
        public DateTime DATA_OD;
        public DateTime DATA_DO;
        public ArrayList Aplikacje;
        #endregion

        public ZastepstwaRow()
        {
        }

        public ZastepstwaRow(Guid idZastepstwa, DateTime dataOd, DateTime dataDo, ArrayList aplikacje)
        {
            // Stores the caller's list by reference, not a copy.
            this.Aplikacje = aplikacje;
            this.DATA_OD = dataOd;
            this.DATA_DO = dataDo;
            this.ID_ZASTEPSTWA = idZastepstwa;
        }
    }
}
