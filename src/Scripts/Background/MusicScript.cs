/*
 * Plays a menu theme while the game is in the main menu and alternates two in-game tracks
 * otherwise, checking GameState every frame. Start finds the "Main menu" object and its
 * MainMenuPause, which Update reads, so Update depends on Start having run. The menu and game
 * flags let each piece of music start only once per phase. isPlayGameMusic is cleared after the
 * current track has been seen playing and then stops, which makes the next frame start the other
 * track.
 */
using UnityEngine;

public class MusicScript : MonoBehaviour
{

    bool isPlayMusic = true;

    GameObject MenuObj;
    MainMenuPause eS;
    public AudioSource Menu;
    public AudioSource Music1;
    public AudioSource Music2;
    AudioSource MusicTemp;

    bool isPlayMainMenuTheme;
    bool isPlayGameMusic;
    bool isWaitEndOfSong;

    void Start()
    {
        MenuObj = GameObject.Find("Main menu");
        eS = MenuObj.GetComponent<MainMenuPause>();
    }

    void Update()
    {
        // The menu theme starts once per menu visit and only while the menu is not hidden; its
        // flag is cleared as soon as the game leaves the menu.
        if (GameState.isMainMenu() && !isPlayMainMenuTheme && !eS.getIsHided())
        {
            Menu.PlayDelayed(0.3f);
            if (MusicTemp != null)
                MusicTemp.Stop();
            isPlayMainMenuTheme = true;
        }

        if (!GameState.isMainMenu()) isPlayMainMenuTheme = false;

        if (!GameState.isMainMenu() && !isPlayGameMusic)
        {
            // The in-game track toggles on each start: null gives Music2, then Music1, then Music2
            // again.
            if (MusicTemp == null) MusicTemp = Music2;
            else if (MusicTemp == Music2) MusicTemp = Music1;
            else if (MusicTemp == Music1) MusicTemp = Music2;

            Menu.Stop();
            MusicTemp.Stop();

            MusicTemp.PlayDelayed(0.7f);
            isPlayGameMusic = true;
        }

        // MusicTemp is set here, because the block above assigns it whenever the game is outside
        // the menu.
        if (!GameState.isMainMenu() && MusicTemp.isPlaying)
            isWaitEndOfSong = true;

        // A stopped track counts as finished only after it has been seen playing, so the next
        // track is not chosen before the current one runs.
        if (!GameState.isMainMenu() && !MusicTemp.isPlaying && isWaitEndOfSong)
        {
            isWaitEndOfSong = false;
            isPlayGameMusic = false;
        }
    }


    //------------------State ON/OFF-------------------------
    public void SetMusicStatus(bool status)
    {
        // false mutes every source and true unmutes them, without stopping or restarting playback.
        if (!status)
        {
            Menu.mute = true;
            Music1.mute = true;
            Music2.mute = true;
            if (MusicTemp != null) MusicTemp.mute = true; 
        }
        if (status)
        {
            Menu.mute = false;
            Music1.mute = false;
            Music2.mute = false;
            if (MusicTemp != null) MusicTemp.mute = false; 
        }
    }
}
