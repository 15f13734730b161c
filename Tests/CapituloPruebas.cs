/*
 * Plays the two chapter scenes through Jugar command lines and checks the screen text and
 * component state they leave: the intro, ghost vision, filming, scares, death and the ad that
 * revives. Timings are waits in seconds from entering the chapter, often bracketed by one check
 * just before a change and one just after. The helpers build on each other. FilmarYVolverAMirar
 * films Objeto1 and turns vision off and on, and MorirEnUnSusto adds a scare and waits past the
 * death. EsperarSusto steps frames until a scare starts. The state properties read the live scene
 * after the last command.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

public class CapituloPruebas : Prueba
{
    static EstadoJuego Estado => EstadoJuego.estadoJuego;

    static bool Movimiento => Object.FindObjectOfType<FirstPersonController>().enabled;

    static Light Luz => Object.FindObjectOfType<LuzPrincipal>().GetComponent<Light>();

    static float Ruido => Objeto("Ruido").GetComponent<Image>().color.a;

    static Animator AnimadorDeCamara => Objeto("Cabeza").GetComponent<Animator>();

    /// <summary>Chapter 1 after its intro, the first object filmed, vision switched off and on again.</summary>
    static void FilmarYVolverAMirar()
    {
        // Waits out the 7 s intro and films Objeto1 for 4.1 s, past the four seconds that count
        // it. It then turns vision off and on, since a scare needs a first recording and vision
        // on.
        EntrarAlCapitulo(1);
        Jugar("esperar 7", "ir Objeto1", "tecla space", "esperar 4.1", "tecla space", "tecla space");
    }

    /// <summary>Dead, 5 s after a scare began, with the revive offer shown.</summary>
    static void MorirEnUnSusto()
    {
        // Death comes by 2.3 s into the scare, and the revive offer shows between 4.6 and 4.8 s,
        // so 5 s is past both.
        FilmarYVolverAMirar();
        EsperarSusto();
        Jugar("esperar 5");
    }

    static bool EsperarSusto()
    {
        // Steps at most 40 * 60 = 2400 frames and stops at the first frame with a scare in
        // process. A false result means no scare began within that bound.
        for (int i = 0; i < 40 * 60 && !Estado.sustoEnProceso; i++)
            Motor.Cuadro();
        return Estado.sustoEnProceso;
    }

    [Fact]
    public void LaIntroduccionBloqueaElMovimientoYLaPrimeraZonaDaElMensaje2()
    {
        EntrarAlCapitulo(1);
        Assert.Contains("THIS PLACE SMELLS SO BAD", Jugar("esperar 1.1"));
        // During the intro the Joystick is not found by name, and ir leaves the player at z 0 with
        // movement off. After 7.1 s in all, the earlier walk has reached Objeto1 at z 10.
        Assert.Contains("No hay Joystick", Jugar("tocar Joystick"));
        Jugar("ir Objeto1");
        Assert.Equal(0, Objeto("Jugador").transform.position.z);
        Assert.False(Movimiento);

        Assert.Contains("HERE I FEEL A BIG INTERFERENCE", Jugar("esperar 6"));
        Assert.True(Movimiento);
        Assert.Equal(10, Objeto("Jugador").transform.position.z);
        Assert.NotNull(Objeto("Joystick"));
        // The ghost vision button is absent at 13.6 s and shown at 14.2 s.
        Assert.DoesNotContain("GHOST VISION", Jugar("esperar 6.5"));
        Assert.Contains("GHOST VISION", Jugar("esperar 0.6"));

        // Walking to the door front and then to Objeto2 does not repeat the first zone's message.
        Assert.DoesNotContain("INTERFERENCE", Jugar("ir FrentePuerta", "ir Objeto2", "esperar 1"));
    }

    [Fact]
    public void ElCapitulo2MuestraSuIntroduccionYDespuesElBoton()
    {
        EntrarAlCapitulo(2);
        // Chapter 2's intro has its own two lines, and movement and the ghost vision button are
        // back by 6.3 s.
        Assert.Contains("I FEEL STRANGE TO BE HERE", Jugar("esperar 0.3"));
        Assert.False(Movimiento);
        Assert.Contains("WHERE WILL THAT NOISE COME FROM?", Jugar("esperar 3"));
        Assert.Contains("GHOST VISION", Jugar("esperar 3"));
        Assert.True(Movimiento);
        Assert.DoesNotContain("INTERFERENCE", Jugar("ir Objeto1", "esperar 1"));
    }

    [Fact]
    public void UnMensajeQueCortaLaIntroduccionDevuelveElMovimientoYElBoton()
    {
        EntrarAlCapitulo(2);
        // The player is moved by hand because ir does nothing during the intro. Filming Objeto1
        // then puts a message into the intro.
        Objeto("Jugador").transform.position = Objeto("Objeto1").transform.position;
        Assert.Contains("I GOT IT!", Jugar("tecla space", "esperar 4.6"));
        Jugar("esperar 3");
        Assert.True(Movimiento);
        Assert.NotNull(Objeto("Joystick"));
        Assert.Contains("GHOST VISION", Programa.Pantalla());
    }

    [Fact]
    public void LaVisionFantasmaCambiaLuzRuidoSonidoYObjetos()
    {
        EntrarAlCapitulo(1);
        Jugar("ir SillaAmaca", "esperar 7.5", "tecla space", "esperar 2");
        Assert.True(Estado.estadoVisionFantasma);
        Assert.Equal(Color.green, Luz.color);
        // Ghost vision sets the noise alpha to exactly 0.14, turns the light green and slows
        // SillaAmaca's animator below 0.01. Switching it off restores white light, 0.058 to three
        // decimals and a speed above 0.99.
        Assert.Equal(0.14f, Ruido);
        Assert.True(Object.FindObjectOfType<Sonidos>().grupoSonidos[3].isPlaying);
        Assert.True(Objeto("ObjetoSinAcciones").GetComponent<MeshRenderer>().enabled);
        Assert.True(Objeto("SonidoSimple").GetComponent<AudioSource>().isPlaying);
        Assert.True(Objeto("Objeto1").GetComponent<MeshRenderer>().enabled);
        Assert.True(Objeto("SillaAmaca").GetComponent<Animator>().speed < 0.01f);

        Jugar("tecla space", "esperar 2");
        Assert.Equal(Color.white, Luz.color);
        Assert.Equal(0.058f, Ruido, 3);
        Assert.False(Objeto("ObjetoSinAcciones").GetComponent<MeshRenderer>().enabled);
        Assert.False(Objeto("SonidoSimple").GetComponent<AudioSource>().isPlaying);
        Assert.False(Objeto("Objeto1").GetComponent<MeshRenderer>().enabled);
        Assert.True(Objeto("SillaAmaca").GetComponent<Animator>().speed > 0.99f);
    }

    [Fact]
    public void ElBotonParanormalTambienCambiaLaVisionYNadaCambiaMuerto()
    {
        EntrarAlCapitulo(1);
        Jugar("esperar 7", "ir Objeto1", "esperar 7.1");
        Jugar("tocar BotonModoParanormal");
        Assert.True(Estado.estadoVisionFantasma);
        Assert.True(Objeto("Objeto1").GetComponent<MeshRenderer>().enabled);
        Jugar("tocar BotonModoParanormal");
        Assert.False(Estado.estadoVisionFantasma);

        // jugadorMuerto is set directly, and space then leaves vision off.
        Estado.jugadorMuerto = true;
        Jugar("tecla space");
        Assert.False(Estado.estadoVisionFantasma);
    }

    [Fact]
    public void CercaDeUnaZonaSubenElRuidoYElSonido2()
    {
        EntrarAlCapitulo(1);
        Jugar("esperar 7", "ir Objeto1", "esperar 2");
        // At Objeto1, near a zone, the noise rises above 0.15 and source 2 goes above half volume;
        // at the door front the noise falls below 0.07.
        Assert.True(Ruido > 0.15f);
        Assert.True(Object.FindObjectOfType<Sonidos>().grupoSonidos[2].volume > 0.5f);

        Jugar("ir FrentePuerta", "esperar 2");
        Assert.True(Ruido < 0.07f);
    }

    [Fact]
    public void FilmarUnObjetoCuatroSegundosLoCuentaUnaVez()
    {
        EntrarAlCapitulo(1);
        Jugar("esperar 7", "ir Objeto1", "tecla space", "esperar 3.9");
        // At 3.9 s the icon is active in its IconoDeCarga state and nothing is counted yet. By 4.1
        // s the count is 1/6 and the icon object is no longer found.
        Assert.True(Objeto("IconoDeCarga").activeSelf);
        Assert.Equal("IconoDeCarga", Objeto("IconoDeCarga").GetComponent<Animator>().estado);
        Assert.Contains("0/6", Programa.Pantalla());

        Assert.Contains("1/6", Jugar("esperar 0.2"));
        Assert.Null(Objeto("IconoDeCarga"));
        Assert.Contains("I GOT IT!", Jugar("esperar 0.5"));
        // Filming the same object again for 5 s leaves the count at 1/6.
        Assert.Contains("1/6", Jugar("tecla space", "tecla space", "esperar 5"));
    }

    [Fact]
    public void ApagarLaVisionAntesDeCuatroSegundosNoCuentaNada()
    {
        EntrarAlCapitulo(1);
        Jugar("esperar 7", "ir Objeto1", "tecla space", "esperar 3", "tecla space");
        // Switching vision off at 3 s removes the icon and counts nothing.
        Assert.Null(Objeto("IconoDeCarga"));
        Assert.Contains("0/6", Jugar("esperar 2"));
    }

    [Fact]
    public void ElObjetoAvanzadoMiraAlJugadorApagaLaVisionYSeDesactiva()
    {
        EntrarAlCapitulo(1);
        Jugar("esperar 7", "ir Objeto6", "tecla space", "esperar 3.1");
        var avanzado = Objeto("Objeto6");
        // At 3.1 s the advanced object's animator is disabled while vision stays on. By 4.6 s the
        // object is counted with I SHOT IT!, vision is off, its collider is disabled and its
        // animator speed is 0.
        Assert.False(avanzado.GetComponent<Animator>().enabled);
        Assert.True(Estado.estadoVisionFantasma);

        Assert.Contains("I SHOT IT!", Jugar("esperar 1.5"));
        Assert.Contains("1/6", Programa.Pantalla());
        Assert.False(Estado.estadoVisionFantasma);
        Assert.False(avanzado.GetComponent<Collider>().enabled);
        Assert.Equal(0, avanzado.GetComponent<Animator>().speed);
    }

    [Fact]
    public void ApagarLaVisionDuranteElSustoLoTermina()
    {
        FilmarYVolverAMirar();
        Assert.True(EsperarSusto());
        Assert.Contains("I MUST TURN OFF THE CAMERA!", Jugar("esperar 0.3"));
        Assert.False(Movimiento);
        var zona = Objeto("ZonaIzquierda");
        Assert.Null(zona.transform.parent);
        Assert.True(zona.transform.GetChild(0).gameObject.activeSelf);

        Transform camara = Object.FindObjectOfType<Camera>().transform;
        Jugar("esperar 1.5");
        // The camera must face a point offset (-0.8, 0.4, 0) from the zone. A dot product above
        // 0.99 between unit vectors means they lie within about 8 degrees of each other.
        Vector3 haciaLaZona = (zona.transform.position + new Vector3(-0.8f, 0.4f, 0) - camara.position).normalized;
        Assert.True(Vector3.Dot(camara.rotation * new Vector3(0, 0, 1), haciaLaZona) > 0.99f);

        // Switching vision off ends the scare without death and gives movement back. It also puts
        // the zone back under the player with its first child hidden.
        Jugar("tecla space", "esperar 2");
        Assert.False(Estado.sustoEnProceso);
        Assert.False(Estado.jugadorMuerto);
        Assert.True(Movimiento);
        Assert.Equal(Objeto("Jugador").transform, zona.transform.parent);
        Assert.False(zona.transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void NoHaySustoSinPrimeraGrabacionConLaVisionApagadaNiConAlgoEnLasZonas()
    {
        EntrarAlCapitulo(1);
        // No scare comes with vision on before any recording, nor with vision off after one.
        Jugar("esperar 7", "ir FrentePuerta", "tecla space");
        Assert.False(EsperarSusto());

        Jugar("tecla space", "ir Objeto1", "tecla space", "esperar 4.1", "tecla space");
        Assert.False(EsperarSusto());

        // A 10 by 3 by 10 box around the player keeps the scare from starting; once it is
        // deactivated, a scare starts.
        var pared = new GameObject("Pared");
        pared.transform.position = Objeto("Jugador").transform.position;
        pared.AddComponent<BoxCollider>().size = new Vector3(10, 3, 10);
        Jugar("esperar 0.1", "tecla space");
        Assert.False(EsperarSusto());
        pared.SetActive(false);
        Assert.True(EsperarSusto());
    }

    [Fact]
    public void SinApagarLaVisionElJugadorMuereYSeOfreceRevivir()
    {
        FilmarYVolverAMirar();
        EsperarSusto();
        Jugar("esperar 2.3");
        Assert.True(Estado.jugadorMuerto);
        // By 2.3 s the player is dead and the camera is in CamaraMuriendo. The sponsor line
        // appears between 3.6 and 3.8 s, and the offer with YES and NO appears between 4.6 and 4.8
        // s.
        Assert.Equal("CamaraMuriendo", AnimadorDeCamara.estado);
        Assert.DoesNotContain("SPONSORED", Jugar("esperar 1.3"));
        Assert.Contains("SPONSORED", Jugar("esperar 0.2"));
        Assert.DoesNotContain("WATCH AN AD TO GO ON?", Jugar("esperar 0.8"));
        Assert.Contains("WATCH AN AD TO GO ON? | YES | NO", Jugar("esperar 0.2"));
    }

    [Fact]
    public void SiRevivePorElAnuncio()
    {
        MorirEnUnSusto();

        // Touching Si with an ad ready removes the offer and restores life, the walking camera and
        // movement.
        Assert.DoesNotContain("WATCH AN AD", Jugar("tocar Si"));
        Assert.False(Estado.jugadorMuerto);
        Assert.False(Estado.sustoEnProceso);
        Assert.Equal("CamaraCaminando", AnimadorDeCamara.estado);
        Assert.True(Movimiento);
    }

    [Fact]
    public void SinAnuncioListoSeAvisaUnMomento()
    {
        MorirEnUnSusto();
        // With the ad flag cleared, Si shows the not-loaded notice for between 1.7 and 1.9 s, and
        // the player stays dead.
        Advertisement.listo = false;

        Assert.Contains("THE AD DID NOT LOAD", Jugar("tocar Si"));
        Assert.True(Estado.jugadorMuerto);
        Assert.Contains("THE AD DID NOT LOAD", Jugar("esperar 1.7"));
        Assert.DoesNotContain("THE AD DID NOT LOAD", Jugar("esperar 0.2"));
    }

    [Fact]
    public void NoRecargaElCapitulo()
    {
        MorirEnUnSusto();

        // No restarts the chapter: the intro line comes back and the counter reads 0/6 again.
        Jugar("tocar No");
        Assert.Contains("THIS PLACE SMELLS SO BAD", Jugar("esperar 1.1"));
        Assert.Contains("0/6", Programa.Pantalla());
        Assert.False(Estado.jugadorMuerto);
    }
}
