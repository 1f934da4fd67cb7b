using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ClienteWebFotos.rServWebFotos;

namespace ClienteWebFotos
{
	// Página para eliminar una foto seleccionada de la tabla "album"
	public partial class Eliminar : System.Web.UI.Page
	{
		protected void btEliminar_Click(object sender, EventArgs e)
		{
			// obtengo el nombre de la imagen selecionada
			ServWebFotos wsFoto = new ServWebFotos();
			// The redirect runs only after the service returns. An exception from this call stops
			// it.
			wsFoto.EliminarFoto(lsNombres.SelectedValue);
			// recargo página Mostrar
			Response.Redirect("Mostrar.aspx");
		}
	}
}
