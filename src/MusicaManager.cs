/*
 * Keeps one menu-music AudioSource alive across scene loads. Each frame it starts or stops that
 * source based on the loaded scene name and MenuManager.menuManager.musica.
 */
using UnityEngine;
using CnControls;

public class MusicaManager : MonoBehaviour
{
    // singleton
    public static MusicaManager musicaManager;

    AudioSource musicaMenu;


    void Awake()
    {
        // grant this object singleton status
        if ((musicaManager != null) && (musicaManager != this))
        {
            Destroy(gameObject);
            return;
        }
        musicaManager = this;
        DontDestroyOnLoad(gameObject);
    }

    // Use this for initialization
    void Start()
    {


        musicaMenu = GetComponent<AudioSource>();

        if (MenuManager.menuManager.musica) {
		
			musicaMenu.PlayDelayed (1f);
		}
    }

    // Update is called once per frame
    void Update()
    {

		// Music is silenced in the three match scenes. Elsewhere, the isPlaying check keeps Play
		// from restarting the track every frame.
		if (Application.loadedLevelName == "2Jugadores" || Application.loadedLevelName == "Multiplayer" || Application.loadedLevelName == "1Jugador") {
			musicaMenu.Stop ();
		} else {
			if (!MenuManager.menuManager.musica) {
				musicaMenu.Stop ();
			} else {
				if (!musicaMenu.isPlaying) {
					musicaMenu.Play ();
				}
			}
		}
				

				
	

    }
  

  
    

}
