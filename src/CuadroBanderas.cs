/*
 * Hides this panel once a language is stored; otherwise sets its CanvasGroup fully opaque.
 */
using UnityEngine;

public class CuadroBanderas : MonoBehaviour
{
    private void Start()
    {
        if(ManagerIdioma.idioma != string.Empty)
        {
            gameObject.SetActive(false);
        }
        else
        {
            GetComponent<CanvasGroup>().alpha = 1;
        }
    }
}
