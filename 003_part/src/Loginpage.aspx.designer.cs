public partial class Forms_Loginpage {

    protected global::System.Web.UI.WebControls.Label Label4;

    protected global::System.Web.UI.WebControls.TextBox txtusername;

    protected global::System.Web.UI.WebControls.TextBox txtpassword;

    protected global::System.Web.UI.WebControls.Button btnsingin;

    protected global::System.Web.UI.WebControls.Button btnreset;

    protected global::System.Web.UI.WebControls.Label lblnote1;

    protected global::System.Web.UI.WebControls.Label lblnotesub1;

    protected global::System.Web.UI.WebControls.Label lblnotesub2;
}
