/*
 * Plays chapters 1 and 2 through Prueba's typed commands and checks what the game leaves behind:
 * the state name each Animator last played, the clip and playing flag of the shared effects source
 * in Sonidos, the screen text returned by the last command, the saved "datos" array and the fields
 * of EstadoJuego. Entrar and Filmar build on EntrarAlCapitulo and Jugar, so every scenario starts
 * from the menu that the base constructor loads on a fresh engine.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

public class RecorridoPruebas : Prueba
{
    static EstadoJuego Estado => EstadoJuego.estadoJuego;

    static Sonidos Sonidos => Sonidos.sonidos;

    /// <summary>
    /// Gives null when the animator has never been played, because the stub's Animator only stores
    /// the name passed to Play.
    /// </summary>
    static string Animacion(string objeto) => Objeto(objeto).GetComponent<Animator>().estado;

    /// <summary>
    /// True only when the effects source holds clip number indice of grupoSonidosVarios and is
    /// still reported playing, meaning Play was called, Stop was not, and the object is active.
    /// </summary>
    static bool SuenaEfecto(int indice) => Sonidos.sonidosVarios.clip == Sonidos.grupoSonidosVarios[indice] && Sonidos.sonidosVarios.isPlaying;

    /// <summary>After the chapter's intro.</summary>
    static void Entrar(int capitulo)
    {
        EntrarAlCapitulo(capitulo);
        // Together with the 5 s in EntrarAlCapitulo, this runs 12 s of game time from the chapter
        // click.
        Jugar("esperar 7");
    }

    /// <summary>Films the object, switching vision off at once when a scare comes, then again.</summary>
    static void Filmar(string objeto)
    {
        // Filming counts as done only when objetosGrabados rises, so the loop compares against the
        // count taken before the approach rather than a fixed number.
        int antes = Estado.objetosGrabados;
        Jugar("ir " + objeto);
        while (Estado.objetosGrabados == antes)
        {
            Jugar("tecla space");
            // Waits up to 250 frames of 1/60 s, about 4.2 s of game time, and stops early the
            // moment a scare starts.
            for (int i = 0; i < 250 && !Estado.sustoEnProceso; i++)
                Motor.Cuadro();
            // If vision is still on after the wait, a second space press turns it off before the
            // next attempt.
            if (Estado.estadoVisionFantasma)
                Jugar("tecla space");
        }
    }

    [Fact]
    public void PuertasYLlaves()
    {
        Entrar(1);
        // An unlocked door opens from its front with the AbrirPuerta state and effect 4.
        Jugar("ir FrentePuerta", "clic Puerta");
        Assert.Equal("AbrirPuerta", Animacion("Puerta"));
        Assert.True(SuenaEfecto(4));

        // The locked door answers with the message and effect 1 and plays no state. Picking up the
        // key destroys it, so Find gives null, and plays effect 2.
        Assert.Contains("I NEED A KEY", Jugar("ir FrentePuertaConLlave", "clic PuertaConLlave"));
        Assert.Null(Animacion("PuertaConLlave"));
        Assert.True(SuenaEfecto(1));
        Jugar("clic Llave");
        Assert.Null(Objeto("Llave"));
        Assert.True(SuenaEfecto(2));

        // Even with the key held, a click from Pasillo does nothing, so opening also needs the
        // player at the door's front.
        Jugar("ir Pasillo", "clic PuertaConLlave");
        Assert.Null(Animacion("PuertaConLlave"));
        Jugar("ir FrentePuertaConLlave", "clic PuertaConLlave");
        Assert.Equal("AbrirPuerta", Animacion("PuertaConLlave"));
    }

    [Fact]
    public void UnaPuertaNoSeAbreDeLejosYElIndicadorDuraTresSegundosTrasElUltimoClic()
    {
        Entrar(1);
        Jugar("clic Puerta");
        Assert.Null(Animacion("Puerta"));

        // The clicks come at 0 s and 2 s. At 4.9 s, which is 2.9 s after the last click, the
        // message still shows; at 5.1 s it is gone. So the 3 s count restarts with each click.
        Jugar("ir FrentePuertaConLlave", "clic PuertaConLlave", "esperar 2", "clic PuertaConLlave");
        Assert.Contains("I NEED A KEY", Jugar("esperar 2.9"));
        Assert.DoesNotContain("I NEED A KEY", Jugar("esperar 0.2"));
    }

    [Fact]
    public void LaPuertaDelSotanoTerminaElCapituloConSeisObjetos()
    {
        Entrar(1);
        // Until all six objects are filmed, the basement door refuses with a message and plays no
        // state.
        Assert.Contains("I STILL HAVE THINGS TO FILM", Jugar("ir FrentePuertaSotano", "clic PuertaSotano", "esperar 0.3"));
        Assert.Null(Animacion("PuertaSotano"));

        for (int i = 1; i <= 6; i++)
            Filmar("Objeto" + i);
        Jugar("ir FrentePuertaSotano", "esperar 3", "clic PuertaSotano");
        Assert.Equal("PuertaSotano", Animacion("PuertaSotano"));
        // Ending the chapter plays the final camera state, disables the first-person controller,
        // removes the joystick and saves datos as "1,0", which reads back as {1, 0}.
        Assert.Equal("CamaraFinal", Animacion("CamaraEfectos"));
        Assert.False(Object.FindObjectOfType<FirstPersonController>().enabled);
        Assert.Null(Objeto("Joystick"));
        Assert.Equal(new[] { 1, 0 }, CentroDeDatos.CargarArrayInt("datos"));
        Assert.Equal(1, EstadoEntreEscenas.estadoEntreEscenas.ultimoCapituloGanado);

        // The scene changes between 2.4 s and 2.6 s after the click, and Superado1 in the menu
        // then marks chapter 1 as won.
        Assert.StartsWith("[Capitulo1]", Jugar("esperar 2.4"));
        Assert.StartsWith("[Menu]", Jugar("esperar 0.2"));
        Assert.NotNull(Objeto("Superado1"));
        Jugar("esperar 3");
        // Precision 0 rounds both values to whole units, so any x from about 11.5 to 12.5 passes.
        Assert.Equal(12, Object.FindObjectOfType<MovimientoCamara>().transform.position.x, 0);
    }

    [Fact]
    public void ElCapitulo2TerminaSoloAlSextoObjeto()
    {
        Entrar(2);
        // Setting the count straight to 6 ends chapter 2 with no door click; the save then has the
        // second slot set.
        Estado.objetosGrabados = 6;
        Assert.StartsWith("[Capitulo2]", Jugar("esperar 2.4"));
        Assert.Equal("CamaraFinal", Animacion("CamaraEfectos"));
        Assert.Equal(new[] { 0, 1 }, CentroDeDatos.CargarArrayInt("datos"));
        Assert.StartsWith("[Menu]", Jugar("esperar 0.2"));
        Assert.NotNull(Objeto("Superado2"));
    }

    [Fact]
    public void CosasQuePasanEnElCamino()
    {
        Entrar(1);
        Jugar("ir ZonaDeAnimacion");
        Assert.Equal("ZonaDeAnimacion", Animacion("ZonaDeAnimacion"));

        // Within 1 s the object is thrown past z 5 with effect 5. After its velocity is zeroed,
        // walking in again leaves it still, so it is only pushed the first time.
        Jugar("ir ObjetoExpulsado", "esperar 1");
        var cuerpo = Objeto("ObjetoExpulsado").GetComponent<Rigidbody>();
        Assert.True(cuerpo.transform.position.z > 5);
        Assert.True(SuenaEfecto(5));
        cuerpo.velocity = Vector3.zero;
        Jugar("ir ObjetoExpulsado", "esperar 0.1");
        Assert.Equal(0, cuerpo.velocity.z);

        // Within 0.3 s the scare is parented to the camera with its sound playing, and by 0.7 s it
        // has been destroyed.
        Jugar("ir Susto", "esperar 0.3");
        var susto = Objeto("Susto");
        Assert.Equal(Object.FindObjectOfType<Camera>().transform, susto.transform.parent);
        Assert.True(susto.GetComponent<AudioSource>().isPlaying);
        Jugar("esperar 0.4");
        Assert.Null(Objeto("Susto"));
    }

    [Fact]
    public void ElTanqueSoloSeMueveConElJugador()
    {
        Entrar(1);
        // A plain non-trigger box placed at the tank's position starts nothing, so only the
        // player's arrival plays the TanqueNiña state.
        var caja = new GameObject("Caja");
        caja.transform.position = Objeto("TanqueNiña").transform.position;
        caja.AddComponent<BoxCollider>();
        Jugar("esperar 0.1");
        Assert.Null(Animacion("TanqueNiña"));

        Jugar("ir TanqueNiña");
        Assert.Equal("TanqueNiña", Animacion("TanqueNiña"));
    }

    [Fact]
    public void LaPausaDetieneElTiempoHastaReanudar()
    {
        EntrarAlCapitulo(1);
        // This skips Entrar's extra 7 s, so at 1.1 s the intro text is still on screen when the
        // locked door is clicked.
        Jugar("esperar 1.1", "ir FrentePuertaConLlave", "clic PuertaConLlave");
        string pausa = Jugar("tocar Pausa");
        Assert.Contains("THIS PLACE SMELLS SO BAD", pausa);
        Assert.Contains("PAUSED", pausa);
        // Ten seconds of waiting leave the screen unchanged, so neither the intro nor the door
        // message advances while paused.
        Assert.Equal(pausa, Jugar("esperar 10"));

        Assert.DoesNotContain("PAUSED", Jugar("tocar Reanudar"));
        string pantalla = Jugar("esperar 3");
        // 3 s after resuming, the intro has reached its next line and the door message has run
        // out.
        Assert.Contains("APPARENTLY THE PLACE WAS ABANDONED", pantalla);
        Assert.DoesNotContain("I NEED A KEY", pantalla);
    }

    [Fact]
    public void LaSensibilidadGuardadaSeMuestraYAlCerrarSeAplica()
    {
        // This is set after the base constructor, whose engine reset clears PlayerPrefs, so the
        // value is there when settings open.
        PlayerPrefs.SetFloat("Sensibilidad", 3.5f);
        Entrar(1);
        Jugar("tocar Ajustes");
        Assert.Equal(3.5f, Objeto("Deslizador").GetComponent<UnityEngine.UI.Slider>().value);

        // Closing settings with the slider at 7 saves it and copies it into both mouse-look
        // sensitivities.
        Jugar("tocar Deslizador 7", "tocar Ajustes");
        Assert.Equal(7, PlayerPrefs.GetFloat("Sensibilidad"));
        var mirar = Object.FindObjectOfType<FirstPersonController>().m_MouseLook;
        Assert.Equal(7, mirar.XSensitivity);
        Assert.Equal(7, mirar.YSensitivity);
    }

    [Fact]
    public void LaVistaDeGrabacionCuentaElTiempoYSigueAlJugador()
    {
        EntrarAlCapitulo(1);
        // After 65.5 s the clock shows 1 min 5 s plus a fraction, so it counts game seconds as
        // they pass in the chapter.
        Assert.Contains("00:01:05.", Jugar("esperar 65.5"));

        var cabeza = Objeto("Cabeza").GetComponent<Animator>();
        Jugar("tocar Joystick", "esperar 1");
        // The head's animator speed follows the joystick: it is above 0.9 after 1 s held and below
        // 0.1 1.5 s after release.
        Assert.True(cabeza.speed > 0.9f);
        Jugar("soltar Joystick", "esperar 1.5");
        Assert.True(cabeza.speed < 0.1f);

        Jugar("ir Objeto2", "esperar 1");
        // Precision 1 rounds to one decimal, so after following the player to Objeto2 the main
        // light must sit within about 0.05 of z 20.
        Assert.Equal(20, Object.FindObjectOfType<LuzPrincipal>().transform.position.z, 1);
        Objeto("Jugador").transform.position = new Vector3(0, 2, 20);
        Jugar("esperar 0.1");
        // Dropped at y 2, the player must be below 0.72 within 0.1 s.
        Assert.True(Objeto("Jugador").transform.position.y < 0.72f);
    }
}
