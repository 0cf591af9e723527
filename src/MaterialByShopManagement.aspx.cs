/*
 * Shows material setting groups in a paged grid, deletes a group named by the DeleteID query
 * string, and sends the add button to the detail page. Page_Load picks the language, which
 * defaults to 2, and opens one connection that the other methods share. On a first request it
 * deletes before it binds, so the grid no longer shows the removed group. The bound table is kept
 * in Session["dtData"] so that paging can rebind without a query. OnUnload closes the connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using MySql.Data.MySqlClient;
using POSMySQL.POSControl;

public partial class MaterialByShopManagement : System.Web.UI.Page
{
    CDBUtil objDB = new CDBUtil();
    public string optionCmd = "";
    public string script = "";
    MySqlConnection objConn = new MySqlConnection();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Language 2 selects the Thai texts in setTheme, and any other value selects English.
        if (Session["LangID"] == null)
        { Session["LangID"] = 2; }
        int iLangID = Convert.ToInt32(Session["LangID"]);
        setTheme(iLangID);
        objConn = objDB.EstablishConnection();
        Session.Remove("sql");
        // Deletion runs only on the first request, never on postbacks.
        if (!IsPostBack)
        {
            if (Request.QueryString["DeleteID"] != null)
            {
                DeleteMaterialByShops(Request.QueryString["DeleteID"]);
            }
        }
        // This runs on every request, including postbacks, so the grid is requeried and rebound
        // each time.
        IntMaterialByGroupID();
    }

    protected void setTheme(int lang)
    {
        if (lang == 2)
        {
            //หน้าหลัก
            this.Label2.Text = "กำหนดวัตถุดิบสำหรับเอกสาร";
            this.bntAdd.Text = "กำหนดรายการเพิ่ม";

            this.GridMaterial.EmptyDataText = "ไม่พบข้อมูลที่ทำการค้นหา";
            // Indexes 1 to 4 require the grid markup to define at least five columns, and column 0
            // keeps its markup header.
            this.GridMaterial.Columns[1].HeaderText = "ชื่อรายการ";
            this.GridMaterial.Columns[2].HeaderText = "แก้ไข";
            this.GridMaterial.Columns[3].HeaderText = "ร้านสาขา";
            this.GridMaterial.Columns[4].HeaderText = "ลบ";
        }
        else
        {
            //หน้าหลัก
            this.Label2.Text = "Set Material List For Document";
            this.bntAdd.Text = "Add Material List";

            this.GridMaterial.EmptyDataText = "No data.";
            this.GridMaterial.Columns[1].HeaderText = "Material List Name";
            this.GridMaterial.Columns[2].HeaderText = "Edit";
            this.GridMaterial.Columns[3].HeaderText = "Set Branch";
            this.GridMaterial.Columns[4].HeaderText = "Delete";
        }
    }

    private void DeleteMaterialByShops(string KeyID)
    {
        int iLangID = Convert.ToInt32(Session["LangID"]);
        // The three deletes share @KeyID and run in order as one batch, removing the group's
        // settings, the group row and its shop links.
        string strCmd = "Delete from materialdocumenttypeselectsetting where SettingGroupID = @KeyID;";
        strCmd = strCmd + "Delete from materialdocumenttypeselectsettinggroup where SettingGroupID = @KeyID;";
        strCmd = strCmd + "Delete from materialdocumenttypeselectsettingshop where SettingGroupID = @KeyID;";
        try
        {
            if (objConn.State != ConnectionState.Open)
            { objConn.Open(); }
            MySqlCommand objCmd = new MySqlCommand(strCmd, objConn);
            objCmd.Parameters.AddWithValue("@KeyID", KeyID);
            objCmd.ExecuteNonQuery();
        }
        catch (Exception ex)
        {
            if (iLangID == 2)
            {
                // Single quotes are removed because the message is wrapped in single quotes inside
                // script.
                script = "('ไม่สามารถทำรายการได้" + ex.Message.Replace("'", "") + "');";
            }
            else
            {
                script = "('Failed. " + ex.Message.Replace("'", "") + "');";
            }
        }
    }

    private void IntMaterialByGroupID()
    {
        string strCmd = "select t1.SettingGroupID,SettingGroupName ,concat(concat(SettingGroupName,\" - \"),DocumentTypeName) MaterialName  \r\n";
        strCmd = strCmd + ",t2.DocumentTypeID,DocumentTypeName  \r\n";
        strCmd = strCmd + "from materialdocumenttypeselectsettinggroup t1  \r\n";
        strCmd = strCmd + "left join materialdocumenttypeselectsetting t2 on t1.settingGroupID = t2.settinggroupID  \r\n";
        // Type names join only for langID 2 and shopID 1, and the left joins keep groups with no
        // settings. For those groups MaterialName is null, because MySQL CONCAT returns null when
        // any argument is null. The GROUP BY gives one row per group.
        strCmd = strCmd + "left join documenttype t3 on t2.DocumentTypeID = t3.DocumentTypeID and langID = 2 and shopID = 1  \r\n";
        strCmd = strCmd + "group by t1.SettingGroupID  ";
        DataTable dt = objDB.List(strCmd, objConn);
        // GridMaterial_PageIndexChanging rebinds from this stored table.
        Session["dtData"] = dt;
        GridMaterial.DataSource = dt;
        GridMaterial.DataBind();

    }

    protected void GridMaterial_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        GridMaterial.PageIndex = e.NewPageIndex;
        GridMaterial.DataSource = Session["dtData"];
        GridMaterial.DataBind();
    }

    protected void GridMaterial_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // currentcolor is a page-level script variable that holds the row's colour so
            // onmouseout can restore it.
            e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#CCCCCC'");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");
        }
    }

    protected void bntAdd_Click(object sender, EventArgs e)
    {
        Response.Redirect("MaterialByShopDetail.aspx?Add=" + getMaxMaterialByShopID());
    }

    private string getMaxMaterialByShopID()
    {
        // The result is the row count plus one. For example, 4 groups give "5", which is passed as
        // the Add parameter.
        DataTable dt = objDB.List("select count(settingGroupID)+1 id from materialdocumenttypeselectsettinggroup", objConn);
        return dt.Rows[0]["id"].ToString();
    }

    protected override void OnUnload(EventArgs e)
    {
        base.OnUnload(e);
        // This closes the connection that Page_Load or DeleteMaterialByShops opened, after the
        // page has finished.
        objConn.Close();
    }
}
