/*
 * Shows a centred LOADING... label, scaled to the screen width and tinted by the saved colour
 * choice, then loads GameScene once a tenth of a second has passed.
 */
using UnityEngine;

public class Loading_GUI : MonoBehaviour
{
    private float font_ratio;
    private Color[] colori = {
      new Color(0.5F, 1F, 0.5F),
      new Color(1F, 1F, 0.5F),
      new Color(1F, 0.4F, 0.4F)
    };
    private float minidelay;
    private float initial_time;

    void Start()
    {
        // A 500 px wide screen gives a ratio of 1 and a font size of 40; a 1000 px screen gives 2
        // and size 80.
        font_ratio = Screen.width / 500F;
        gameObject.transform.localScale = new Vector2(font_ratio, font_ratio);
        gameObject.guiText.richText = enabled;
        gameObject.guiText.color = colori[SecurePlayerPrefs.GetInt(Keys.colore)];
        gameObject.guiText.text = "<size=" + (int)(font_ratio * 40) + ">" + "LOADING..." + "</size>";
        gameObject.transform.position = new Vector2(0.5F, 0.57F);
        initial_time = Time.time;
        minidelay = 0.1F;
    }
    void Update()
    {
        if (initial_time + minidelay < Time.time)
            Application.LoadLevel("GameScene");
    }
}
