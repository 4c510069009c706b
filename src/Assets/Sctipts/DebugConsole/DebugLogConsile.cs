/*
 * Captures every log message through Application.RegisterLogCallback into a list. While toggled on
 * by a double click, it draws them all as one label below a Clear button, with the GUIDISP band
 * height scaled to the screen in Start.
 */
using UnityEngine; 
using System.Collections.Generic; 

public class DebugLogConsile : MonoBehaviour { 
    private bool isOn; 
    private float GUIDISP = 100; 

    List<string> output = new List<string>(); 

    void Loger(string logString, string stackTrace, LogType type) { 
         output.Add(logString+"\n"+stackTrace+"\n"); 
    } 

void OnGUI(){ 
	Event e = Event.current;
	// Any double mouse-down anywhere on screen flips the console's visibility.
	if (e.isMouse && e.type == EventType.mouseDown && e.clickCount == 2) {
		isOn = !isOn;
	}
	if (isOn) { 
		string str  = string.Empty; 
		if (GUI.Button(new Rect(0, GUIDISP, Screen.width, GUIDISP), "Clear")) { 
			output.Clear(); 
		} 
		foreach (string s in output) { 
			str += s; 
		} 
		GUI.Button(new Rect(0, 2*GUIDISP, Screen.width, Screen.height), string.Empty); 
		GUIStyle style = new GUIStyle(); 
		style.fontSize = 10; 
		GUI.Label(new Rect(0, 2*GUIDISP, Screen.width, Screen.height), str, style); 

	} 
} 

    /// <summary>
    /// For example, a 1000-pixel-tall screen gives GUIDISP = 42.143 + 13.7, about 55.8 pixels.
    /// </summary>
    void Start() { 
        Application.RegisterLogCallback(Loger); 
        // Adaptation to screen size
        GUIDISP = (0.042143f)*Screen.height + 13.7f;
    } 

    void Update() { 
    } 
} 
