namespace ClienteWebFotos
{
	public partial class Mostrar
	{
		protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::System.Web.UI.WebControls.DataList DataList1;
		protected global::System.Web.UI.WebControls.Image Image1;
		protected global::System.Web.UI.WebControls.Label nombreLabel;
		protected global::System.Web.UI.WebControls.Label autorLabel;
		protected global::System.Web.UI.WebControls.Label descripcionLabel;
		protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;
	}
}
