/*
 * Defines one enum whose three members take implicit values 0, 1 and 2 in declaration order.
 */
using DevExpress.XtraReports.UI;
using Microsoft.SqlServer.Server;
using ObslugaLDAP;
using System.Data.SqlClient;
using System.Net.Http;
using System.Net.Mail;
using System.Web;
using System.Web.Services;
using System.Web.Util;

namespace brineBex
{
    public enum SzkoleniaWydrukiRodzaj
    {
        /// <summary>
        /// As value 0, Brak is what an unassigned field of this enum holds.
        /// </summary>
        Brak,
        RptSzkolenieBhpOswiadczenie,
        RptSzkolenieOswiadczenie
    }
}
