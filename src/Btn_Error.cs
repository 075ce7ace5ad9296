/*
 * A button handler whose quiteGame method closes the running application.
 */
using UnityEngine;

public class Btn_Error : MonoBehaviour {

    public void quiteGame() 
    {
        Application.Quit();
    }
}
