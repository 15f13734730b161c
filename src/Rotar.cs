/*
 * Rotates the object 180 degrees about Y every time it is enabled, including in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Rotar : MonoBehaviour
{
    private void OnEnable()
    {
        transform.Rotate(0,180,0);  
    }
}
