public partial class Forms_Pending {

    protected global::System.Web.UI.WebControls.Button btn2019;

    protected global::System.Web.UI.WebControls.Button btn2020;

    protected global::System.Web.UI.WebControls.Button btn2021;

    protected global::System.Web.UI.WebControls.Button btn2022;

    protected global::System.Web.UI.WebControls.TextBox tct_search;

    protected global::System.Web.UI.WebControls.Button Button1;

    protected global::System.Web.UI.WebControls.GridView GridView;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl print;
}
