public partial class MaterialByShopManagement
{
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.Label Label2;
    protected global::System.Web.UI.WebControls.Button bntAdd;
    protected global::System.Web.UI.UpdatePanel updatepanel2;
    protected global::System.Web.UI.WebControls.GridView GridMaterial;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
}
