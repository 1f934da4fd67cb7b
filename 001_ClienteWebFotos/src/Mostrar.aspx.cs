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
	public partial class Mostrar : System.Web.UI.Page
	{
		// Format url referencia a imagen en WS
		public string Url
		{
			get
			{
				// obtengo la url donde se accede al WS
				string url = string.Empty;
				try{
				   rServWebFotos.ServWebFotos wsWF = new rServWebFotos.ServWebFotos();
				   url = wsWF.Url;
				}catch{}

				// elimino la parte web-metodo de la url
				int indice = url.LastIndexOf("/");
				// Keeps the trailing slash: ".../ServicioWebFotos/ServWebFotos.asmx" becomes
				// ".../ServicioWebFotos/". An empty url gives index -1 and stays empty.
				url = url.Substring(0,indice+1);
				// retorno la url
				return url;
			}
		}
	}

}
