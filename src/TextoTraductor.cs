/*
 * Sets either a UI Text or a TextMesh, chosen by tipo, to the Spanish or English string and font
 * size assigned in the inspector. The text is applied on every enable, and again when
 * ManagerIdioma calls InicializarTexto after a language change.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextoTraductor : MonoBehaviour
{
    public enum Tipo
    {
        TextoCanvas,
        TextMesh
    }
    public Tipo tipo;

    private Text texto;
    private TextMesh textMesh;

    [TextArea(3,10)]
    public string TextoEspañol;
    public int tamaño_Esp;
    [TextArea(3,10)]
    public string TextoIngles;
    public int tamaño_Ing;

    private void Awake()
    {
        // Both lookups run, but only the component that matches tipo is used, so the other one may
        // be absent.
        texto = GetComponent<Text>();
        textMesh = GetComponent<TextMesh>();
    }

    private void OnEnable()
    {
        InicializarTexto();
    }

    public void InicializarTexto()
    {
        switch (tipo)
        {
            case Tipo.TextoCanvas:
                if (ManagerIdioma.idioma == "español")
                {
                    texto.text = TextoEspañol;
                    texto.fontSize = tamaño_Esp;
                }
                else
                {
                    // Any value other than "español" falls back to English, including an unset
                    // language.
                    texto.text = TextoIngles;
                    texto.fontSize = tamaño_Ing;
                }
                break;
            case Tipo.TextMesh:
                if (ManagerIdioma.idioma == "español")
                {
                    textMesh.text = TextoEspañol;
                    textMesh.fontSize = tamaño_Esp;
                }
                else
                {
                    textMesh.text = TextoIngles;
                    textMesh.fontSize = tamaño_Ing;
                }
                break;
        }
    }
}
