/*
 * Carries four public fields as one bundle, each null until a caller sets it.
 */
using System;

namespace GardaRia.KOLKaP
{
    public class ObiegowkiPrzeterminowaneParametry
    {
        public Guid? idMpz = null;
        public DateTime? dataOd = null;
        public DateTime? dataDo = null;
        public string przeterminowane;
    }
}
