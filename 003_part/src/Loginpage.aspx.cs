using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

public partial class Forms_Loginpage : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            txtusername.Text = "";
            txtpassword.Text = "";
        }
    }

    protected void btnreset_Click(object sender, EventArgs e)
    {
        txtusername.Text = "";
        txtpassword.Text = "";
    }
    public void fnShowAlertMessage(string strMessage)
    {
        string sqlstr1, strErrMsg;
        try
        {
            sqlstr1 = "";
            sqlstr1 = String.Format("alert('{0}');", strMessage.Replace("'", "").Replace("\n", "").Replace("\r", ""));
            
            ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), System.Guid.NewGuid().ToString(), sqlstr1, true);
        }
        catch (Exception Ex)
        {
            strErrMsg = "";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", Ex, strErrMsg);
        }
    }
    protected void btnsingin_Click(object sender, EventArgs e)
    {
        try
        {
            clsLoginMaster objData;
            clsbbmp objlog;
            DataTable Data = new DataTable();
            objData = new clsLoginMaster();
            objlog = new clsbbmp();
            objData.UserID = txtusername.Text.Trim();
            objData.Password = objlog.fnGetMd5Hash(txtpassword.Text.Trim()).Replace("-", "").ToString();
            DataSet Data1 = new DataSet();

            Data1 = objData.fnCheckLogin();
            if (Data1.Tables[0].Rows.Count == 0)
            {
                fnShowAlertMessage("Invalid Credentials!.");
            }
            else
            {
                Response.Redirect("~/Forms/frmcount.aspx", false);
            }
        }
        catch (System.Data.SqlClient.SqlException SQLEx)
        {
            string strErrMsg;
            strErrMsg = "-1";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", SQLEx, strErrMsg);
        }
        catch (Exception Ex)
        {
            string strErrMsg;
            strErrMsg = "-1";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", Ex, strErrMsg);
        }
    }

    protected void txtusername_TextChanged(object sender, EventArgs e)
    {

    }
}
