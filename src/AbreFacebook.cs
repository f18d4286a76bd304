/*
 * Opens a fixed web page in the system browser whenever click is called.
 */
using UnityEngine;

public class AbreFacebook : MonoBehaviour {

	public void click(){
		Application.OpenURL ("https://www.facebook.com/examplestudio/");
    }
}
