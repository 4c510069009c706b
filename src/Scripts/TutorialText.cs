/*
 * Shows tutorial prompts on a UI Text, translated into Russian or Chinese, and places it next to
 * the main camera. Start caches the Text, RectTransform and camera object, clears the text, and
 * picks a font and scale from the system language. ShowText relies on those cached values, so it
 * must not run before Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialText : MonoBehaviour {

    Text txt;
    GameObject CameraPos;
    Vector2 pos;
    string sl;
    RectTransform rt;

    void Start()
    {
        txt = gameObject.GetComponent<Text>();

        CameraPos = GameObject.Find("Main Camera");

        txt.text = string.Empty;

        rt = GetComponent<RectTransform>();

        sl = Application.systemLanguage.ToString();
        // Every Chinese language value (ChineseSimplified, ChineseTraditional) is reduced to one
        // key, so the font choice and the switches below match it.
        if (sl.StartsWith("Chinese")) sl = "Chinese";

        if (sl == "Russian")
        {
            txt.font = Resources.Load<Font>("Font_Rus");
            rt.localScale = new Vector3(0.4f, 0.5f, 1);
        }
        else
            if (sl == "Chinese")
            {
                txt.font = Resources.Load<Font>("Font_Ch");
                rt.localScale = new Vector3(0.4f, 0.5f, 1);
            }
    }

    /// <summary>
    /// Only the four known prompts change the text and offset; any other string keeps both
    /// unchanged, though the text is still moved to follow the camera.
    /// </summary>
    public void ShowText(string str)
    {
        if (str == "tap to jump")
        {
            pos = new Vector2(0, 0);
            switch (sl)
            {
                case "Russian":
                    str = "нажмите чтобы прыгнуть";
                    break;
                case "Chinese":
                    str = "按下跳跃";
                    break;
            }
            txt.text = str;
        }

        if (str == string.Empty)
        {
            pos = new Vector2(0, 0);
            txt.text = str;
        }

        if (str == "tap to use the rope")
        {
            // The offset is added to the camera position: a camera at (3, 2) puts the text at (3,
            // 1, -5).
            pos = new Vector2(0, -1);
            switch (sl)
            {
                case "Russian":
                    str = "нажмите чтобы зацепиться";
                    break;
                case "Chinese":
                    str = "按下使用黏网";
                    break;
            }
            txt.text = str;
        }

        if (str == "tap to release the rope")
        {
            pos = new Vector2(0, -0.9f);
            switch (sl)
            {
                case "Russian":
                    str = "нажмите чтобы отцепиться";
                    break;
                case "Chinese":
                    str = "按下释放黏网";
                    break;
            }
            txt.text = str;
        }

        // If "Main Camera" was not found, the text stays where it is.
        if (CameraPos != null)
            transform.position = new Vector3(CameraPos.transform.position.x + pos.x, CameraPos.transform.position.y + pos.y, -5);
    }
}
