/*
 * ASP.NET Web Forms page class that adds no behaviour, since its load handler is empty.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace HostApp {
    public class _Default : Page {
        /// <summary>
        /// Protected so the framework can assign the matching server control by its ID.
        /// </summary>
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;

        protected void Page_Load(object sender, EventArgs e) {
        }
    }
}
