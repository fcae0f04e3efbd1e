/*
 * Attaches a component whose type is chosen at run time by the name in ScriptName, then routes app
 * events to it. Escape or a left-edge swipe calls GoBack when the component implements IUnitPanel.
 * Pausing the app calls AutoSave when it implements IAutoSaver and AppSettings.isAutoSave is on.
 * ScriptName must be set before this object's Awake runs.
 */
using UnityEngine;
using System;

public class GameManagerHelper : MonoBehaviour
{
    public static string ScriptName = "";
    public static System.Xml.XmlNode node;
    public static int NodeIndex = 0;
    public static int helpSpIndex = 0;
    public static string HelpUrl = "";
    public static string showUnitMsg = "", areaUnitMsg = "", propertyUnitMsg = "", massUnitMsg = "";

    private void Awake()
    {
        // Either cast below can give null, and every use checks for that first.
        Component c = this.gameObject.AddComponent(Type.GetType(ScriptName));
        autoSaver = c as InterfaceClass.IAutoSaver;
        unitPanel = c as InterfaceClass.IUnitPanel;
    }

    private InterfaceClass.IAutoSaver autoSaver = null;
    private InterfaceClass.IUnitPanel unitPanel = null;


    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && unitPanel != null) unitPanel.GoBack();
    }

    void LateUpdate()
    {
        if (swipeFromLeftEdge() && unitPanel != null)
        {
            unitPanel.GoBack();
        }
    }   

    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            if (autoSaver != null && AppSettings.isAutoSave) autoSaver.AutoSave();
        }
    }

    private bool stateQuitHelp = false;
    private Vector2 screenBeginPos;
    private Vector2 screenEndPos;
    private float mTimer = 0.0f;
    private float timeS = 0.1f;

    private float screenWidth
    {
        get
        {
            return Screen.width;
        }
    }
    float leftEdgeDivisor = 10.0f;
    /// <summary>
    /// This is read once when the component is created, so a later change in screen height doesn't
    /// update it.
    /// </summary>
    float verticalLength = Screen.height / 8.0f;
    private bool swipeFromLeftEdge()
    {
        if (Input.touchCount == 1)
        {
            if (Input.touches[0].phase == TouchPhase.Began)
            {
                screenEndPos = Input.touches[0].position;
                // Only a touch that starts in the left tenth of the width arms the swipe; at 1080
                // px wide, x must be under 108.
                if (screenEndPos.x < screenWidth / leftEdgeDivisor)
                {
                    stateQuitHelp = true;
                }
                screenBeginPos = screenEndPos;
                mTimer = 0.0f;
            }

            if (Input.touches[0].phase == TouchPhase.Moved)
            {
                // Time adds up only on frames where the touch moves.
                mTimer = mTimer + Time.deltaTime;
            }

            if (Input.touches[0].phase == TouchPhase.Ended)
            {
                if (stateQuitHelp)
                {
                    stateQuitHelp = false;
                    screenEndPos = Input.touches[0].position;
                    if (Mathf.Abs(screenEndPos.y - screenBeginPos.y) < verticalLength)
                    {
                        // && binds before ||. A quick swipe, with under 0.1 s of movement, needs a
                        // sixth of the width (180 px at 1080). A swipe of a third (360 px) counts
                        // at any speed.
                        if (mTimer < timeS && screenEndPos.x - screenBeginPos.x >= (screenWidth / 6.0f) || screenEndPos.x - screenBeginPos.x >= (screenWidth / 3.0f))
                        {
                            mTimer = 0.0f;
                            return true;
                        }
                    }
                }
                stateQuitHelp = false;
                mTimer = 0.0f;
            }
        }
        else
        {
            // No touch, or more than one, cancels any swipe in progress.
            stateQuitHelp = false;
            mTimer = 0.0f;
        }
        return false;
    }
}
