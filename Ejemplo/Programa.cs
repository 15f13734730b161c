// The start: lays out the scenes, loads Menu and turns typed commands, one a line, into a player's input.
// After each command it prints the scene's name and every text on screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

public static class Programa
{
    /// <summary>
    /// Prints the first screen, then answers each line read until standard input ends, with one
    /// screen or message per line.
    /// </summary>
    public static void Main()
    {
        Iniciar();
        Console.WriteLine(Pantalla());
        string linea;
        while ((linea = Console.ReadLine()) != null)
            Console.WriteLine(Ejecutar(linea));
    }

    /// <summary>Loads Menu, as the engine does at launch.</summary>
    public static void Iniciar()
    {
        // The scene builders must be registered before LoadScene is asked for Menu.
        Escenas.Registrar();
        SceneManager.LoadScene("Menu");
        Motor.Cuadro();
    }

    public static string Ejecutar(string linea)
    {
        // Runs of spaces give no empty words. The first word is the command and the second is its
        // name or number, so esperar 2.5 runs 2.5 seconds and tocar Deslizador 0.5 sets a slider.
        // Numbers are parsed with the invariant culture, so the decimal separator is a dot.
        string[] partes = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string orden = partes.FirstOrDefault(), nombre = partes.Length > 1 ? partes[1] : null;
        if (orden == "esperar" && float.TryParse(nombre, NumberStyles.Float, CultureInfo.InvariantCulture, out float segundos))
        {
            Motor.Correr(segundos);
            return Pantalla();
        }
        if (orden == "tecla" && nombre != null)
        {
            Motor.PulsarTecla(nombre);
            Motor.Cuadro();
            return Pantalla();
        }
        // Any other command, a missing name, or an esperar whose number does not parse ends here
        // with No entiendo.
        if (orden is not ("clic" or "tocar" or "soltar" or "ir") || nombre == null)
            return "No entiendo: " + linea;
        GameObject objeto = GameObject.Find(nombre);
        if (objeto == null)
            return $"No hay {nombre} en la escena";

        switch (orden)
        {
            // Turns the first camera found to face the centre of the target's collider bounds, or
            // its position if it has no collider. It then taps the centre of the screen, which is
            // where the target now lies.
            case "clic":
                Camera camara = Object.FindObjectOfType<Camera>();
                Collider caja = objeto.GetComponent<Collider>();
                Vector3 centro = caja != null ? caja.bounds.center : objeto.transform.position;
                camara.transform.rotation = Quaternion.LookRotation(centro - camara.transform.position, Vector3.up);
                Motor.TocarPantalla(new Vector3(Camera.Ancho / 2, Camera.Alto / 2, 0));
                break;
            case "tocar":
                // Precedence: a slider with a parseable third word takes that value; otherwise
                // every pointer-down handler on the object runs; otherwise the name's
                // Escenas.Botones action runs. Only when none of these applies is a message
                // returned and no frame run.
                IPointerDownHandler[] manejadores = objeto.GetComponents<IPointerDownHandler>();
                if (partes.Length > 2 && objeto.GetComponent<Slider>() != null
                    && float.TryParse(partes[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float valor))
                    objeto.GetComponent<Slider>().value = valor;
                else if (manejadores.Length > 0)
                    Array.ForEach(manejadores, m => m.OnPointerDown(new PointerEventData()));
                else if (Escenas.Botones.TryGetValue(nombre, out Action accion))
                    accion();
                else
                    return $"{nombre} no se puede tocar";
                break;
            case "soltar":
                // If the object has no pointer-up handlers, nothing is released, but a frame still
                // runs.
                Array.ForEach(objeto.GetComponents<IPointerUpHandler>(), m => m.OnPointerUp(new PointerEventData()));
                break;
            case "ir":
                var controlador = Object.FindObjectOfType<FirstPersonController>();
                if (controlador == null)
                    return "No hay jugador en la escena";
                Vector3 destino = objeto.transform.position;
                // The player walks to the target's x and z while keeping its own height.
                controlador.Caminar(new Vector3(destino.x, controlador.transform.position.y, destino.z));
                break;
        }
        Motor.Cuadro();
        return Pantalla();
    }

    /// <summary>The scene's name and the active, non-empty Text and TextMesh, leaving out panels at alpha 0.</summary>
    public static string Pantalla()
    {
        // A component with no CanvasGroup above it gives a null alpha, which is not 0, so it is
        // kept. Texts are listed in the order FindObjectsOfType returns them.
        var textos = Object.FindObjectsOfType<Component>()
            .Where(c => c.GetComponentInParent<CanvasGroup>()?.alpha != 0)
            .Select(c => c is Text texto ? texto.text : (c as TextMesh)?.text)
            .Where(t => !string.IsNullOrEmpty(t));
        return $"[{SceneManager.GetActiveScene().name}] " + string.Join(" | ", textos);
    }
}
