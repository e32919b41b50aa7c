using System.Web;

namespace GardaRia.KOLKaP.Class
{
    /// <summary>
    /// Okno komunikatu wstawiane w stronę jako HTML (msgboxpanel.InnerHtml): tytuł, treść i przycisk OK,
    /// który zamyka okno.
    /// </summary>
    public class MessageBox
    {
        private string tytul = "";
        private string tresc = "";
        private string przycisk = "";

        public void SetTitle(string title)
        {
            this.tytul = title;
        }

        /// <summary>Treść komunikatu; znaki nowej linii (także zapisane jako \r\n) i podane przez wołającego &lt;br /&gt; przechodzą w podział wiersza.</summary>
        public void SetMessage(string message)
        {
            this.tresc = HttpUtility.HtmlEncode(message).Replace("&lt;br /&gt;", "<br />").Replace("\\r\\n", "<br />").Replace("\r\n", "<br />").Replace("\n", "<br />");
        }

        public void SetOKButton(string btnClass)
        {
            MessageBoxButton btn = new MessageBoxButton("OK");
            btn.SetClass(btnClass);
            this.przycisk = btn.ReturnObject().Replace("<input ", "<input onclick=\"document.getElementById('msgbox').style.display='none';\" ");
        }

        public string ReturnObject()
        {
            return "<div id=\"msgbox\" class=\"msgbox\"><div class=\"msgbox_title\">" + HttpUtility.HtmlEncode(this.tytul) + "</div>" +
                "<div class=\"msgbox_message\">" + this.tresc + "</div><div class=\"msgbox_buttons\">" + this.przycisk + "</div></div>";
        }
    }
}
