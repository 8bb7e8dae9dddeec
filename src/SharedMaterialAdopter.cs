/*
 * Makes this sprite render with its parent sprite's material at startup.
 */
using UnityEngine;

public class SharedMaterialAdopter : MonoBehaviour
{
    private void Start()
    {
        // Reading the parent's material gives the parent its own instance, which this renderer
        // then shares.
        GetComponent<SpriteRenderer>().sharedMaterial = transform.parent.GetComponent<SpriteRenderer>().material;
    }
}
