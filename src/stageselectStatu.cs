/*
 * Defines an empty OnDisable handler and nothing else.
 */
using UnityEngine;

public class stageselectStatu : MonoBehaviour {
    void OnDisable()
    {
    }
}
