using System;
using System.Configuration;

using System.Web;
using System.Web.SessionState;

namespace ePaski
{
    public class Global : System.Web.HttpApplication
    {
        void Application_Start(object sender, EventArgs e)
        {
            // Kod uruchamiany przy uruchamianiu aplikacji
            
        }

        void Application_End(object sender, EventArgs e)
        {
            //  Kod uruchamiany przy zamykaniu aplikacji

        }

        void Application_Error(object sender, EventArgs e)
        {
            // Kod uruchamiany w przypadku wystąpienia nieobsłużonego błędu
          
        }

        void Session_Start(object sender, EventArgs e)
        {
            // Kod uruchamiany przy inicjowaniu nowej sesji
           
        }

        void Session_End(object sender, EventArgs e)
        {
            // Kod uruchamiany po zablokowaniu sesji. 
            // Uwaga: Zdarzenie Session_End jest wywoływane tylko wtedy, gdy w pliku Web.config
            // ustawiony jest tryb sesji InProc. Jeśli tryb sesji to StateServer
            // lub SQLServer, zdarzenie to nie będzie wywoływane.
            
    }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {
            bool wymusSSL = false;
            // Redirection is enabled only by the exact value "T". A missing key or any other value
            // leaves it off.
            if (ConfigurationManager.AppSettings["PRZEKIERUJ_NA_HTTPS"] != null && ConfigurationManager.AppSettings["PRZEKIERUJ_NA_HTTPS"].ToString() != null && ConfigurationManager.AppSettings["PRZEKIERUJ_NA_HTTPS"].ToString() == "T")
            {
                wymusSSL = true;
            }
            if (HttpContext.Current.Request.IsSecureConnection.Equals(false) && HttpContext.Current.Request.IsLocal.Equals(false) && wymusSSL)
                Response.Redirect("https://" + Request.ServerVariables["HTTP_HOST"].ToLower().Replace("www.", "") + HttpContext.Current.Request.RawUrl);
        }

    }
}
