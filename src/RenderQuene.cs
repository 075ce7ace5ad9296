/*
 * Sets the renderer's material render queue on Start, to 2000 unless the inspector gives another
 * value.
 */
using UnityEngine;

public class RenderQuene : MonoBehaviour
{
    public RenderQuene()
    {
        m_renderQueue = 2000;
    }
    public int m_renderQueue;
	// Use this for initialization
	void Start ()
    {
        renderer.material.renderQueue = m_renderQueue;
	
	}

}
