/*
 * Builds an HTML input button as a string. The constructor opens the tag with its value, SetClass
 * and SetLocation append attributes, and ReturnObject closes the tag and returns it, so
 * ReturnObject comes last.
 */
using System.Web;

namespace GardaRia.KOLKaP.Class
{
    public class MessageBoxButton
    {
        private string msg_button = "";
        public MessageBoxButton(string btnValue)
        {
            this.msg_button = "<input type=\"button\" value=\"" + btnValue + "\"";
        }
    
        public void SetClass(string btnClass)
        {
            this.msg_button = this.msg_button + " class=\"" + btnClass + "\"";
        }
        public void SetLocation(string btnLocation)
        {
            this.msg_button = this.msg_button + " onClick=\"window.location='" + btnLocation + "'\"";
        }
        public string ReturnObject()
        {
            return this.msg_button = this.msg_button + ">";
        }
    }
}
