/*
 * Checks the menu scene through Jugar commands and direct reloads: the first language choice, the
 * camera's moves between its three stops, loading a chapter, and how saved progress is read.
 * CargarMenu reloads Menu and runs one frame, so checks after it see the rebuilt scene. Any saved
 * data set before the reload is what that load reads.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuPruebas : Prueba
{
    static void CargarMenu()
    {
        SceneManager.LoadScene("Menu");
        Motor.Cuadro();
    }

    static Vector3 PosicionDeCamara() => Object.FindObjectOfType<MovimientoCamara>().transform.position;

    [Fact]
    public void ElIdiomaElegidoCambiaLosTextosSeGuardaYSeMantiene()
    {
        // With no saved language, the flag panel is raised to alpha 1 and the English texts show,
        // flags included.
        Assert.Equal(1, Objeto("CuadroBanderas").GetComponent<CanvasGroup>().alpha);
        Assert.Equal("[Menu] NEXT > | PLAY | CHAPTER 1 | CHAPTER 2 | ESPAÑOL | ENGLISH", Jugar("clic Jugar"));

        // Choosing Spanish hides the flags, saves español, and applies the size 32 and the Spanish
        // poster material.
        Assert.Equal("[Menu] SIGUIENTE > | JUGAR | CAPITULO 1 | CAPITULO 2", Jugar("tocar Español"));
        Assert.Equal("español", CentroDeDatos.CargarString("idioma"));
        Assert.Equal(32, Objeto("Jugar").GetComponent<TextMesh>().fontSize);
        Assert.Equal("CartelEspañol", Objeto("Cartel").GetComponent<MeshRenderer>().material.name);

        CargarMenu();
        // After a reload with a saved language, the flag panel is not found at all.
        Assert.Null(Objeto("CuadroBanderas"));
        Assert.Equal("[Menu] JUGAR | CAPITULO 1 | CAPITULO 2", Programa.Pantalla());
    }

    [Fact]
    public void InglesSeGuardaYElMenuSiguienteNoMuestraLasBanderas()
    {
        Jugar("tocar Ingles");
        Assert.Equal("ingles", CentroDeDatos.CargarString("idioma"));
        Assert.Null(Objeto("CuadroBanderas"));

        CargarMenu();
        Assert.Equal("[Menu] PLAY | CHAPTER 1 | CHAPTER 2", Programa.Pantalla());
        Assert.Equal(36, Objeto("Jugar").GetComponent<TextMesh>().fontSize);
        Assert.Equal("CartelIngles", Objeto("Cartel").GetComponent<MeshRenderer>().material.name);
    }

    [Fact]
    public void LaCamaraVaDelInicioAlCapitulo1YEntreCapitulos()
    {
        Jugar("clic Jugar", "esperar 4");
        // After 4 s at the first chapter stop only the right arrow exists; at x 24 only the left
        // arrow exists.
        Assert.Equal(12, PosicionDeCamara().x, 0);
        Assert.NotNull(Objeto("FlechaDerecha"));
        Assert.Null(Objeto("FlechaIzquierda"));

        Jugar("tocar FlechaDerecha", "esperar 4");
        Assert.Equal(24, PosicionDeCamara().x, 0);
        Assert.Null(Objeto("FlechaDerecha"));
        Assert.NotNull(Objeto("FlechaIzquierda"));

        Jugar("tocar FlechaIzquierda", "esperar 4");
        Assert.Equal(12, PosicionDeCamara().x, 0);
    }

    [Theory]
    [InlineData(1, 12, "FlechaDerecha")]
    [InlineData(2, 24, "FlechaIzquierda")]
    public void ElMenuAbreEnElUltimoCapituloGanado(int capitulo, float x, string flecha)
    {
        // The stop the menu opens on follows ultimoCapituloGanado: 1 opens at x 12 with only the
        // right arrow, and 2 opens at x 24 with only the left arrow.
        EstadoEntreEscenas.estadoEntreEscenas.ultimoCapituloGanado = capitulo;
        CargarMenu();
        Motor.Correr(4);

        Assert.Equal(x, PosicionDeCamara().x, 0);
        Assert.Equal(new[] { flecha }, new[] { "FlechaDerecha", "FlechaIzquierda" }.Where(n => Objeto(n) != null));
    }

    [Fact]
    public void ElegirUnCapituloMuestraLosCartelesYCargaSuEscenaCincoSegundosDespues()
    {
        // Fresh save data reads as two zeros. The loading poster and sponsor show at once, the
        // sponsor is gone by 3.9 s, and Capitulo1 loads between 4.8 and 5.0 s.
        Assert.Equal(new[] { 0, 0 }, CentroDeDatos.CargarArrayInt("datos"));

        string pantalla = Jugar("clic Jugar", "clic Capitulo1");
        Assert.Contains("LOADING...", pantalla);
        Assert.Contains("SPONSORED BY OUR ADVERTISERS", pantalla);
        Assert.DoesNotContain("SPONSORED", Jugar("esperar 3.9"));
        Assert.StartsWith("[Menu]", Jugar("esperar 0.9"));
        Assert.StartsWith("[Capitulo1]", Jugar("esperar 0.2"));
    }

    [Fact]
    public void ElCapitulo2TambienSeCarga()
    {
        Assert.StartsWith("[Capitulo2]", Jugar("clic Capitulo2", "esperar 5.1"));
    }

    [Fact]
    public void ElProgresoGuardadoCortoSeCompletaYMarcaLosCapitulosGanados()
    {
        Assert.Null(Objeto("Superado1"));
        // A one-entry save is padded to two entries on load, and only Superado1 is then found.
        CentroDeDatos.GuardarArrayInt("datos", new[] { 1 });
        CargarMenu();

        Assert.Equal(new[] { 1, 0 }, CentroDeDatos.CargarArrayInt("datos"));
        Assert.NotNull(Objeto("Superado1"));
        Assert.Null(Objeto("Superado2"));
    }
}
