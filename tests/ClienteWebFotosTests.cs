/*
 * Drives the client WebForms site end to end: Agregar posts the add form through PostBack, so it
 * carries the page's hidden state and a file upload, and the tests then read Mostrar.aspx and
 * fetch the stored image from the photo site. Because the shared HttpClient does not follow
 * redirects, a successful form shows up as a 302 that AssertRedirigeAMostrar checks. Photos are
 * removed afterwards through the photo service's EliminarFoto in finally blocks, so a failed
 * assertion still leaves the shared album clean.
 */
using System.Net;
using Xunit;
using static ServiciosWeb.Tests.Sitios;

namespace ServiciosWeb.Tests;

public class ClienteWebFotosTests
{
    /// <summary>
    /// A null fichero posts the form with no file part, which is how the empty-form test gets the
    /// missing-file error.
    /// </summary>
    static Task<HttpResponseMessage> Agregar(string nombre, string autor, string descripcion, string? fichero) =>
        PostBack("Agregar.aspx", [("ctNombre", nombre), ("ctAutor", autor), ("ctDescripcion", descripcion), ("btAgregar", "Agregar")], fichero);

    static void AssertRedirigeAMostrar(HttpResponseMessage respuesta)
    {
        Assert.Equal(HttpStatusCode.Found, respuesta.StatusCode);
        Assert.EndsWith("Mostrar.aspx", respuesta.Headers.Location!.OriginalString);
    }

    [Fact]
    public async Task Agregar_RedirigeYMostrarEnseñaLasFotos()
    {
        try
        {
            AssertRedirigeAMostrar(await Agregar("Faro", "Eva", "", "c1.png"));

            var mostrar = await Http.GetStringAsync(Cliente + "Mostrar.aspx");
            Assert.Contains("src=\"http://localhost:8082/fotos/c1.png\"", mostrar);
            Assert.Contains(">Faro<", mostrar);
            Assert.Contains(">Eva<", mostrar);
            // The description was sent empty, so the page shows its placeholder text instead.
            Assert.Contains(">-- Sin Descripción --<", mostrar);
            Assert.Equal(Imagen, await Http.GetByteArrayAsync(Fotos + "fotos/c1.png"));

            AssertRedirigeAMostrar(await Agregar("Puerto", "Eva", "Al atardecer", "c2.png"));

            mostrar = await Http.GetStringAsync(Cliente + "Mostrar.aspx");
            Assert.Contains("src=\"http://localhost:8082/fotos/c1.png\"", mostrar);
            Assert.Contains("src=\"http://localhost:8082/fotos/c2.png\"", mostrar);
            Assert.Contains(">Al atardecer<", mostrar);
        }
        finally
        {
            await EliminarFoto("fotos/c1.png");
            await EliminarFoto("fotos/c2.png");
        }
    }

    [Fact]
    public async Task Agregar_FormularioVacio_MuestraLosTresErroresYNoAgrega()
    {
        // Counts album rows beforehand so the test can prove the rejected form inserted nothing,
        // whatever other photos the album already holds.
        var antes = await Sql(BdFotos, "SELECT count(*) FROM album");

        var respuesta = await Agregar("", "", "", null);

        // A 200 rather than a 302 means the page was rendered again with its validator messages
        // instead of redirecting.
        Assert.Equal(HttpStatusCode.OK, respuesta.StatusCode);
        var html = await respuesta.Content.ReadAsStringAsync();
        Assert.Contains("* Error: seleccione un archivo!!", html);
        Assert.Contains("* Error: debe introducir un nombre", html);
        Assert.Contains("* Error: debe introducir un autor", html);
        Assert.Equal(antes, await Sql(BdFotos, "SELECT count(*) FROM album"));
    }

    [Fact]
    public async Task Eliminar_QuitaLaFotoElegida()
    {
        try
        {
            // Setup goes straight to the photo service, so only the deletion passes through the
            // client form.
            await AgregarFoto("e1.png", "Uno", "Eva", "d", Imagen);
            await AgregarFoto("e2.png", "Dos", "Eva", "d", Imagen);
            var eliminar = await Http.GetStringAsync(Cliente + "Eliminar.aspx");
            // Each option's value is the stored path and its text the photo's name; the post below
            // selects a photo by that value.
            Assert.Contains("<option value=\"fotos/e1.png\">Uno</option>", eliminar);
            Assert.Contains("<option value=\"fotos/e2.png\">Dos</option>", eliminar);

            AssertRedirigeAMostrar(await PostBack("Eliminar.aspx", [("lsNombres", "fotos/e1.png"), ("btEliminar", "Eliminar")]));

            var mostrar = await Http.GetStringAsync(Cliente + "Mostrar.aspx");
            Assert.DoesNotContain("fotos/e1.png", mostrar);
            Assert.Contains("src=\"http://localhost:8082/fotos/e2.png\"", mostrar);
            Assert.Equal(HttpStatusCode.NotFound, (await Http.GetAsync(Fotos + "fotos/e1.png")).StatusCode);
            Assert.Equal(Imagen, await Http.GetByteArrayAsync(Fotos + "fotos/e2.png"));
        }
        finally
        {
            await EliminarFoto("fotos/e1.png");
            await EliminarFoto("fotos/e2.png");
        }
    }
}
