    /// <summary>
    /// Lets a signed-in user replace their password. On first load, Page_Load copies UserID and
    /// iRefID from the session into a locked username box and a label. After that, btnupdate's
    /// caption serves as page state. While the caption reads "Update", a click runs
    /// fn_validateOtherLoginOnSave and, if it passes, updates swm_logintbl inside a clsDBServer
    /// transaction. After a successful commit the caption becomes "Re-Sigin", so the next click
    /// redirects to the login page.
    /// </summary>
    public class Forms_frmPasswordupdation : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        protected global::System.Web.UI.WebControls.Label alertmessage;
        
        protected global::System.Web.UI.WebControls.Label lblnote1;
        
        protected global::System.Web.UI.WebControls.Label lblnotesub1;
        
        protected global::System.Web.UI.WebControls.Label lblnotesub2;
        
        protected global::System.Web.UI.WebControls.Label lblirefid;
        
        protected global::System.Web.UI.WebControls.Label lbloldpassword;
        
        protected global::System.Web.UI.WebControls.TextBox txtusername;
        
        protected global::System.Web.UI.WebControls.TextBox txtNewpassword;
        
        protected global::System.Web.UI.WebControls.RegularExpressionValidator Regex5;
        
        protected global::System.Web.UI.WebControls.TextBox txtconfrimnewpassword;
        
        protected global::System.Web.UI.WebControls.Button btnupdate;
        
        protected void Page_Load(object sender, System.EventArgs e) {
            // Holds the user id so the error log can name the user. If Session["UserID"] is null,
            // ToString throws before the assignment and the log receives an empty string instead.
            string sqlexceptionerr = "";
            try {
                if (!this.Page.IsPostBack) {
                    sqlexceptionerr = Session["UserID"].ToString();
                    lblirefid.Text = Session["iRefID"].ToString();
                    txtusername.Text = Session["UserID"].ToString();
                    // The user name comes from the session, so the update always targets the
                    // signed-in login.
                    txtusername.Enabled = false;
                    alertmessage.Text = "Please Update the new password!.";
                    alertmessage.ForeColor = System.Drawing.Color.Red;
                    btnupdate.Text = "Update";

                }

            } catch (System.Exception ex) {
                string errmsg = sqlexceptionerr;
                clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", ex, errmsg);
            }
        }
        
        protected void btnupdate_Click(object sender, System.EventArgs e) {
            string usrqry=string.Empty; clsDBServer objcls = new clsDBServer();
            try {
                // The caption text drives which branch runs. Changing either literal here, or the
                // ones assigned elsewhere in this class, must keep them in step.
                if (btnupdate.Text == "Update") {
                    if (!fn_validateOtherLoginOnSave()) {
                        return;
                    }
                    
                    try {
                        // The connection must be open before the transaction starts. The same
                        // objcls is then passed to fnExecuteSqlDML, which runs the UPDATE with it.
                        objcls.fnOpenConn();
                        objcls.fnStartTrans();
                        System.Collections.Generic.List<System.Data.SqlClient.SqlParameter> objparam = null;
                        clsbbmp objclsbbmp = new clsbbmp();

                        // The WHERE clause requires both the login id and the reference id to
                        // match. cStatus is set to '2', and dPasswordupdatedate takes the database
                        // server's getdate().
                        usrqry = "Update [swm_logintbl] Set [vpassword]=@NewPassword,[cStatus]='2', dPasswordupdatedate=getdate()  where [vUserID]=@loginID and iRefID=@lblirefid ";
                        objparam = new System.Collections.Generic.List<System.Data.SqlClient.SqlParameter>();
                        // The new password is trimmed before hashing, so " abc " and "abc" store
                        // the same value. Any hyphens in fnGetMd5Hash's result are stripped before
                        // it is stored.
                        objparam.Add(new System.Data.SqlClient.SqlParameter("@NewPassword", objclsbbmp.fnGetMd5Hash(txtNewpassword.Text.Trim()).Replace("-", "")));
                        objparam.Add(new System.Data.SqlClient.SqlParameter("@loginID", txtusername.Text));
                        objparam.Add(new System.Data.SqlClient.SqlParameter("@lblirefid", lblirefid.Text.Trim()));
                        // A commit happens only when at least one row changed. Zero rows, for
                        // example when no row matches the user and reference id, shows the failure
                        // message without committing.
                        if (objcls.fnExecuteSqlDML(usrqry, true, objparam, objcls) >= 1) {
                            objcls.fnCommitTrans();
                            alertmessage.Text = "Password has been Updated successfully!.";
                            alertmessage.ForeColor = System.Drawing.Color.Red;
                            // Switches the next click to the redirect branch.
                            btnupdate.Text ="Re-Sigin";
                        } else {
                            alertmessage.Text = "Failed to update Password!.";
                            alertmessage.ForeColor = System.Drawing.Color.Red;
                        }
                    } catch (System.Data.SqlClient.SqlException sqlexecption) {
                        // Rolls back the open transaction and logs the user name with the
                        // exception.
                        alertmessage.Text = "Failed to update Password!.";
                        objcls.fnRollbackTrans();
                        string errmsg = txtusername.Text;
                        clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", sqlexecption, errmsg);
                    } catch (System.Exception ex) {
                        alertmessage.Text = "Failed to update Password!.";
                        objcls.fnRollbackTrans();
                        string errmsg = txtusername.Text;
                        clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", ex, errmsg);
                    } finally {
                        // Runs on every outcome, so both password boxes are cleared and the
                        // connection is closed even after a failure.
                        txtconfrimnewpassword.Text = "";
                        txtNewpassword.Text = "";
                        if (objcls != null) {
                            objcls.fnCloseConn();
                        }
                    }
                }
                else if (btnupdate.Text == "Re-Sigin")
                {
                    Response.Redirect("~/Forms/Loginpage.aspx");

                }
            } catch (System.Data.SqlClient.SqlException sqlexecption) {
                string errmsg = txtusername.Text;
                clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", sqlexecption, errmsg);
            } catch (System.Exception ex) {
                string errmsg = txtusername.Text;
                clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", ex, errmsg);
            }
        }
        
        /// <summary>
        /// Runs the checks in a fixed order. The first failing check sets a red message, moves
        /// focus and returns false, so only one message shows at a time. All five must pass for
        /// true.
        /// </summary>
        private bool fn_validateOtherLoginOnSave() {
            try {
                if (txtusername.Text.Trim() == "") {
                    alertmessage.Text = "Please Select valid Login!.";
                    alertmessage.ForeColor = System.Drawing.Color.Red;
                    txtusername.Focus();
                    return false;
                }
                if (txtNewpassword.Text.Trim() == "") {
                    alertmessage.Text = "Enter New Password!.";
                    alertmessage.ForeColor = System.Drawing.Color.Red;
                    txtNewpassword.Focus();
                    return false;
                }
                if (txtconfrimnewpassword.Text.Trim() == "") {
                    alertmessage.Text = "Enter Confirm New Password!.";
                    alertmessage.ForeColor = System.Drawing.Color.Red;
                    txtconfrimnewpassword.Focus();
                    return false;
                }
                // The old password stays in the session; it is not put in the page.
                if (Session["userpassword"].ToString().Trim() == txtNewpassword.Text)
                {
                    // Reached when the trimmed session password equals the new text exactly as
                    // typed. For example, a stored "abc" and a typed "abc " differ here and fall
                    // through to the next check.
                    alertmessage.Text = "Current Password Should not same with Old Password";
                    alertmessage.ForeColor = System.Drawing.Color.Red;
                    txtconfrimnewpassword.Focus();
                    return false;
                }
                // Both sides are trimmed, so "abc" and " abc" count as matching.
                if (!txtNewpassword.Text.Trim().Equals(txtconfrimnewpassword.Text.Trim())) {
                    alertmessage.Text = "New Password does not match with Confirm New Password ";
                    alertmessage.ForeColor = System.Drawing.Color.Red;
                    txtconfrimnewpassword.Focus();
                    return false;
                }
            } catch (System.Data.SqlClient.SqlException sqlexecption) {
                string errmsg = txtusername.Text;
                clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", sqlexecption, errmsg);
                // Rethrows after logging, so the caller's outer catch logs the failure again and
                // no update runs. For example, a null Session["userpassword"] follows this path.
                throw (sqlexecption);
            } catch (System.Exception ex) {
                string errmsg = txtusername.Text;
                clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", ex, errmsg);
                throw (ex);
            }
            return true;
        }
        
        /// <summary>
        /// Typed shortcut that hides the base Profile and casts Context.Profile to DefaultProfile;
        /// the cast throws InvalidCastException on any other type.
        /// </summary>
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
    }
