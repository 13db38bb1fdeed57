/*
 * Drives the main menu from the keyboard. It keeps a highlighted top-level entry plus three
 * submenu cursors and turns arrow and Enter presses into submit events on the matching UI buttons.
 * Each frame menuStatus is first copied from the OnClick component on the same object, so a move
 * made here lasts only if the submitted button's handler updates OnClick.menustatus. levelStatus,
 * optionsStatus and quitStatus are owned here. The marker images are set from them near the top of
 * Update, before this frame's arrow keys are read.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class KeyMenu : MonoBehaviour {

    public GameObject levelmanager;
    /// <summary>
    /// Overwritten from OnClick.menustatus at the start of every Update; ImageChange maps 0 to 4 to
    /// buttonGameStart, buttonOptions, buttonHighscores, buttonCredits and buttonQuit.
    /// </summary>
    public int menuStatus;
    /// <summary>
    /// 0 while the level list is closed, otherwise the highlighted level 1 to 5, wrapping at both
    /// ends.
    /// </summary>
    public int levelStatus;
    /// <summary>
    /// 0 while the options list is closed, otherwise the highlighted entry 1 to 3, wrapping at both
    /// ends.
    /// </summary>
    public int optionsStatus;
    /// <summary>
    /// 0 while the quit prompt is closed, 1 for yesButton, 2 for noButton (see QuitConfirmation).
    /// </summary>
    public int quitStatus;
    public Button buttonGameStart;
    public Button buttonOptions;
    public Button buttonHighscores;
    public Button buttonCredits;
    public Button buttonQuit;
    /// <summary>
    /// button1 to button5 are submitted for levels by StartLevel; OptionChange also reuses button1
    /// to button3 for the three options entries.
    /// </summary>
    public Button button1;
    public Button button2;
    public Button button3;
    public Button button4;
    public Button button5;
    public Button yesButton;    
    public Button noButton;
    /// <summary>
    /// anvisierung1 to anvisierung5 mark the current level entry, with 1 to 3 also marking the
    /// options entries; anvisierung6 and anvisierung7 mark the two quit choices.
    /// </summary>
    public RawImage anvisierung1;
    public RawImage anvisierung2;
    public RawImage anvisierung3;
    public RawImage anvisierung4;
    public RawImage anvisierung5;
    public RawImage anvisierung6;
    public RawImage anvisierung7;
    /// <summary>
    /// preAnvisierung1 to preAnvisierung3 stay visible while the level, options or quit submenu is
    /// open.
    /// </summary>
    public RawImage preAnvisierung1;
    public RawImage preAnvisierung2;
    public RawImage preAnvisierung3;

    /// <summary>
    /// One event data object, built from EventSystem.current when this component is constructed,
    /// reused for every submitted event.
    /// </summary>
    PointerEventData clickButton = new PointerEventData(EventSystem.current);



	void Start () {
        
	}
	
	void Update () {
        
        // This discards an arrow-key move from last frame unless OnClick.menustatus was changed in
        // the meantime.
        menuStatus = GetComponent<OnClick>().menustatus;

        // Activating an already open submenu is checked before the opening logic at the end of
        // Update, so the key that opens a submenu does not also submit its first entry in the same
        // frame.
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown("enter") || Input.GetKeyDown("right"))
        {
        if (levelStatus > 0)
        {
           StartLevel();
        }

        if (optionsStatus > 0)
        {
            OptionChange();
        }
        }

        // Right is left out here because on the quit prompt it moves the cursor from the first
        // choice to the second (below) instead of confirming.
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown("enter"))
        {
            if (quitStatus > 0)
            {
                QuitConfirmation();
            }
        }

        if (Input.GetKeyDown("right") && quitStatus == 1)
        {
            quitStatus = 2;
        }
        
        // && binds tighter than ||, so this is three pairs: a submenu cursor at 0 while its own
        // top entry is current hides every submenu indicator.
        if (levelStatus == 0 && menuStatus == 0 || optionsStatus == 0 && menuStatus == 1 || quitStatus == 0 && menuStatus == 4)
        {
            preAnvisierung1.enabled = false;
            preAnvisierung2.enabled = false;
            preAnvisierung3.enabled = false;
        }

        // Leaving a top entry closes its submenu and clears all markers; levelStatus belongs to
        // entry 0, optionsStatus to 1 and quitStatus to 4.
        if (levelStatus > 0 && menuStatus > 0)
        {
            AllAnviDisabled();
            levelStatus = 0;
        }

        if (optionsStatus > 0 && menuStatus != 1)
        {
            AllAnviDisabled();
            optionsStatus = 0;
        }

        if (quitStatus > 0 && menuStatus != 4)
        {
            AllAnviDisabled();
            quitStatus = 0;
        }

        // Markers are also cleared on every frame in which the current entry's submenu is closed.
        if(levelStatus == 0 && menuStatus == 0)
        {
            AllAnviDisabled();
        }

        if (optionsStatus == 0 && menuStatus == 1)
        {
            AllAnviDisabled();
        }

        if (quitStatus == 0 && menuStatus == 4)
        {
            AllAnviDisabled();
        }

        // Each branch switches off only the neighbouring markers that a single step or wrap could
        // leave on. For example, Down from level 5 to 1 clears anvisierung5 here, and options 3 to
        // 1 clears anvisierung3.
        if (levelStatus == 1 && menuStatus == 0 || optionsStatus == 1 && menuStatus == 1)
        {
            anvisierung3.enabled = false;
            anvisierung2.enabled = false;
            anvisierung1.enabled = true;
            anvisierung5.enabled = false;
        }

        else if (levelStatus == 2 && menuStatus == 0 || optionsStatus == 2 && menuStatus == 1)
        {
            anvisierung3.enabled = false;
            anvisierung2.enabled = true;
            anvisierung1.enabled = false;
        }

        else if (levelStatus == 3 && menuStatus == 0 || optionsStatus == 3 && menuStatus == 1)
        {
            anvisierung4.enabled = false;
            anvisierung3.enabled = true;
            anvisierung2.enabled = false;
            anvisierung1.enabled = false;
        }

        else if (levelStatus == 4 && menuStatus == 0)
        {
            anvisierung5.enabled = false;
            anvisierung4.enabled = true;
            anvisierung3.enabled = false;
        }

        else if (levelStatus == 5 && menuStatus == 0)
        {
            // Clears anvisierung1 for the Up wrap from level 1 to 5.
            anvisierung1.enabled = false;
            anvisierung5.enabled = true;
            anvisierung4.enabled = false;
        }

        else if (quitStatus == 1 && menuStatus == 4)
        {
            anvisierung6.enabled = true;
            anvisierung7.enabled = false;
        }

        else if (quitStatus == 2 && menuStatus == 4)
        {
            anvisierung7.enabled = true;
            anvisierung6.enabled = false;
        }

        

       
        // Up moves the open submenu's cursor, wrapping 1 to 5 for levels and 1 to 3 for options;
        // otherwise it moves the top entry, wrapping 0 to 4, which includes the case where the
        // quit prompt is open.
        if (Input.GetKeyDown("up"))
        {    
            if (menuStatus == 0 && levelStatus > 0)
            {
                if (levelStatus == 1)
                {
                    levelStatus = 5;
                }

                else
                {
                    levelStatus = levelStatus - 1;
                }
            }
            else if (menuStatus == 1 && optionsStatus > 0)
            {
                if (optionsStatus == 1)
                {
                    optionsStatus = 3;
                }

                else
                {
                    optionsStatus = optionsStatus - 1;
                }
            }
            else if (menuStatus == 0)
            {
                menuStatus = 4;
            }
            else
            {
                menuStatus = menuStatus - 1;
            }

            // Submits the top-level button for the current menuStatus; this also runs when only a
            // submenu cursor moved.
            ImageChange();
        }





        // Mirror of Up: level 5 wraps to 1, option 3 to 1, top entry 4 to 0.
        if (Input.GetKeyDown("down"))
        {
            if (menuStatus == 0 && levelStatus > 0)
            {
                if (levelStatus == 5)
                {
                    levelStatus = 1;
                }

                else
                {
                    levelStatus = levelStatus + 1;
                }
            }
            else if (menuStatus == 1 && optionsStatus > 0)
            {
                if (optionsStatus == 3)
                {
                    optionsStatus = 1;
                }

                else
                {
                    optionsStatus = optionsStatus + 1;
                }
            }
            else if (menuStatus == 4)
            {
                menuStatus = 0;
            }

            else
            {
                menuStatus = menuStatus + 1;
            }

            ImageChange();
        }

        // Left closes the level or options list; on the quit prompt it moves from the second
        // choice to the first, and from the first it closes the prompt.
        if (Input.GetKeyDown("left"))
        {
            if (menuStatus == 0)
            {
                levelStatus = 0;
                preAnvisierung1.enabled = false;
            }

            if (menuStatus == 1)
            {
                optionsStatus = 0;
                preAnvisierung2.enabled = false;
            }

            if(menuStatus == 4 && quitStatus == 2)
            {
                quitStatus = 1;
            }         

            else if (quitStatus == 1)
            {
                quitStatus = 0;
                preAnvisierung3.enabled = false;
            }

            

            ImageChange();
        }


        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown("enter") || Input.GetKeyDown("right"))
        {
           // Opens a submenu only when none is open, with its cursor on the first entry; entry 0
           // or 1 opens on Return, enter or Right, and entry 4 opens the quit prompt the same way
           // through the two checks below.
           if(levelStatus == 0 && optionsStatus == 0 && quitStatus == 0)
           {
                if (menuStatus == 0)
                {
                    levelStatus = 1;
                    anvisierung1.enabled = true;
                    preAnvisierung1.enabled = true;
                }
                
                if (menuStatus == 1)
                {
                    optionsStatus = 1;
                    preAnvisierung2.enabled = true;
                    anvisierung1.enabled = true;
                }
                
                if(Input.GetKeyDown("right") && menuStatus == 4 && quitStatus == 0)
                {
                    quitStatus = 1;
                    preAnvisierung3.enabled = true;
                }

                if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown("enter"))
                {
                    if (menuStatus == 4 && quitStatus == 0)
                    {
                        quitStatus = 1;
                        preAnvisierung3.enabled = true;
                    }
                }


                ImageChange();
           }
        }

              
	}

    /// <summary>
    /// Sends a submit event to the top-level button for menuStatus 0 to 4; any other value sends
    /// nothing.
    /// </summary>
    void ImageChange()
    {
        if(menuStatus == 0)
        {
            ExecuteEvents.Execute(buttonGameStart.gameObject, clickButton, ExecuteEvents.submitHandler);
        }

        else if (menuStatus == 1)
        {
            ExecuteEvents.Execute(buttonOptions.gameObject, clickButton, ExecuteEvents.submitHandler);
        }

        else if (menuStatus == 2)
        {
            ExecuteEvents.Execute(buttonHighscores.gameObject, clickButton, ExecuteEvents.submitHandler);
        }

        else if (menuStatus == 3)
        {
            ExecuteEvents.Execute(buttonCredits.gameObject, clickButton, ExecuteEvents.submitHandler);
        }

        else if (menuStatus == 4)
        {
            ExecuteEvents.Execute(buttonQuit.gameObject, clickButton, ExecuteEvents.submitHandler);
        }
    }

     /// <summary>
     /// Submits button1 to button5 for levelStatus 1 to 5; 0 submits nothing.
     /// </summary>
     void StartLevel()
    {
        if (levelStatus == 1)
        {
            ExecuteEvents.Execute(button1.gameObject, clickButton, ExecuteEvents.submitHandler);
        }

        else if(levelStatus == 2)
        {
            ExecuteEvents.Execute(button2.gameObject, clickButton, ExecuteEvents.submitHandler);
        }

        else if (levelStatus == 3)
        {
            ExecuteEvents.Execute(button3.gameObject, clickButton, ExecuteEvents.submitHandler);
        }

        else if (levelStatus == 4)
        {
            ExecuteEvents.Execute(button4.gameObject, clickButton, ExecuteEvents.submitHandler);
        }

        else if (levelStatus == 5)
        {
            ExecuteEvents.Execute(button5.gameObject, clickButton, ExecuteEvents.submitHandler);
        }
    }

    /// <summary>
    /// Submits button1 to button3 for optionsStatus 1 to 3, the same buttons StartLevel uses for
    /// levels 1 to 3.
    /// </summary>
    void OptionChange()
    {
        if (optionsStatus == 1)
        {
            ExecuteEvents.Execute(button1.gameObject, clickButton, ExecuteEvents.submitHandler);
        }

        else if (optionsStatus == 2)
        {
            ExecuteEvents.Execute(button2.gameObject, clickButton, ExecuteEvents.submitHandler);
        }

        else if (optionsStatus == 3)
        {
            ExecuteEvents.Execute(button3.gameObject, clickButton, ExecuteEvents.submitHandler);
        }
    }

    void QuitConfirmation()
    {
        if (quitStatus == 1)
        {
            ExecuteEvents.Execute(yesButton.gameObject, clickButton, ExecuteEvents.submitHandler);
        }

        else if (quitStatus == 2)
        {
            ExecuteEvents.Execute(noButton.gameObject, clickButton, ExecuteEvents.submitHandler);
        }
    }

    /// <summary>
    /// Hides all seven marker images; the preAnvisierung images are handled separately at each call
    /// site.
    /// </summary>
    void AllAnviDisabled()
    {
        anvisierung1.enabled = false;
        anvisierung2.enabled = false;
        anvisierung3.enabled = false;
        anvisierung4.enabled = false;
        anvisierung5.enabled = false;
        anvisierung6.enabled = false;
        anvisierung7.enabled = false;
    }
}
