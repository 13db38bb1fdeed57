/*
 * Holds the handlers for the menu and level-end buttons; menustatus records the active top-level
 * page so the shared Button1 to Button5 handlers act per page. On page 0 the numbered buttons load
 * Level1 to Level5 unless the matching CloseLevels object is active, and on page 1 Button1 to
 * Button3 toggle Music, Geräusche and Multiplayer between AN and AUS. Settings, highscore strings
 * and the current level number live in PlayerPrefs, which Start seeds and other scripts such as
 * CollisionFireObject read. Restart, Menu and NextLevel act only once levelmanager's GameOver
 * reports gameOver, and each button handler first calls ButtonSound.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnClick : MonoBehaviour {

    public GameObject levelmanager;
    public GameObject mainCamera;
    

    /*
     * AKTUELLE MENUSTATUS:
     * 
     * 0 = Menu
     * 1 = Options
     * 2 = Highscores
     * 3 = Credits
     * 4 = Quit
    */

    public int menustatus;
    /// <summary>
    /// The three toggler texts double as the setting state: Button1 to Button3 flip the text and
    /// then write it back to PlayerPrefs.
    /// </summary>
    public Text multiplayerToggler;
    public Text musikToggler;
    public Text geräuscheToggler;
    /// <summary>
    /// highscorelvl1 to highscorelvl5 show the Highscore1 to Highscore5 strings and are visible
    /// only on page 2.
    /// </summary>
    public Text highscorelvl1;
    public Text highscorelvl2;
    public Text highscorelvl3;
    public Text highscorelvl4;
    public Text highscorelvl5;
    /// <summary>
    /// Enabled when a locked level button is pressed.
    /// </summary>
    public RawImage closeInfo;
    public RawImage menuImage;

    /// <summary>
    /// Looked up again with GetComponent on each ButtonSound call.
    /// </summary>
    private AudioSource audioPlay;

    /// <summary>
    /// Writes only keys that are absent, so values saved earlier are kept; the fallbacks in
    /// menuStatus2 match these defaults.
    /// </summary>
    public void Start()
    {
        
        if(!PlayerPrefs.HasKey("Multiplayer"))
        {
            PlayerPrefs.SetString("Multiplayer", "AUS");
        }

        if (!PlayerPrefs.HasKey("Music"))
        {
            PlayerPrefs.SetString("Music", "AN");
        }

        if (!PlayerPrefs.HasKey("Geräusche"))
        {
            PlayerPrefs.SetString("Geräusche", "AN");
        }
    }

    /// <summary>
    /// menuStatusN sets menustatus to N minus 1 and enables only the texts of that page; this one
    /// is page 0 and hides all of them.
    /// </summary>
    public void menuStatus1()
    {
        ButtonSound();
        menustatus = 0;
        multiplayerToggler.enabled = false;
        musikToggler.enabled = false;
        geräuscheToggler.enabled = false;
        highscorelvl1.enabled = false;
        highscorelvl2.enabled = false;
        highscorelvl3.enabled = false;
        highscorelvl4.enabled = false;
        highscorelvl5.enabled = false;
    }
    

    public void menuStatus2()
    {
        ButtonSound();
        menustatus = 1;

        multiplayerToggler.enabled = true;
        musikToggler.enabled = true;
        geräuscheToggler.enabled = true;

        // The HasKey fallbacks repeat the Start defaults for the case where a key is missing.
        if (!PlayerPrefs.HasKey("Multiplayer"))
        {
            multiplayerToggler.text = "AUS";
        }
        else
        {
            multiplayerToggler.text = PlayerPrefs.GetString("Multiplayer");
        }

        if (!PlayerPrefs.HasKey("Music"))
        {
            musikToggler.text = "AN";
        }
        else
        {
            musikToggler.text = PlayerPrefs.GetString("Music");
        }

        if (!PlayerPrefs.HasKey("Geräusche"))
        {
            geräuscheToggler.text = "AN";
        }
        else
        {
            geräuscheToggler.text = PlayerPrefs.GetString("Geräusche");
        }

        highscorelvl1.enabled = false;
        highscorelvl2.enabled = false;
        highscorelvl3.enabled = false;
        highscorelvl4.enabled = false;
        highscorelvl5.enabled = false;
    }

    public void menuStatus3()
    {
        ButtonSound();
        menustatus = 2;
        multiplayerToggler.enabled = false;
        musikToggler.enabled = false;
        geräuscheToggler.enabled = false;

        highscorelvl1.enabled = true;
        highscorelvl2.enabled = true;
        highscorelvl3.enabled = true;
        highscorelvl4.enabled = true;
        highscorelvl5.enabled = true;

        // A missing highscore is shown as a zero placeholder time.
        if (!PlayerPrefs.HasKey("Highscore1"))
        {
            highscorelvl1.text = "00h:00m:00s:000ms";
        }
        else
        {
            highscorelvl1.text = PlayerPrefs.GetString("Highscore1");
        }
        if (!PlayerPrefs.HasKey("Highscore2"))
        {
            highscorelvl2.text = "00h:00m:00s:000ms";
        }
        else
        {
            highscorelvl2.text = PlayerPrefs.GetString("Highscore2");
        }
        if (!PlayerPrefs.HasKey("Highscore3"))
        {
            highscorelvl3.text = "00h:00m:00s:000ms";
        }
        else
        {
            highscorelvl3.text = PlayerPrefs.GetString("Highscore3");
        }
        if (!PlayerPrefs.HasKey("Highscore4"))
        {
            highscorelvl4.text = "00h:00m:00s:000ms";
        }
        else
        {
            highscorelvl4.text = PlayerPrefs.GetString("Highscore4");
        }
        if (!PlayerPrefs.HasKey("Highscore5"))
        {
            highscorelvl5.text = "00h:00m:00s:000ms";
        }
        else
        {
            highscorelvl5.text = PlayerPrefs.GetString("Highscore5");
        }
    }

    public void menuStatus4() {
        ButtonSound();
        menustatus = 3;
        multiplayerToggler.enabled = false;
        musikToggler.enabled = false;
        geräuscheToggler.enabled = false;
        highscorelvl1.enabled = false;
        highscorelvl2.enabled = false;
        highscorelvl3.enabled = false;
        highscorelvl4.enabled = false;
        highscorelvl5.enabled = false;
    }

    /// <summary>
    /// Quit page; QuitGame acts only while menustatus is 4.
    /// </summary>
    public void menuStatus5()
    {
        ButtonSound();
        menustatus = 4;
        multiplayerToggler.enabled = false;
        musikToggler.enabled = false;
        geräuscheToggler.enabled = false;
        highscorelvl1.enabled = false;
        highscorelvl2.enabled = false;
        highscorelvl3.enabled = false;
        highscorelvl4.enabled = false;
        highscorelvl5.enabled = false;
    }

    /// <summary>
    /// On page 0 loads Level1; on page 1 toggles music. Any text other than AUS becomes AUS, so AN
    /// becomes AUS and AUS becomes AN.
    /// </summary>
    public void Button1()
    {
        ButtonSound();

        if (menustatus == 0)
        {
            Application.LoadLevel("Level1");
            // Runs even though it follows the load call, because Application.LoadLevel returns to
            // this method.
            PlayerPrefs.SetInt("Level", 1);
        }

        if(menustatus == 1)
        {
            if (musikToggler.text == "AUS")
            {
                musikToggler.text = "AN";
            }

            else
            {
                musikToggler.text = "AUS";
            }

            PlayerPrefs.SetString("Music", musikToggler.text);
        }             
    }

	public void Button2()
    {
        ButtonSound();

        // The lock branch does not test menustatus, so closeInfo is enabled whenever closeLevel2
        // is active in the hierarchy, on any page.
        if (menustatus == 0 && !GetComponent<CloseLevels>().closeLevel2.activeInHierarchy)
        {
            Application.LoadLevel("Level2");
            PlayerPrefs.SetInt("Level", 2);
        }
        else if (GetComponent<CloseLevels>().closeLevel2.activeInHierarchy)
        {
            closeInfo.enabled = true;
        }

        if (menustatus == 1)
        {
            if (geräuscheToggler.text == "AUS")
            {
                geräuscheToggler.text = "AN";
            }

            else
            {
                geräuscheToggler.text = "AUS";
            }

            // Saved at once, so ButtonSound and CollisionFireObject see the new value on their
            // next read.
            PlayerPrefs.SetString("Geräusche", geräuscheToggler.text);
        }
    }

    public void Button3()
    {
        ButtonSound();

        if (menustatus == 0 && !GetComponent<CloseLevels>().closeLevel3.activeInHierarchy)
        {
            Application.LoadLevel("Level3");
            PlayerPrefs.SetInt("Level", 3);
        }
        else if (GetComponent<CloseLevels>().closeLevel3.activeInHierarchy)
        {
            closeInfo.enabled = true;
        }

        if (menustatus == 1)
        {
            if (multiplayerToggler.text == "AUS")
            {
                multiplayerToggler.text = "AN";
            }

            else
            {
                multiplayerToggler.text = "AUS";
            }

            PlayerPrefs.SetString("Multiplayer", multiplayerToggler.text);
        }     
    }

    /// <summary>
    /// Button4 and Button5 only load levels; on page 1 they do nothing but play the sound.
    /// </summary>
    public void Button4()
    {
        ButtonSound();
        
        if (menustatus == 0 && !GetComponent<CloseLevels>().closeLevel4.activeInHierarchy)
        {
            Application.LoadLevel("Level4");
            PlayerPrefs.SetInt("Level", 4);
        }
        else if (GetComponent<CloseLevels>().closeLevel4.activeInHierarchy)
        {
            closeInfo.enabled = true;
        }
    }

    public void Button5()
    {
        ButtonSound();

        if (menustatus == 0 && !GetComponent<CloseLevels>().closeLevel5.activeInHierarchy)
        {
            Application.LoadLevel("Level5");
            PlayerPrefs.SetInt("Level", 5);
        }
        else if (GetComponent<CloseLevels>().closeLevel5.activeInHierarchy)
        {
            closeInfo.enabled = true;
        }
    }

    public void QuitGame()
    {
        ButtonSound();

        // Quits only from the quit page; Application.Quit has no effect inside the Unity editor.
        if (menustatus == 4)
        {
            print("Application beendet");
            Application.Quit();
        }
    }

    /// <summary>
    /// Declining the quit prompt returns to page 0; KeyMenu then resets its quit cursor on its next
    /// Update because menuStatus is no longer 4.
    /// </summary>
    public void NoButton()
    {
        ButtonSound();
        menustatus = 0;
        
    }

    public void Restart()
    {
        ButtonSound();

        // Reloads the current scene by build index, but only after GameOver.gameOver is set.
        if(levelmanager.GetComponent<GameOver>().gameOver == true)
        {
            Application.LoadLevel(Application.loadedLevel);
        }
    }

    public void Menu()
    {
        ButtonSound();

        if (levelmanager.GetComponent<GameOver>().gameOver == true)
        {
            Application.LoadLevel("Game");            
        }
    }

    public void NextLevel()
    {
        ButtonSound();

        // Blocked while the closeNextLevel object of mainCamera's CloseNextLevel is active. Both
        // the stored Level number and the scene build index go up by one (for example Level 2
        // becomes 3), so they stay in step only if scenes are ordered by level in the build.
        if (levelmanager.GetComponent<GameOver>().gameOver == true && !mainCamera.GetComponent<CloseNextLevel>().closeNextLevel.activeInHierarchy)
        {
            PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
            Application.LoadLevel(Application.loadedLevel + 1);
        }
    }
    

    public void Back()
    {
        ButtonSound();
        // Loads the Game scene without the gameOver check that Menu uses.
        Application.LoadLevel("Game");
    }

    /// <summary>
    /// Plays this object's AudioSource only when the Geräusche preference is exactly AN.
    /// </summary>
    public void ButtonSound()
    {
        if(PlayerPrefs.GetString("Geräusche") == "AN")
        {
            audioPlay = GetComponent<AudioSource>();
            audioPlay.Play();
        }       
    }
}
