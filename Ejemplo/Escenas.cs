// Lays out the scenes Menu, Capitulo1 and Capitulo2 as the engine would load them: the game's scripts with
// their inspector fields set, on placeholder art (boxes, empty materials and clips, texts).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using UnityStandardAssets.CrossPlatformInput;

public static class Escenas
{
    /// <summary>What each named button of the loaded scene calls when it is touched.</summary>
    public static readonly Dictionary<string, Action> Botones = new Dictionary<string, Action>();

    /// <summary>
    /// Maps each scene name to the method that builds it; both chapters share Capitulo and differ
    /// only in the EstadoJuego.Capitulo value passed in. Programa.Iniciar calls this before its
    /// first SceneManager.LoadScene.
    /// </summary>
    public static void Registrar()
    {
        Motor.RegistrarEscena("Menu", Menu);
        Motor.RegistrarEscena("Capitulo1", () => Capitulo(EstadoJuego.Capitulo.Capitulo1));
        Motor.RegistrarEscena("Capitulo2", () => Capitulo(EstadoJuego.Capitulo.Capitulo2));
    }

    /// <summary>
    /// Builds the menu: a camera that slides between three stops, one world button per stop, the
    /// flag panel for the first language choice, and the translated poster with the Fantasma below
    /// it.
    /// </summary>
    static void Menu()
    {
        // Emptied first so that a name left over from the previous scene, whose action holds that
        // scene's components, is not run by Programa's tocar for a same-named object here.
        Botones.Clear();
        Objeto("ManagerIdioma").AddComponent<ManagerIdioma>();
        Objeto("EstadoEntreEscenas").AddComponent<EstadoEntreEscenas>();
        Objeto("Centro_AdMob").AddComponent<Centro_AdMob>();
        Texto("Patrocinador", "PATROCINADO POR NUESTROS ANUNCIANTES", "SPONSORED BY OUR ADVERTISERS").AddComponent<Patrocinador>();

        // The three camera stops share y and z and differ in x by 12. x 0 frames Jugar, 12 frames
        // Capitulo1 and 24 frames Capitulo2, matching the x given to each BotonFisico below.
        GameObject camara = Objeto("Camara", new Vector3(0, 1, -10));
        camara.AddComponent<Camera>();
        var movimiento = camara.AddComponent<MovimientoCamara>();
        movimiento.posicionInicial = new Vector3(0, 1, -10);
        movimiento.posicion_Capitulo_1 = new Vector3(12, 1, -10);
        movimiento.posicion_Capitulo_2 = new Vector3(24, 1, -10);
        // The arrows are screen texts whose only action is their Escenas.Botones entry. true is
        // passed for the right arrow, which MenuPruebas sees move the camera from x 12 to x 24.
        movimiento.flechaDerecha = Boton("FlechaDerecha", "SIGUIENTE >", "NEXT >", () => movimiento.TocarFlecha(true));
        movimiento.flechaIzquierda = Boton("FlechaIzquierda", "< ANTERIOR", "< PREVIOUS", () => movimiento.TocarFlecha(false));

        BotonFisico("Jugar", "JUGAR", "PLAY", 0, BotonesFisicos.TipoDeBoton.Jugar);
        GameObject capitulo1 = BotonFisico("Capitulo1", "CAPITULO 1", "CHAPTER 1", 12, BotonesFisicos.TipoDeBoton.Capitulo1);
        GameObject capitulo2 = BotonFisico("Capitulo2", "CAPITULO 2", "CHAPTER 2", 24, BotonesFisicos.TipoDeBoton.Capitulo2);
        // The SUPERADO labels are TextMesh children of the chapter buttons, so they sit at each
        // button. MenuPruebas expects each one to be gone unless the saved progress marks its
        // chapter.
        Texto("Superado1", "SUPERADO", "COMPLETED", capitulo1.transform, true);
        Texto("Superado2", "SUPERADO", "COMPLETED", capitulo2.transform, true);

        var estadoMenu = Objeto("EstadoMenu").AddComponent<EstadoMenu>();
        estadoMenu.cartelCargando = Inactivo(Texto("CartelCargando", "CARGANDO...", "LOADING..."));
        // Only the two chapter buttons are listed here; Jugar is not part of capitulos.
        estadoMenu.capitulos = new[] { capitulo1, capitulo2 };

        GameObject banderas = Objeto("CuadroBanderas");
        // Starting at alpha 0 keeps both flag buttons out of Programa.Pantalla, which skips texts
        // under a zero-alpha CanvasGroup, until the panel's alpha is raised.
        banderas.AddComponent<CanvasGroup>().alpha = 0;
        banderas.AddComponent<CuadroBanderas>();
        // The lambdas read ManagerIdioma.managerIdioma when they are touched, not when they are
        // built, so they reach whatever instance that static field holds at that moment.
        Boton("Español", "ESPAÑOL", "ESPAÑOL", () => ManagerIdioma.managerIdioma.Español(), banderas.transform);
        Boton("Ingles", "ENGLISH", "ENGLISH", () => ManagerIdioma.managerIdioma.Ingles(), banderas.transform);

        // The poster sits at x 6 and z -3, halfway between the Jugar and Capitulo1 stops, and the
        // Fantasma sits below it. Its two materials are empty, and their names are what
        // MenuPruebas reads back to tell which language was applied.
        GameObject cartel = Objeto("Cartel", new Vector3(6, 3, -3));
        cartel.AddComponent<MeshRenderer>();
        var traducir = cartel.AddComponent<MaterialTraducir>();
        traducir.MaterialEspañol = new Material { name = "CartelEspañol" };
        traducir.MaterialIngles = new Material { name = "CartelIngles" };
        Objeto("Fantasma", new Vector3(6, 0, -3)).AddComponent<Rotar>();
    }

    /// <summary>Objects lie along z from the start, doors along x, the things on the way along -x.</summary>
    static void Capitulo(EstadoJuego.Capitulo capitulo)
    {
        Botones.Clear();
        // The player stands at y 0.71, the same height given to the objects, doors and things on
        // the way. Programa's ir keeps the player's own y, so walking never changes that level.
        GameObject jugador = Objeto("Jugador", new Vector3(0, 0.71f, 0));
        jugador.tag = "Jugador";
        Caja(jugador, new Vector3(0.6f, 1.8f, 0.6f));
        jugador.AddComponent<FirstPersonController>();
        // The head sits 0.9 above the player's origin and holds the camera at its own origin, so
        // the view is at y 1.61. The head's Animator is the one CapituloPruebas reads for camera
        // states such as CamaraMuriendo.
        GameObject cabeza = Objeto("Cabeza", new Vector3(0, 0.9f, 0), jugador.transform);
        cabeza.AddComponent<Animator>();
        GameObject camara = Objeto("Camara", Vector3.zero, cabeza.transform);
        camara.AddComponent<Camera>();
        camara.AddComponent<Camara>();
        var personaje = jugador.AddComponent<Jugador>();
        personaje.limitar = true;
        // Both spawn zones are children of the player, at local x -2 and 2 and one unit ahead, so
        // they move with it. CapituloPruebas shows a scare detaching one zone from the player and
        // reattaching it when the scare ends.
        personaje.zonasDeAparicion = new[]
        {
            NuevaZona("ZonaIzquierda", -2, ZonaDeAparicion.Ubicacion.Izquierda, jugador.transform),
            NuevaZona("ZonaDerecha", 2, ZonaDeAparicion.Ubicacion.Derecha, jugador.transform),
        };

        GameObject luz = Objeto("LuzPrincipal", new Vector3(0, 3, 0));
        luz.AddComponent<Light>();
        var luzPrincipal = luz.AddComponent<LuzPrincipal>();
        luzPrincipal.camara = camara.transform;
        luzPrincipal.suavidad = 5;
        // The noise overlay starts at alpha 0.058, which is the value CapituloPruebas expects back
        // after ghost vision is switched off.
        luzPrincipal.camaraRuido = Objeto("Ruido").AddComponent<Image>();
        luzPrincipal.camaraRuido.color = new Color(1, 1, 1, 0.058f);

        var estadoJuego = Objeto("EstadoJuego").AddComponent<EstadoJuego>();
        estadoJuego.capitulo = capitulo;
        // This counter Text is where CapituloPruebas reads the filmed count, as 0/6 and 1/6.
        estadoJuego.cantidadDeObjetosGrabados = Objeto("Contador").AddComponent<Text>();
        GameObject mensajes = Objeto("Mensajes");
        mensajes.AddComponent<Text>();
        GameObject fondoNegro = Inactivo(Objeto("FondoNegro"));
        fondoNegro.AddComponent<Image>();
        mensajes.AddComponent<Mensajes>().fondoNegro = fondoNegro;
        Objeto("Joystick").AddComponent<Joystick>();
        Texto("BotonModoParanormal", "VISION FANTASMA", "GHOST VISION").AddComponent<BotonModoParanormal>();

        var sonidos = Objeto("Sonidos").AddComponent<Sonidos>();
        // Four AudioSources on the Sonidos object form grupoSonidos, and CapituloPruebas checks
        // indices 2 and 3. The six clips are empty and named Sonido0 to Sonido5, and sonidosVarios
        // is a fifth source on the same object.
        sonidos.grupoSonidos = Enumerable.Range(0, 4).Select(i => sonidos.gameObject.AddComponent<AudioSource>()).ToArray();
        sonidos.grupoSonidosVarios = Enumerable.Range(0, 6).Select(i => new AudioClip { name = "Sonido" + i }).ToArray();
        sonidos.sonidosVarios = sonidos.gameObject.AddComponent<AudioSource>();

        var publicidad = Objeto("CentroPublicidad").AddComponent<CentroPublicidad>();
        // Si and No are children of the ad poster, so they share its inactive start. In
        // CapituloPruebas they appear together with it, as WATCH AN AD TO GO ON? | YES | NO.
        publicidad.cartelPublicidad = Inactivo(Texto("CartelPublicidad", "¿VER UN ANUNCIO PARA SEGUIR?", "WATCH AN AD TO GO ON?"));
        Boton("Si", "SI", "YES", () => publicidad.Boton_Si(), publicidad.cartelPublicidad.transform);
        Boton("No", "NO", "NO", () => publicidad.Boton_No(), publicidad.cartelPublicidad.transform);
        publicidad.cartelCargando = Inactivo(Texto("CartelCargando", "CARGANDO...", "LOADING..."));
        publicidad.cartelNoCargo = Inactivo(Texto("CartelNoCargo", "EL ANUNCIO NO CARGÓ", "THE AD DID NOT LOAD"));
        Texto("Patrocinador", "PATROCINADO POR NUESTROS ANUNCIANTES", "SPONSORED BY OUR ADVERTISERS").AddComponent<Patrocinador>();

        GameObject efectos = Objeto("CamaraEfectos");
        efectos.AddComponent<Animator>();
        efectos.AddComponent<CamaraEfectos>().tiempo = Objeto("Tiempo").AddComponent<Text>();
        GameObject icono = Objeto("IconoDeCarga");
        icono.tag = "IconoDeCarga";
        icono.AddComponent<Animator>();

        Objeto("ObjetoVariante").AddComponent<ObjetoVariante>();
        // Six filmable objects stand at z 10, 20 and so on up to 60, each with a 3 by 2 by 3
        // trigger. Numbers 1, 2 and 4 get a MeshRenderer, and 3, 5 and 6 get a
        // SkinnedMeshRenderer. Numbers 1 to 5 are simple; only number 6 is advanced.
        for (int i = 1; i <= 6; i++)
        {
            GameObject objeto = Objeto("Objeto" + i, new Vector3(0, 0.71f, 10 * i));
            objeto.tag = "ObjetoVariante";
            Caja(objeto, new Vector3(3, 2, 3), true);
            if (i == 1 || i == 2 || i == 4)
                objeto.AddComponent<MeshRenderer>();
            else
                objeto.AddComponent<SkinnedMeshRenderer>();
            objeto.AddComponent<IdDeObjeto>();
            if (i < 6)
            {
                objeto.AddComponent<ObjetoSimple>();
                continue;
            }
            // The advanced object's Animator is shared with its Hueso child, which is given that
            // same Animator to disable. CapituloPruebas finds it disabled 3.1 s after filming
            // starts.
            var avanzado = objeto.AddComponent<ObjetoAvanzado>();
            avanzado.animator = objeto.AddComponent<Animator>();
            avanzado.hueso = Objeto("Hueso", new Vector3(0, 1, 0), objeto.transform).AddComponent<MirarAlJugador>();
            avanzado.hueso.animatorADesactivar = avanzado.animator;
        }

        // Doors stand at x 10, 20 and 30 on the z 0 line. The key for the second door lies at (23,
        // 0.71, -2.5), three units past that door's front spot at (20, 0.71, -2.5). Pasillo lies
        // four units further back on z.
        NuevaPuerta("Puerta", 10, Puerta.TipoDePuerta.PuertaNormal);
        var conLlave = NuevaPuerta("PuertaConLlave", 20, Puerta.TipoDePuerta.PuertaNormal);
        GameObject llave = Objeto("Llave", new Vector3(23, 0.71f, -2.5f));
        Caja(llave, new Vector3(0.5f, 0.5f, 0.5f));
        llave.AddComponent<Llave>().puerta = conLlave;
        NuevaPuerta("PuertaSotano", 30, Puerta.TipoDePuerta.PuertaSotano);
        Objeto("Pasillo", new Vector3(20, 0.71f, -6.5f));

        // The things on the way sit ten apart, from x -10 down to x -60. The first four get
        // trigger boxes, while SillaAmaca, ObjetoSinAcciones and SonidoSimple get no collider
        // here.
        GameObject zonaDeAnimacion = Objeto("ZonaDeAnimacion", new Vector3(-10, 0.71f, 0));
        zonaDeAnimacion.tag = "ZonaDeAnimacion";
        Caja(zonaDeAnimacion, new Vector3(2, 2, 2), true);
        zonaDeAnimacion.AddComponent<Animator>();
        GameObject expulsado = Objeto("ObjetoExpulsado", new Vector3(-20, 0.71f, 0));
        expulsado.tag = "ObjetoExpulsado";
        Caja(expulsado, new Vector3(1, 1, 1), true);
        expulsado.AddComponent<Rigidbody>();
        var lanzar = expulsado.AddComponent<ObjetoExpulsado>();
        lanzar.direccion = new Vector3(0, 2, 6);
        lanzar.rotacion = new Vector3(0, 90, 0);
        GameObject susto = Objeto("Susto", new Vector3(-30, 0.71f, 0));
        Caja(susto, new Vector3(2, 2, 2), true);
        susto.AddComponent<AudioSource>();
        susto.AddComponent<Susto>();
        GameObject tanque = Objeto("TanqueNiña", new Vector3(-40, 0.71f, 0));
        Caja(tanque, new Vector3(2, 2, 2), true);
        tanque.AddComponent<Animator>();
        tanque.AddComponent<TanqueNiña>();
        GameObject silla = Objeto("SillaAmaca", new Vector3(-50, 0.71f, 3));
        silla.AddComponent<Animator>();
        silla.AddComponent<SillaAmaca>();
        GameObject sinAcciones = Objeto("ObjetoSinAcciones", new Vector3(-50, 0.71f, -3));
        sinAcciones.AddComponent<MeshRenderer>();
        sinAcciones.AddComponent<ObjetoSinAcciones>();
        GameObject sonidoSimple = Objeto("SonidoSimple", new Vector3(-60, 0.71f, 0));
        // Play is called while the scene is built, so this source is already playing before
        // SonidoSimple is added. CapituloPruebas finds it playing in ghost vision and stopped
        // after vision is switched off.
        sonidoSimple.AddComponent<AudioSource>().Play();
        sonidoSimple.AddComponent<SonidoSimple>();

        var pausa = Objeto("BotonesPausa").AddComponent<BotonesPausa>();
        pausa.cartelPausa = Inactivo(Texto("CartelPausa", "PAUSA", "PAUSED"));
        // Pausa is a top-level button. Reanudar is a child of the inactive pause poster, so it
        // starts hidden along with that poster.
        Boton("Pausa", "PAUSA", "PAUSE", () => pausa.Pausar());
        Boton("Reanudar", "REANUDAR", "RESUME", () => pausa.Reanudar(), pausa.cartelPausa.transform);
        // The sensitivity panel starts inactive, and Ajustes flips it with SetActive(!activeSelf),
        // so each touch opens or closes it. Its Deslizador child is the Slider that Programa's
        // tocar can set to a number.
        GameObject ajustes = Inactivo(Texto("Sensibilidad", "SENSIBILIDAD", "SENSITIVITY"));
        ajustes.AddComponent<Sensibilidad>();
        Objeto("Deslizador", Vector3.zero, ajustes.transform).AddComponent<Slider>();
        Boton("Ajustes", "AJUSTES", "SETTINGS", () => ajustes.SetActive(!ajustes.activeSelf));
    }

    /// <summary>
    /// SetParent runs before localPosition, so posicion is relative to padre; with no padre it is a
    /// world position. The default posicion is the origin.
    /// </summary>
    static GameObject Objeto(string nombre, Vector3 posicion = default, Transform padre = null)
    {
        var objeto = new GameObject(nombre);
        objeto.transform.SetParent(padre);
        objeto.transform.localPosition = posicion;
        return objeto;
    }

    /// <summary>
    /// Returns the same object, so a freshly built one can be deactivated inside an assignment.
    /// </summary>
    static GameObject Inactivo(GameObject objeto)
    {
        objeto.SetActive(false);
        return objeto;
    }

    /// <summary>
    /// Each call adds a new BoxCollider, so calling it twice, as NuevaPuerta does, leaves the
    /// object with two colliders. centro defaults to the object's origin.
    /// </summary>
    static BoxCollider Caja(GameObject objeto, Vector3 tamaño, bool disparador = false, Vector3 centro = default)
    {
        var caja = objeto.AddComponent<BoxCollider>();
        caja.size = tamaño;
        caja.isTrigger = disparador;
        caja.center = centro;
        return caja;
    }

    /// <summary>A Text on screen, or with malla a TextMesh in the world, in both languages.</summary>
    static GameObject Texto(string nombre, string español, string ingles, Transform padre = null, bool malla = false)
    {
        // Every text is made at its parent's origin; callers that need it elsewhere, such as
        // BotonFisico, move it afterwards.
        GameObject objeto = Objeto(nombre, Vector3.zero, padre);
        if (malla)
            objeto.AddComponent<TextMesh>();
        else
            objeto.AddComponent<Text>();
        var traductor = objeto.AddComponent<TextoTraductor>();
        traductor.tipo = malla ? TextoTraductor.Tipo.TextMesh : TextoTraductor.Tipo.TextoCanvas;
        traductor.TextoEspañol = español;
        traductor.TextoIngles = ingles;
        // MenuPruebas expects these sizes on a TextMesh after each language is applied: 32 for
        // Spanish and 36 for English.
        traductor.tamaño_Esp = 32;
        traductor.tamaño_Ing = 36;
        return objeto;
    }

    static GameObject Boton(string nombre, string español, string ingles, Action accion, Transform padre = null)
    {
        // The indexer overwrites, so a second button with the same name in one scene replaces the
        // first one's action. No collider or handler is added, so the button is touched only
        // through this entry.
        Botones[nombre] = accion;
        return Texto(nombre, español, ingles, padre);
    }

    static GameObject BotonFisico(string nombre, string español, string ingles, float x, BotonesFisicos.TipoDeBoton tipo)
    {
        // The button is made as a parentless TextMesh and then placed at z -5, five units ahead of
        // the menu camera's z -10. Its 3 by 1.5 by 0.5 box is what Programa's clic aims at.
        GameObject boton = Texto(nombre, español, ingles, null, true);
        boton.transform.localPosition = new Vector3(x, 1, -5);
        Caja(boton, new Vector3(3, 1.5f, 0.5f));
        boton.AddComponent<BotonesFisicos>().tipoDeBoton = tipo;
        return boton;
    }

    static ZonaDeAparicion NuevaZona(string nombre, float x, ZonaDeAparicion.Ubicacion ubicacion, Transform jugador)
    {
        // The zone is placed relative to the player: at x -2 or 2, one unit ahead, at the player's
        // origin height. The Niña_Grupo made next is the zone's first child, which CapituloPruebas
        // checks during a scare.
        GameObject zona = Objeto(nombre, new Vector3(x, 0, 1), jugador);
        Caja(zona, new Vector3(0.5f, 0.5f, 0.5f), true);
        Objeto("Niña_Grupo", Vector3.zero, zona.transform);
        var aparicion = zona.AddComponent<ZonaDeAparicion>();
        aparicion.ubicacion = ubicacion;
        return aparicion;
    }

    /// <summary>A click box at the door, its zone (tag Puerta) in front, and a spot named Frente+name in the zone.</summary>
    static Puerta NuevaPuerta(string nombre, float x, Puerta.TipoDePuerta tipo)
    {
        // Example for x 10: the solid box is 1.2 by 2 by 0.2 at the door. The 3 by 2 by 3 trigger
        // is centred 2.5 toward -z, so it covers x 8.5 to 11.5 and z -4 to -1. Its centre, (10,
        // 0.71, -2.5), is the Frente spot.
        GameObject puerta = Objeto(nombre, new Vector3(x, 0.71f, 0));
        puerta.tag = "Puerta";
        Caja(puerta, new Vector3(1.2f, 2, 0.2f));
        Caja(puerta, new Vector3(3, 2, 3), true, new Vector3(0, 0, -2.5f));
        puerta.AddComponent<Animator>();
        Texto("Indicador", "NECESITO UNA LLAVE", "I NEED A KEY", puerta.transform, true).AddComponent<Indicador>();
        // The Frente spot is a top-level object in world space, not a child of the door, so a
        // command such as ir FrentePuerta reaches it by name.
        Objeto("Frente" + nombre, new Vector3(x, 0.71f, -2.5f));
        var componente = puerta.AddComponent<Puerta>();
        componente.tipo = tipo;
        return componente;
    }
}
