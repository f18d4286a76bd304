/*
 * Opens a different fixed web page in the system browser whenever click is called.
 */
using UnityEngine;

public class AbreTwitter : MonoBehaviour {

	public void click(){
		Application.OpenURL ("https://twitter.com/example_studio");
    }
}
