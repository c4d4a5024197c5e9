/*
 * Page with no logic of its own: OnInit only wires an empty Page_Load, so only the page's markup
 * renders.
 */
using System;

namespace ralralix.Webs
{
    public class WebStyleTest : System.Web.UI.Page
    {
        private void Page_Load(object sender, EventArgs e)
        {
        }

        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
    }
}
