/*
 * Holds the parameters under camelCase property names, which XmlSerializer uses as element names
 * as written. The nullable members have no ShouldSerialize methods, so a null is written as a nil
 * element rather than left out.
 */
using System;
using System.Web;

namespace brineBex
{
    /// <summary>
    /// Parametry metody ZENDERIO. ObiegowkiPrzeterminowane
    /// </summary>
    public class ObiegowkiPrzeterminowaneParametry
    {
        public Guid? idMpz { get; set; }
        public DateTime? dataOd { get; set; }
        public DateTime? dataDo { get; set; }
        public string przeterminowane { get; set; }
    }
}
