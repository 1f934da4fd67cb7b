/*
 * Calls the photo SOAP service directly and checks its effects on both the served files and the
 * album table. A good upload must store the bytes under fotos/ and exactly one row. Names that
 * climb out of the folder, end in .aspx, or are too long for the column must fail with a SOAP
 * fault and leave no file or row behind. Deletion must touch only the chosen photo.
 */
using System.Net;
using Xunit;
using static ServiciosWeb.Tests.Sitios;

namespace ServiciosWeb.Tests;

public class ServWebFotosTests
{
    [Fact]
    public async Task AgregarFoto_GuardaFicheroYFila_YRechazaNombresNoValidos()
    {
        try
        {
            var (estado, _) = await AgregarFoto("a.png", "A", "Ana", "d", Imagen);

            Assert.Equal(HttpStatusCode.OK, estado);
            Assert.Equal(Imagen, await Http.GetByteArrayAsync(Fotos + "fotos/a.png"));
            // string_agg joins every matching row with commas and yields null when none match, so
            // "A|Ana|d" proves there is exactly one row with those values; two rows would give
            // "A|Ana|d,A|Ana|d".
            Assert.Equal("A|Ana|d", await Sql(BdFotos,
                "SELECT string_agg(nombre || '|' || autor || '|' || descripcion, ',') FROM album WHERE foto = 'fotos/a.png'"));

            (estado, var respuesta) = await AgregarFoto("../x.png", "X", "Ana", "d", Imagen);

            Assert.Equal(HttpStatusCode.InternalServerError, estado);
            Assert.Contains("Fault", respuesta.Root!.Descendants().Select(e => e.Name.LocalName));
            Assert.Equal(HttpStatusCode.NotFound, (await Http.GetAsync(Fotos + "x.png")).StatusCode);
            Assert.Equal(0L, await FilasDeFoto("fotos/../x.png"));

            (estado, _) = await AgregarFoto("nota.aspx", "N", "Ana", "d", Imagen);

            Assert.Equal(HttpStatusCode.InternalServerError, estado);
            Assert.Equal(HttpStatusCode.NotFound, (await Http.GetAsync(Fotos + "fotos/nota.aspx")).StatusCode);
            Assert.Equal(0L, await FilasDeFoto("fotos/nota.aspx"));

            // "fotos/" and this name do not fit the 30 characters of album.foto
            (estado, _) = await AgregarFoto("vacaciones_playa_2024_0001.png", "V", "Ana", "d", Imagen);

            Assert.Equal(HttpStatusCode.InternalServerError, estado);
            // "fotos/" plus the first 24 characters of the name make exactly 30, so this checks
            // that no truncated row slipped in.
            Assert.Equal(0L, await FilasDeFoto("fotos/vacaciones_playa_2024_00"));
        }
        finally
        {
            await EliminarFoto("fotos/a.png");
        }
    }

    [Fact]
    public async Task EliminarFoto_QuitaSoloEsaFilaYEseFichero()
    {
        try
        {
            await AgregarFoto("b1.png", "B1", "Ana", "d", Imagen);
            await AgregarFoto("b2.png", "B2", "Ana", "d", Imagen);

            var (estado, _) = await EliminarFoto("fotos/b1.png");

            Assert.Equal(HttpStatusCode.OK, estado);
            Assert.Equal(0L, await FilasDeFoto("fotos/b1.png"));
            Assert.Equal(HttpStatusCode.NotFound, (await Http.GetAsync(Fotos + "fotos/b1.png")).StatusCode);
            // The count of 1 shows the other photo's row survived untouched.
            Assert.Equal(1L, await FilasDeFoto("fotos/b2.png"));
            Assert.Equal(Imagen, await Http.GetByteArrayAsync(Fotos + "fotos/b2.png"));
        }
        finally
        {
            await EliminarFoto("fotos/b1.png");
            await EliminarFoto("fotos/b2.png");
        }
    }
}
