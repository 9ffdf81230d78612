using UnityEngine;

public class Button : MonoBehaviour 
{
    void OnMouseDown()
    {
        // Dispatches on the clicked GameObject's name. Navigation names load scenes, and the two
        // toggles flip Options.music or Options.sound between 0 and 1.
        switch (name)
        {
            case "Home":
                // Saving before leaving keeps the settings, coins and record.
                Data.Save();
                GameControl.playMenuSound = true;
                Application.LoadLevel("Title");
                break;

            case "Play":
                Application.LoadLevel("Main");
                break;
            
            case "Credits":
                Application.LoadLevel("Credits");
                break;
            
            case "Options":
                Application.LoadLevel("Options");
                break;
            
            case "OnOffMusic":
                if (Options.sound == 1)
                {
                    // For the music toggle, the click sound depends only on the sound setting.
                    Camera.main.GetComponent<AudioSource>().PlayOneShot(Camera.main.GetComponent<MenuSound>().menuSound);
                }

                if (Options.music == 0) Options.music = 1;
                else Options.music = 0;
                
                break;
            
            case "OnOffSound":
                if (Options.sound == 0) Options.sound = 1;
                else Options.sound = 0;

                // Sound is flipped first, so the click plays only when sound has just been turned
                // on.
                if (Options.sound == 1)
                {
                    Camera.main.GetComponent<AudioSource>().PlayOneShot(Camera.main.GetComponent<MenuSound>().menuSound);
                }
                
                break;
        }
    }
}
