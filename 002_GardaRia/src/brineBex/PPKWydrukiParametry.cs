/*
 * Holds print parameters for a request and an employee. Data is left out of XmlSerializer output
 * while it is null, and Rodzaj uses the PPKWydrukiRodzaj type.
 */
using System;
using System.Web;

namespace brineBex
{
    public class PPKWydrukiParametry
    {
        public Guid IdWniosku { get; set; }
        public Guid IdPracownika { get; set; }
        public DateTime? Data { get; set; }
        public bool ShouldSerializeData() { return Data != null; }
        public bool OznaczJakoWydrukowana { get; set; }
        public PPKWydrukiRodzaj Rodzaj { get; set; }
    }
}
