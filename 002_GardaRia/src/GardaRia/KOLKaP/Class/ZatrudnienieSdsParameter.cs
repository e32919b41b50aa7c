/*
 * A data source parameter whose value comes from the ZATRUDNIENIE_ROW object in session. The key,
 * kept in view state, picks which field to return, and only "ID_WNIOSKU" yields a value.
 */
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace GardaRia.KOLKaP.Class
{

    [DefaultProperty("ZatrudnienieSdsKey")]
    public class ZatrudnienieSdsParameter : Parameter
    {
        public string ZatrudnienieSdsKey
        {
            get
            {
                return (string) this.ViewState["ViewStateKey"] ?? string.Empty;
            }
            set
            {
                // Returning on an unchanged value skips OnParameterChanged, which signals the
                // parameter collection that its values changed.
                if (this.ZatrudnienieSdsKey == value)
                    return;

                this.ViewState["ViewStateKey"] = (object) value;
                OnParameterChanged();
            }
        }

        protected override object Evaluate(HttpContext context, Control control)
        {
            // A null result here or from any branch below means no value, for example when no key
            // is set or the session row is not yet stored.
            if (control == null || string.IsNullOrEmpty(ZatrudnienieSdsKey))
                return null;

            if (context.Session["ZATRUDNIENIE_ROW"] == null)
            {
                return null;
            }

            if (ZatrudnienieSdsKey == "ID_WNIOSKU")
            {
                // The id is returned as a string, not as a Guid.
                return ((Zatrudnienie.ZatrudnienieRow)context.Session["ZATRUDNIENIE_ROW"]).ID_WNIOSKU.ToString();
            }
            else
            {
                return null;
            }
        }

    }
}
