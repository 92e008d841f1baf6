/*
 * Runs the game scene's menu and score display with Unity's immediate-mode GUI. Start finds the
 * child objects, scales the fonts and lays out a horizontal row of square buttons from the screen
 * width, then either shows the menu or, when Move.play is already set, starts a run at once.
 * Update turns horizontal drags into a clamped scroll offset, and OnGUI adds that offset to each
 * button's x position. Choosing an input mode runs a coroutine that speeds the player up before
 * setting Move.play. During play AddScore grows a bar or updates a text label, and
 * manage_pre_death and manage_death switch to the post-death buttons.
 */
using UnityEngine;
using Soomla.Store;

public class Menu_GUI : MonoBehaviour
{
    public Texture2D[] textures;
    /// <summary>
    /// Built in Start and shared by every button that OnGUI draws.
    /// </summary>
    public static GUIStyle style = null;
    public Font gui_font;
    public static float font_ratio;
    private string new_size;
    /// <summary>
    /// Side of each square button: the screen width minus four margins, split by three, so three
    /// buttons fit across the screen.
    /// </summary>
    private int larghezza_bottone_input;
    private int margine;
    private int margine_corto;
    public static bool login;
    private static GameObject score;
    private static GameObject score_menu;
    private static GameObject avviso;
    public static int punteggio;
    public static int input_system;
    public static bool starting; // indica che la scena si sta incominciando a muovere
    public static bool end_death_animation;
    /// <summary>
    /// Left x of each of the six button slots before any scroll offset is added.
    /// </summary>
    private float[] posizioni_base = new float[6];
    private Camera player_camera;
    /// <summary>
    /// Set in Start. The static methods manage_pre_death and PurchaseComplete reach instance fields
    /// through it, so they depend on Start having run.
    /// </summary>
    public static Menu_GUI myself;

    /// <summary>
    /// inizio_drag is the x where the current drag began, drag_offset is the distance moved in that
    /// drag so far, and new_pos is the scroll already committed by earlier drags.
    /// </summary>
    private float inizio_drag = 0f;
    private float drag_offset = 0f;
    /// <summary>
    /// Scroll limits checked in Update. The death limit is set only in manage_pre_death and
    /// PurchaseComplete.
    /// </summary>
    private float margine_sup;
    private float margine_sup_death;
    private float margine_inf;
    private float original_menu_pos;
    private float new_pos;
    private float original_login_pos;
    /// <summary>
    /// Cleared once a drag moves more than 20 px, so lifting the finger after a drag does not press
    /// the button under it.
    /// </summary>
    private bool click_ok = true;
    private GameObject music_menu;

    private static GUITexture bar_back;
    private static GUITexture bar_score;
    private static GUITexture bar_best;
    private static GUITexture score_base;
    /// <summary>
    /// Geometry of the progress bar, filled in Start and reused by AddScore.
    /// </summary>
    private static float bar_x;
    private static float bar_y;
    private static float bar_w;
    private static float bar_h;

    void Start()
    {
        // Must come first, because the lines below read score, score_base, score_menu, avviso and
        // the bar textures that it assigns.
        find_objects();
        if (SecurePlayerPrefs.GetInt(Keys.no_ads) == 0)
        {
            Ad_Mob.HideTheBanner();
        }
        score.guiText.text = "Score: " + 0 + "\n" + "Best: " + SecurePlayerPrefs.GetInt(Keys.best);
        music_menu = GameObject.Find("Social_Hub");
        active_gui_score(false);
        myself = this;
        login = false;
        starting = false;
        // Move.play already true means a retry: the menu is skipped, the tilt origin is measured
        // again and the run starts without fading the music.
        if (Move.play)
        {
            Move.accelerometer_origin = new Vector2(Input.acceleration.x, Input.acceleration.y);
            start_sequence(false);
        }
        else
        {
            // -1 marks that no input mode has been chosen yet.
            input_system = -1;
            AudioManager.PlaySong(Songs.menu);
        }
        end_death_animation = false;
        // All GUI sizes scale from an 800 px wide reference, so a 1600 px screen gets a font size
        // of 40.
        font_ratio = Screen.width / 800F;
        style = new GUIStyle();
        style.fontSize = (int)(20 * font_ratio);
        style.richText = true;
        style.fontStyle = FontStyle.Bold;
        style.font = gui_font;
        style.alignment = TextAnchor.MiddleCenter;
        new_size = "<size=" + (int)(18 * font_ratio) + ">";
        margine = Screen.width / 30;
        margine_corto = margine / 2;
        // For an 800 px screen the margin is 26, the short margin is 13 and the button side is
        // (800 - 104) / 3 = 232.
        larghezza_bottone_input = (Screen.width - margine * 4) / 3;
        avviso.SetActive(false);
        score.guiText.fontSize = (int)(22 * font_ratio);
        score_base.pixelInset = new Rect(0, -12 * Screen.height / 100F, 21 * Screen.width / 100F, 12 * Screen.height / 100F);
        score_menu.transform.localPosition = new Vector3(0.5F, 1 - (Screen.height - larghezza_bottone_input) / 3.2F / Screen.height, 0);
        score_menu.SetActive(false);
        score_menu.guiText.fontSize = (int)(33 * font_ratio);
        avviso.transform.localPosition = new Vector3(0.5F, (Screen.height - larghezza_bottone_input) / 3.2F / Screen.height, 0);
        avviso.SetActive(false);
        avviso.guiText.fontSize = (int)(33 * font_ratio);
        punteggio = 0;
        // With the 800 px example the slots start at 13, 258, 503, 748, 993 and 1238.
        for (var i = 0; i < 6; i++)
        {
            posizioni_base[i] = (i + 1) * margine_corto + i * larghezza_bottone_input;
        }
        // This offset (-709 in the example) is the furthest left the row may scroll, which brings
        // the LEADERBOARD button (index 4) to the screen centre: 993 - 709 + 116 = 400.
        margine_sup = (posizioni_base[4] + larghezza_bottone_input / 2) - Screen.width / 2;
        // This offset (271 in the example) is the furthest right the row may scroll, which brings
        // the first button to the centre: 13 + 271 + 116 = 400.
        margine_inf = (Screen.width / 2) - larghezza_bottone_input / 2 - margine_corto;
        // This offset centres PLAY: 503 - 219 = 284, whose centre is 284 + 116 = 400. The login
        // offset below centres TILT in the same way.
        original_menu_pos = -posizioni_base[2] + Screen.width / 2 - larghezza_bottone_input / 2;
        original_login_pos = -posizioni_base[1] + Screen.width / 2 - larghezza_bottone_input / 2;
        new_pos = original_menu_pos;
        // The saved colour index 0 to 2 picks the button textures and text tints. Any other value
        // leaves them at their defaults.
        switch (SecurePlayerPrefs.GetInt(Keys.colore))
        {
            case 0:
                style.normal.background = textures[0];
                style.hover.background = textures[1];
                style.normal.textColor = new Color(0.7F, 1F, 0.7F);
                style.hover.textColor = new Color(1F, 1F, 0.7F);
                score_menu.guiText.color = new Color(0.7F, 1F, 0.7F);
                avviso.guiText.color = new Color(0.7F, 1F, 0.7F);
                score.guiText.color = new Color(0F, 1F, 0F);
                break;
            case 1:
                style.normal.background = textures[1];
                style.hover.background = textures[2];
                style.normal.textColor = new Color(1F, 1F, 0.7F);
                style.hover.textColor = new Color(1F, 0.7F, 0.7F);
                score_menu.guiText.color = new Color(1F, 1F, 0.7F);
                avviso.guiText.color = new Color(1F, 1F, 0.7F);
                score.guiText.color = new Color(1F, 1F, 0F);
                break;
            case 2:
                style.normal.background = textures[2];
                style.hover.background = textures[1];
                style.normal.textColor = new Color(1F, 0.7F, 0.7F);
                style.hover.textColor = new Color(1F, 1F, 0.7F);
                score_menu.guiText.color = new Color(1F, 0.7F, 0.7F);
                avviso.guiText.color = new Color(1F, 0.7F, 0.7F);
                score.guiText.color = new Color(1F, 0F, 0F);
                break;
        }
        // The bar spans the screen minus a small padding, and bar_w is the width of one point, so
        // 1000 points fill it. At 800 px the padding is 2 and one point is 0.796 px wide.
        int bar_padding = Screen.width / 400;
        bar_x = -Screen.width / 2F + bar_padding;
        bar_y = Screen.height / 2F - 3 * Screen.height / 100F + bar_padding;
        bar_w = (Screen.width - 2 * bar_padding) / 1000F;
        bar_h = 3 * Screen.height / 100F - 2 * bar_padding;
        bar_back.pixelInset = new Rect(bar_x - bar_padding, bar_y - bar_padding, Screen.width, bar_h + 2 * bar_padding);
        bar_score.pixelInset = new Rect(bar_x, bar_y, 0, bar_h);
        // The red best bar is drawn at the stored best score's length. For a best of 500 on an 800
        // px screen that is 398 px.
        bar_best.pixelInset = new Rect(bar_x, bar_y, bar_w * SecurePlayerPrefs.GetInt(Keys.best), bar_h);
        bar_score.color = new Color(0, 1, 0);
        bar_best.color = new Color(1, 0, 0);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Only from the main menu does Escape go back from the input choice screen or quit.
            // During a run, the start sequence or after death it leaves through the loading scene
            // with Move.play cleared, so the scene comes back as the menu.
            if (!Move.play && !Move.morte && !starting)
                if (login)
                {
                    Move.play = false;
                    login = false;
                    new_pos = original_menu_pos;
                    drag_offset = 0;
                    // Restarting the drag from the current pointer stops a drag that was already
                    // in progress from moving the reset row.
                    inizio_drag = Input.mousePosition.x;
                }
                else
                    Application.Quit();
            else
            {
                Move.play = false;
                login = false;
                Application.LoadLevel("LoadingScene");
            }
        }
        if (!Move.play)
        {
            // Drag scrolling only runs while no game is being played.
            if (Input.GetMouseButtonDown(0))
            {
                inizio_drag = Input.mousePosition.x;
                drag_offset = 0;
                click_ok = true;
            }
            if (Input.GetMouseButton(0))
            {
                // The offset is measured from the press point, so it is added on top of new_pos
                // rather than accumulated frame by frame.
                drag_offset = Input.mousePosition.x - inizio_drag;
                if (Mathf.Abs(drag_offset) > 20) click_ok = false;
                if (Move.morte == false)
                {
                    // The test means new_pos + drag_offset < -margine_sup. On hitting a limit the
                    // row is pinned there and the drag restarts at the pointer, so dragging back
                    // moves it at once.
                    if (-drag_offset - new_pos > margine_sup)
                    {
                        new_pos = -margine_sup;
                        drag_offset = 0;
                        inizio_drag = Input.mousePosition.x;
                    }
                    else if (drag_offset + new_pos > margine_inf)
                    {
                        new_pos = margine_inf;
                        drag_offset = 0;
                        inizio_drag = Input.mousePosition.x;
                    }
                }
                else
                {
                    // After death the left limit uses margine_sup_death, which can allow one more
                    // button (Remove the ads) to reach the centre.
                    if (-drag_offset - new_pos > margine_sup_death)
                    {
                        new_pos = -margine_sup_death;
                        drag_offset = 0;
                        inizio_drag = Input.mousePosition.x;
                    }
                    else if (drag_offset + new_pos > margine_inf)
                    {
                        new_pos = margine_inf;
                        drag_offset = 0;
                        inizio_drag = Input.mousePosition.x;
                    }
                }
            }
            // Releasing the button commits the drag into new_pos so the row stays where it was
            // left.
            if (Input.GetMouseButtonUp(0))
            {
                new_pos = drag_offset + new_pos;
                drag_offset = 0;
            }
        }
    }

    void OnGUI()
    {
        if (!Move.play) // schermata menu
        {
            if (!Move.morte) // schermata menu primo ingresso
            {
                if (!starting)
                {
                    // Input choice screen: three fixed buttons placed with original_login_pos,
                    // which ignore drag scrolling.
                    if (login)
                    {
                        if (GUI.Button(new Rect(posizioni_base[0] + original_login_pos, Screen.height / 2 - larghezza_bottone_input / 2,
                            larghezza_bottone_input, larghezza_bottone_input), "TOUCH" + "\n\n\n" + new_size + "Use only\none\nfinger." + "</size>"
                            , style))
                        {
                            AudioManager.PlayEffect(Effects.click);
                            input_system = 0;
                            start_sequence(true);
                        }
                        else if (GUI.Button(new Rect(posizioni_base[1] + original_login_pos, Screen.height / 2 - larghezza_bottone_input / 2,
                            larghezza_bottone_input, larghezza_bottone_input), "TILT" + "\n\n\n" + new_size + "rotate\nthe\ndevice." + "</size>"
                            , style))
                        {
                            input_system = 1;
                            AudioManager.PlayEffect(Effects.click);
                            // Tilt stores both current accelerometer axes as the neutral origin;
                            // MIXED below stores only the vertical axis and zero for the
                            // horizontal one.
                            Move.accelerometer_origin = new Vector2(Input.acceleration.x, Input.acceleration.y);
                            start_sequence(true);
                        }
                        else if (GUI.Button(new Rect(posizioni_base[2] + original_login_pos, Screen.height / 2 - larghezza_bottone_input / 2,
                            larghezza_bottone_input, larghezza_bottone_input), "MIXED" + "\n\n\n" + new_size + "L-R : touch\nand\nU-D : rotate." + "</size>"
                            , style))
                        {
                            input_system = 2;
                            AudioManager.PlayEffect(Effects.click);
                            Move.accelerometer_origin = new Vector2(0, Input.acceleration.y);
                            start_sequence(true);
                        }
                    }
                    else
                    {
                        // Main menu: five buttons shifted by the committed scroll plus the live
                        // drag. The else-if chain handles at most one button per GUI event.
                        if (GUI.Button(new Rect(posizioni_base[0] + drag_offset + new_pos, Screen.height / 2 - larghezza_bottone_input / 2,
                            larghezza_bottone_input, larghezza_bottone_input), "ABOUT", style))
                        {
                            if (click_ok)
                            {
                                AudioManager.PlayEffect(Effects.click);
                                Application.LoadLevel("AboutScene");
                            }
                        }
                        else if (GUI.Button(new Rect(posizioni_base[1] + drag_offset + new_pos, Screen.height / 2 - larghezza_bottone_input / 2,
                            larghezza_bottone_input, larghezza_bottone_input), "SETTINGS", style))
                        {
                            if (click_ok)
                            {
                                AudioManager.PlayEffect(Effects.click);
                                Application.LoadLevel("SettingsScene");
                            }
                        }
                        else if (GUI.Button(new Rect(posizioni_base[2] + drag_offset + new_pos, Screen.height / 2 - larghezza_bottone_input / 2,
                            larghezza_bottone_input, larghezza_bottone_input), "PLAY", style))
                        {
                            if (click_ok)
                            {
                                AudioManager.PlayEffect(Effects.click);
                                // The saved input setting 0 means ask every time, which opens the
                                // choice screen; values 1 to 3 map straight to input modes 0 to 2.
                                // Any other value does nothing.
                                switch (SecurePlayerPrefs.GetInt(Keys.input))
                                {
                                    case 0:
                                        login = true;
                                        break;
                                    case 1:
                                        input_system = 0;
                                        start_sequence(true);
                                        break;
                                    case 2:
                                        input_system = 1;
                                        Move.accelerometer_origin = new Vector2(Input.acceleration.x, Input.acceleration.y);
                                        start_sequence(true);
                                        break;
                                    case 3:
                                        input_system = 2;
                                        Move.accelerometer_origin = new Vector2(0, Input.acceleration.y);
                                        start_sequence(true);
                                        break;
                                }
                            }
                        }
                        else if (GUI.Button(new Rect(posizioni_base[3] + drag_offset + new_pos, Screen.height / 2 - larghezza_bottone_input / 2,
                            larghezza_bottone_input, larghezza_bottone_input), "ACHIEVEMENTS", style))
                        {
                            if (click_ok)
                            {
                                AudioManager.PlayEffect(Effects.click);
                                Social.ShowAchievementsUI();
                            }
                        }
                        else if (GUI.Button(new Rect(posizioni_base[4] + drag_offset + new_pos, Screen.height / 2 - larghezza_bottone_input / 2,
                            larghezza_bottone_input, larghezza_bottone_input), "LEADERBOARD", style))
                        {
                            if (click_ok)
                            {
                                AudioManager.PlayEffect(Effects.click);
                                // The best score is reported first, and the leaderboard is shown
                                // only if that report succeeds; otherwise a toast is shown.
                                Social.ReportScore(SecurePlayerPrefs.GetInt(Keys.best), "YOUR_LEADERBOARD_ID", (bool success) =>
                                {
                                    if (success)
                                        Social.ShowLeaderboardUI();
                                    else
                                        GestoreAndroid.Toast("The leaderboard is not currently available");
                                });
                            }
                        }
                    }
                }
            }
            else if (end_death_animation) // schermata menu dopo la prima morte
            {
                // Post-death screen, drawn only after manage_death has set end_death_animation.
                if (GUI.Button(new Rect(posizioni_base[0] + drag_offset + new_pos, Screen.height / 2 - larghezza_bottone_input / 2,
                    larghezza_bottone_input, larghezza_bottone_input), "EXIT", style))
                {
                    if (click_ok)
                    {
                        Application.Quit();
                    }
                }
                else if (GUI.Button(new Rect(posizioni_base[1] + drag_offset + new_pos, Screen.height / 2 - larghezza_bottone_input / 2,
                    larghezza_bottone_input, larghezza_bottone_input), "RETURN" + "\n\nTO THE" + "\n\nMENU", style))
                {
                    if (click_ok)
                    {
                        AudioManager.PlayEffect(Effects.click);
                        Move.play = false;
                        Application.LoadLevel("LoadingScene");
                    }
                }
                else if (GUI.Button(new Rect(posizioni_base[2] + drag_offset + new_pos, Screen.height / 2 - larghezza_bottone_input / 2,
                    larghezza_bottone_input, larghezza_bottone_input), "PLAY" + "\n\nAGAIN", style))
                {
                    if (click_ok)
                    {
                        AudioManager.PlayEffect(Effects.click);
                        // Setting Move.play before reloading makes the next Start skip the menu
                        // and begin a new run.
                        Move.play = true;
                        Application.LoadLevel("LoadingScene");
                    }
                }
                else if (GUI.Button(new Rect(posizioni_base[3] + drag_offset + new_pos, Screen.height / 2 - larghezza_bottone_input / 2,
                    larghezza_bottone_input, larghezza_bottone_input), "SHARE" + "\n\nON" + "\n\nFACEBOOK", style))
                {
                    if (click_ok)
                    {
                        AudioManager.PlayEffect(Effects.click);
                        Facebook_Script.StandardPost();
                    }
                }
                else if (GUI.Button(new Rect(posizioni_base[4] + drag_offset + new_pos, Screen.height / 2 - larghezza_bottone_input / 2,
                    larghezza_bottone_input, larghezza_bottone_input), "RATE" + "\n\nTHIS" + "\n\nGAME", style))
                {
                    if (click_ok)
                    {
                        AudioManager.PlayEffect(Effects.click);
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.lannodor.deathrun3d");
                    }
                }
                else if (SecurePlayerPrefs.GetInt(Keys.no_ads) == 0)
                {
                    // The sixth slot exists only while ads have not been removed, which matches
                    // the wider death scroll limit set in manage_pre_death.
                    if (GUI.Button(new Rect(posizioni_base[5] + drag_offset + new_pos, Screen.height / 2 - larghezza_bottone_input / 2,
                        larghezza_bottone_input, larghezza_bottone_input), "Remove" + "\n\nthe" + "\n\nads", style)
                        && click_ok)
                    {
                        AudioManager.PlayEffect(Effects.click);
                        StoreInventory.BuyItem("no_ads");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Hides the score display, switches to the death sound and picks how far the post-death row
    /// may scroll.
    /// </summary>
    public static void manage_pre_death()
    {
        active_gui_score(false);
        AudioManager.StopSong();
        AudioManager.PlayEffect(Effects.death);
        if (SecurePlayerPrefs.GetInt(Keys.no_ads) == 0)
        {
            Ad_Mob.ShowTheBanner();
            // Lets the row scroll until the sixth button (index 5) reaches the centre: 1238 + 116
            // - 400 = 954 in the example.
            myself.margine_sup_death = (myself.posizioni_base[5] + myself.larghezza_bottone_input / 2) - Screen.width / 2;
        }
        else
            myself.margine_sup_death = myself.margine_sup;
    }

    /// <summary>
    /// Shows the post-death buttons with the row re-centred on slot 2 and fills the score and
    /// notice labels. The record check compares against the stored best, which this method does not
    /// update.
    /// </summary>
    public void manage_death()
    {
        end_death_animation = true;
        new_pos = original_menu_pos;
        drag_offset = 0;
        inizio_drag = Input.mousePosition.x;
        avviso.SetActive(true);
        score_menu.SetActive(true);
        if (punteggio > SecurePlayerPrefs.GetInt(Keys.best))
            avviso.guiText.text = "NEW RECORD";
        else
            avviso.guiText.text = "BEST: " + SecurePlayerPrefs.GetInt(Keys.best);
        score_menu.guiText.text = "SCORE: " + punteggio;
    }

    /// <summary>
    /// Adds one point and updates whichever score display the saved bar setting selects (0 means
    /// the bar).
    /// </summary>
    public static void AddScore()
    {
        if (SecurePlayerPrefs.GetInt(Keys.bar) == 0)
        {
            // The check runs before the increment, so the bar turns red on the point that passes
            // the best score and yellow on the point that passes 1000.
            if (punteggio == SecurePlayerPrefs.GetInt(Keys.best))
            {
                bar_score.color = new Color(1, 0, 0);
            }
            if (punteggio == 1000)
                bar_score.color = new Color(1, 1, 0);
            bar_score.pixelInset = new Rect(bar_x, bar_y, bar_w * ++punteggio, bar_h);
        }
        else
            if (punteggio < SecurePlayerPrefs.GetInt(Keys.best))
                score.guiText.text = "Score: " + ++punteggio + "\n" + "Best: " + SecurePlayerPrefs.GetInt(Keys.best);
            else
                score.guiText.text = "Score: " + ++punteggio + "\n" + "Best: " + punteggio;
    }

    /// <summary>
    /// Setting starting hides the menu buttons in OnGUI until the coroutine ends; until then
    /// Move.play is still false.
    /// </summary>
    public void start_sequence(bool fade)
    {
        starting = true;
        active_gui_score(true);
        // Track 0 tints both Move materials green; any other track tints them white.
        if (Global.current_track == 0)
        {
            Move.m.SetColor("_Color", Color.green);
            Move.m2.SetColor("_Color", Color.green);
        }
        else
        {
            Move.m.SetColor("_Color", Color.white);
            Move.m2.SetColor("_Color", Color.white);
        }
        new_pos = original_menu_pos;
        // The coroutine is started by name, so renaming start_sequence_coroutine breaks this call
        // without a compile error.
        StartCoroutine("start_sequence_coroutine", fade);
    }

    private System.Collections.IEnumerator start_sequence_coroutine(bool fade)
    {
        float temp_volume = AudioManager.GetSongVolume();
        // 21 steps about 0.033 s apart (≈0.7 s) raise the speed from 5 to 60 and the field of view
        // from 60 to 100. If fade is set they also lower the song volume to 0.
        for (int i = 0; i < 21; i++)
        {
            Move.speed = Mathf.Lerp(5, 60, (float)i / 20);
            player_camera.fieldOfView = Mathf.Lerp(60, 100, (float)i / 20);
            if (fade) AudioManager.SetSongVolume(Mathf.Lerp(temp_volume, 0, (float)i / 20));
            yield return new WaitForSeconds(0.033F);
        }
        AudioManager.PlaySong(Songs.game);
        // Sets the Social_Hub object's audio volume back to 1 after the fade.
        music_menu.audio.volume = 1;
        Move.play = true;
        starting = false;
    }

    private static void active_gui_score(bool b)
    {
        // Bar setting 0 shows the three bar textures and hides the text score; any other value
        // shows the text score and its background and hides the bar.
        if (SecurePlayerPrefs.GetInt(Keys.bar) == 0)
        {
            bar_score.gameObject.SetActive(b);
            bar_best.gameObject.SetActive(b);
            bar_back.gameObject.SetActive(b);
            score.SetActive(false);
        }
        else
        {
            score.SetActive(b);
            score_base.gameObject.SetActive(b);
            bar_score.gameObject.SetActive(false);
            bar_best.gameObject.SetActive(false);
            bar_back.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The child names must match the scene hierarchy exactly. The score background is taken as the
    /// first child of Score.
    /// </summary>
    private void find_objects()
    {
        bar_back = transform.FindChild("bar_back").guiTexture;
        bar_score = transform.FindChild("bar_score").guiTexture;
        bar_best = transform.FindChild("bar_best").guiTexture;
        player_camera = GameObject.Find("Main Camera").camera;
        score = transform.FindChild("Score").gameObject;
        score_base = score.transform.GetChild(0).gameObject.guiTexture;
        score_menu = transform.FindChild("ScoreMenu").gameObject;
        avviso = transform.FindChild("Avviso").gameObject;
    }
    /// <summary>
    /// Saves the purchase, hides the banner and returns the row to the centre, so no scroll state
    /// is left pointing at the removed sixth button.
    /// </summary>
    public static void PurchaseComplete()
    {
        SecurePlayerPrefs.SetInt(Keys.no_ads, 1);
        SecurePlayerPrefs.Save();
        Ad_Mob.HideTheBanner();
        myself.new_pos = myself.original_menu_pos;
        // Without the sixth button the death screen uses the same left limit as the main menu.
        myself.margine_sup_death = myself.margine_sup;
        myself.drag_offset = 0f;
    }
}
