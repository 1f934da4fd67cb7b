using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Npgsql;

// The tests share the album and the databases, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ServiciosWeb.Tests;

// The sites that ./run.sh start serves, and their databases as the apps' Web.config files name them.
static class Sitios
{
    public const string Cliente = "http://localhost:8081/";
    public const string Fotos = "http://localhost:8082/";
    public const string Notas = "http://localhost:8083/";
    public const string BdFotos = "Host=localhost;Database=fotos;Username=fotos;Password=fotos";
    public const string BdNotas = "Host=localhost;Database=notas_alumnos;Username=notas_alumnos;Password=notas_alumnos";

    // The bytes of every photo the tests upload.
    public static readonly byte[] Imagen = [137, 80, 78, 71, 0, 1, 2, 255];

    public static readonly HttpClient Http = new(new HttpClientHandler { AllowAutoRedirect = false });

    static readonly XNamespace Soap11 = "http://schemas.xmlsoap.org/soap/envelope/";

    // Calls a web method with its parameters in order; answers the HTTP status and the response.
    public static async Task<(HttpStatusCode, XDocument)> Soap(string url, string ns, string metodo, params (string, string)[] parametros)
    {
        XNamespace x = ns;
        var sobre = new XElement(Soap11 + "Envelope", new XElement(Soap11 + "Body",
            new XElement(x + metodo, parametros.Select(p => new XElement(x + p.Item1, p.Item2)))));
        var peticion = new HttpRequestMessage(HttpMethod.Post, url)
        {
            Content = new StringContent(sobre.ToString(), Encoding.UTF8, "text/xml")
        };
        peticion.Headers.Add("SOAPAction", $"\"{ns}{metodo}\"");
        var respuesta = await Http.SendAsync(peticion);
        return (respuesta.StatusCode, XDocument.Parse(await respuesta.Content.ReadAsStringAsync()));
    }

    public static Task<(HttpStatusCode, XDocument)> AgregarFoto(string nomFich, string nombre, string autor, string descripcion, byte[] img) =>
        Soap(Fotos + "ServWebFotos.asmx", "http://tempuri.org/", "AgregarFoto", ("nomFich", nomFich), ("nombre", nombre),
            ("autor", autor), ("descripcion", descripcion), ("img", Convert.ToBase64String(img)));

    public static Task<(HttpStatusCode, XDocument)> EliminarFoto(string foto) =>
        Soap(Fotos + "ServWebFotos.asmx", "http://tempuri.org/", "EliminarFoto", ("fotoSeleccionada", foto));

    // Runs one statement with positional parameters ($1, $2...) and answers the first value it returns.
    public static async Task<object?> Sql(string bd, string sql, params object[] valores)
    {
        await using var conexion = new NpgsqlConnection(bd);
        await conexion.OpenAsync();
        await using var comando = new NpgsqlCommand(sql, conexion);
        foreach (var valor in valores)
            comando.Parameters.Add(new NpgsqlParameter { Value = valor });
        return await comando.ExecuteScalarAsync();
    }

    public static Task<object?> FilasDeFoto(string foto) =>
        Sql(BdFotos, "SELECT count(*) FROM album WHERE foto = $1", foto);

    // GETs a WebForms page and posts it back with its hidden state, the given fields and, if named, a file for fuFichero
    // that holds Imagen.
    public static async Task<HttpResponseMessage> PostBack(string pagina, (string, string)[] campos, string? fichero = null)
    {
        var html = await Http.GetStringAsync(Cliente + pagina);
        var formulario = new MultipartFormDataContent();
        foreach (Match oculto in Regex.Matches(html, "<input type=\"hidden\" name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
            formulario.Add(new StringContent(WebUtility.HtmlDecode(oculto.Groups[2].Value)), oculto.Groups[1].Value);
        foreach (var (nombre, valor) in campos)
            formulario.Add(new StringContent(valor), nombre);
        if (fichero != null)
            formulario.Add(new ByteArrayContent(Imagen), "fuFichero", fichero);
        return await Http.PostAsync(Cliente + pagina, formulario);
    }
}
