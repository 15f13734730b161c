using UnityEngine;
using Xunit;

public class MenuPruebas : Prueba
{
    [Fact]
    public void ElegirUnCapituloCargaSuEscenaCincoSegundosDespues()
    {
        Assert.Equal(new[] { 0, 0 }, CentroDeDatos.CargarArrayInt("datos"));

        string pantalla = Jugar("clic Jugar", "clic Capitulo1");
        Assert.Contains("LOADING...", pantalla);
        Assert.Contains("SPONSORED BY OUR ADVERTISERS", pantalla);
        Assert.StartsWith("[Menu]", Jugar("esperar 4.9"));
        Assert.StartsWith("[Capitulo1]", Jugar("esperar 0.2"));
    }
}
