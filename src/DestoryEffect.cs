using UnityEngine;

/// <summary>
/// Destroys this object m_DestoryTime seconds after it starts.
/// </summary>
public class DestoryEffect : MonoBehaviour {
    public float m_DestoryTime = 1f;
	// Use this for initialization
	void Start ()
    {
        Destroy(gameObject, m_DestoryTime);
	}

}
