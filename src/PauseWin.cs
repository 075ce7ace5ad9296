/*
 * Stores a static reference to itself on Awake and can hide its own game object.
 */
using UnityEngine;

public class PauseWin : MonoBehaviour {

    public static PauseWin Instance;
    void Awake()
    {
        Instance = this;
    }
    void _Return()
    {
        gameObject.SetActive(false);
    }
    void _musicOn()
    {

    }
}
