/*
 * Shows details for a year picked from a drop-down list. On first load the list is filled through
 * clsbbmp.fnBindDropDownList. The submit button passes the selected item's text to
 * clsbbmp.Get_Details and stores the first returned table in view state under "dt". It then binds
 * the DataSet to the grid, or binds null when that table has no rows.
 */
using System;
using System.Data;

    public class Forms_Itsection : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        protected global::System.Web.UI.WebControls.DropDownList ddlyear;
        
        protected global::System.Web.UI.WebControls.Button btn_submit;
        
        protected global::System.Web.UI.WebControls.TextBox tct_search;
        
        protected global::System.Web.UI.WebControls.Button Button1;
        
        protected global::System.Web.UI.WebControls.GridView GridView;
        
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl print;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["UserID"] == null)
            {
                Response.Redirect("~/Forms/SeesionExp.aspx");
            }
            // The list is filled only on first load, so the selection posted back survives until
            // btn_submit_Click reads it.
            if(!IsPostBack)
            {
             objbbmp.fnBindDropDownList(ddlyear, clsbbmp.BindData.ddlyear, true);
            }
        }
        
        /// <summary>
        /// A field initializer runs when the page object is constructed, before Page_Load, so this
        /// instance is ready for Page_Load.
        /// </summary>
        clsbbmp objbbmp = new clsbbmp();
        protected void tct_search_TextChanged(object sender, EventArgs e)
        {
            
            
        }

        protected void GridView_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        protected void btn_submit_Click(object sender, EventArgs e)
        {
            
            clsbbmp objclsbbmp = new clsbbmp();
            // ListItem.ToString() returns the item's Text, not its Value. The list needs at least
            // one item, because SelectedItem is null otherwise.
            DataSet ds = objclsbbmp.Get_Details(ddlyear.SelectedItem.ToString());
            ViewState["dt"] = ds.Tables[0];
            if (ds.Tables[0].Rows.Count > 0 && ds != null)
            {
                GridView.DataSource = ds;
                GridView.DataBind();
            }
            else
            {
                // Binding null clears the grid, so rows from an earlier submit disappear.
                GridView.DataSource = null;
                GridView.DataBind();
            }
           
        }
        
        protected new System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected new ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        private static System.Data.SqlClient.SqlConnection sqlcon = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["CONPORKARMIKSFORM"].ConnectionString);
        private System.Globalization.CultureInfo CultureInfoDateCulture = new System.Globalization.CultureInfo("fr-FR");
    }
