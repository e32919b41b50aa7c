/*
 * Holds one agreement identifier, IdUmowy, as its only parameter.
 */
using System;
using System.Web;

namespace brineBex
{
    public class PorozumienieOWykorzystaniuUrlopuParametry
    {
        public Guid IdUmowy { get; set; }
    }
}
