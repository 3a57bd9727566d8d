/*
 * Runs an on-screen debug console. A command typed into InputCmdLabel is split on spaces, its
 * first word is looked up by reflection as a public method of this class, and the remaining words
 * are converted to that method's parameter types. DisplayTime and ShowAllGO are handled
 * differently: they are toggled in and out of a set that a coroutine calls every second to rebuild
 * DebugInfoLabel. Errors and exceptions passed to ShowLogOnScreen collect in LogLabel with repeat
 * counts. OnGUI draws buttons, scaled from a 1366x768 layout, that toggle the panels, clear the
 * log, run the command or switch the buy check, and a long mouse drag shows or hides the command
 * panel.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class CommandHelper : MonoBehaviour
{
    static private char _SEPERATOR = ' ';
    static private char _VECTOR_SEPERATOR = ',';
    /// <summary>
    /// Size of both the command history and the row pool built in Start.
    /// </summary>
    static private int _MaxCmdRecords = 10;
    /// <summary>
    /// Names that InvokeCommand toggles into _DebugInfoCmds instead of calling with arguments.
    /// </summary>
    static private string[] _SUPPORT_DEBUG_INFO_FUNCTIONS = new string[]{ "DisplayTime", "ShowAllGO" };

    public GameObject CmdPanel = null;
    public UILabel DebugInfoLabel = null;
    public UILabel InputCmdLabel = null;
    public GameObject CmdRecord = null;
    public UILabel LogLabel = null;
    public UITexture m_kTexLogBg = null;

    private List<string> _CmdRecordStrList = new List<string>();
    /// <summary>
    /// One history row per slot; Start fills the slots.
    /// </summary>
    private GameObject[] _CmdRecordObjectArray = new GameObject[_MaxCmdRecords];

    private bool _IsBeingDragged = false;     
    private bool _HasStartedMove = false;
    private Vector3 _MouseStartPos = Vector3.zero;
    private Vector2 _TouchStatPos = Vector2.zero;

    public GameObject m_kPanelDebug;
    public GameObject m_kPanelCmd;
    public GameObject m_kPanelLog;

    // Debug Info
    private Dictionary<string, MethodInfo> _DebugInfoCmds = new Dictionary<string,MethodInfo>();
    /// <summary>
    /// Rebuilt on each refresh: cleared, then appended to by every registered method through
    /// Display.
    /// </summary>
    private string _DebugInfoStr = string.Empty;
    /// <summary>
    /// Seconds between debug info refreshes.
    /// </summary>
    private float _UpdateInterval = 1f;

    private Vector2 defaultScreenRes;

    private void Awake()
    {
        // Reference resolution that the OnGUI button rects are laid out for.
        defaultScreenRes.x = 1366;
        defaultScreenRes.y = 768;
    }

    private void OnGUI()
    {
        ResizeGUIMatrix();

        GUIStyle style = new GUIStyle(GUI.skin.button);
        style.fontSize = 15;

        // The Show button is drawn even while the log is hidden, so the panels can be brought
        // back; the other buttons appear only while bShowLog is true.
        if( GUI.Button( new Rect(450,2,60,30), "Show", style ) )
        {
            ShowLog(null);
        }

        if(!bShowLog)
        {
            return;
        }

        if( GUI.Button( new Rect(380,2,60,30), "Clear", style ) )
        {
            OnClear(null);
        }

        if( GUI.Button( new Rect(310,2,60,30), "Go", style ) )
        {
            OnGoBtnClicked(null);
        }

        if( GUI.Button( new Rect(190,2,108,30), "NoCheckBuy", style ) )
        {
            OnBuyWithoutCheckOfClientBtnClicked(null);
        }

        // Restores the unscaled matrix so later GUI code is not drawn with this scale.
        GUI.matrix = Matrix4x4.identity;
    }

    private void ResizeGUIMatrix()
    {
        // Scales each axis separately from the 1366x768 reference, e.g. a 2732x1536 screen gives
        // 2,2 and the Show button at x 450 lands at 900. The translation of 1,1 shifts everything
        // by one pixel.
        Vector2 aspectRatio = new Vector2(Screen.width/defaultScreenRes.x, Screen.height/defaultScreenRes.y);
        Matrix4x4 guiMatrix = Matrix4x4.identity;
        guiMatrix.SetTRS(new Vector3(1,1,1), Quaternion.identity, new Vector3(aspectRatio.x, aspectRatio.y, 1));
        GUI.matrix = guiMatrix;
    }

    void Start()
    {
        if (CmdPanel != null)
        {
            CmdPanel.SetActive(false);
        }

        for (int i = 0; i != _CmdRecordObjectArray.Length; ++i)
        {
            // Clones the CmdRecord template under CmdPanel, stacking the rows upward from the
            // template 30 units apart, and wires each click to copy the row's text into the input.
            // CmdPanel and CmdRecord must be assigned.
            _CmdRecordObjectArray[i] = NGUITools.AddChild(CmdPanel, CmdRecord);
            UIEventListener.Get(_CmdRecordObjectArray[i]).onClick += OnRecordSelected;
            _CmdRecordObjectArray[i].transform.localPosition = new Vector3(CmdRecord.transform.localPosition.x , CmdRecord.transform.localPosition.y + (i * 30), CmdRecord.transform.localPosition.z);
        }

        StartCoroutine(RefreshDebugInfo()); 
    }

    void Update()
    {
        // A press records the start point. On release, a drag longer than 500 pixels in any
        // direction shows the panel if it ended to the right of the start and hides it otherwise.
        // A shorter drag leaves the flag set until a later long one.
        if( Input.GetMouseButtonDown(0) )
        {
            _MouseStartPos = Input.mousePosition;
            _IsBeingDragged = true;
        }

        if( Input.GetMouseButtonUp(0) && _IsBeingDragged )
        {
            var distMove = Input.mousePosition - _MouseStartPos;

            if ( distMove.magnitude > 500.0f )
            {
                bool isLeft2Right = Input.mousePosition.x > _MouseStartPos.x;

                CmdPanel.SetActive(isLeft2Right);

                _IsBeingDragged = false;
            }
        }

		// The three panels follow bShowLog every frame, and the log background is stretched to the
		// label's drawn height plus 10 units of padding.
		m_kPanelDebug.gameObject.SetActive(bShowLog);
		m_kPanelCmd.gameObject.SetActive(bShowLog);
		m_kPanelLog.gameObject.SetActive(bShowLog);
		float fBgHeight = LogLabel.relativeSize.y * LogLabel.transform.localScale.y + 10.0f;
		
		m_kTexLogBg.transform.localScale = new Vector3(m_kTexLogBg.transform.localScale.x,
			                                                    fBgHeight,
			                                                    m_kTexLogBg.transform.localScale.z);
    }

    /// <summary>
    /// Loops for the life of the component. Every _UpdateInterval seconds it empties the text, lets
    /// each registered method append its lines, and then pushes the result to DebugInfoLabel.
    /// </summary>
    IEnumerator RefreshDebugInfo()
    {
        while (true)
        {
            yield return new WaitForSeconds(_UpdateInterval);
            ClearDebugInfoWnd();
            foreach (KeyValuePair<string, MethodInfo> pair in _DebugInfoCmds)
            {
                pair.Value.Invoke(this, null);
            }
            DebugInfoLabel.text = _DebugInfoStr;
        }
    }

    /// <summary>
    /// Appends the new command and drops the oldest once there are more than ten. Entry i then goes
    /// on row i, so row 0 holds the oldest command and sits lowest; rows beyond the history are
    /// hidden.
    /// </summary>
    private void RefreshCmdRecords(string newCmd)
    {
        // Handle _CmdRecordStrList List Update
        _CmdRecordStrList.Add(newCmd);
        if (_CmdRecordStrList.Count > _MaxCmdRecords)
        {
            _CmdRecordStrList.RemoveAt(0);
        }
        
        // Update UI
        int i = 0;
        foreach (GameObject cmdRecord in _CmdRecordObjectArray)
        {
            if (i < _CmdRecordStrList.Count)
            {
                cmdRecord.SetActive(true);
                UILabel label = cmdRecord.GetComponentInChildren<UILabel>();
                label.text = _CmdRecordStrList[i];
            }
            else
            {
                cmdRecord.SetActive(false);
            }
            ++i;
        }
    }

    private void OnRecordSelected(GameObject go)
    {
        InputCmdLabel.text = go.GetComponentInChildren<UILabel>().text;
    }

    private void OnGoBtnClicked(GameObject go)
    {
        if (InputCmdLabel != null)
        {
            InvokeCommand();
        }
    }

    private void OnClear(GameObject kGo)
    {
        LogLabel.text = string.Empty;
    }

    private void InvokeCommand()
    {
        // Runs of whitespace collapse to one space first, so "speed   2" splits into "speed" and
        // "2".
        var output = Regex.Replace(InputCmdLabel.text, @"\s+", " ");
        string[] words = output.Split(_SEPERATOR);
        if (words.Length < 1)
        {
            return;
        }        

        // GetMethod finds only public methods, by exact case-sensitive name, inherited ones
        // included. An unknown name does nothing, and a name with overloads throws
        // AmbiguousMatchException.
        Type myType = Type.GetType("CommandHelper");
        MethodInfo cmdInfo = myType.GetMethod(words[0]);
        if (cmdInfo != null)
        {
            object[] parameter = null;
            bool validInput = true;
            // Entering a debug info name once registers it for the refresh loop, and entering it
            // again removes it. In both cases it is also invoked once below with no arguments.
            if (IsSupportedDebugInfoFunc(ref words[0]))
            {
                // Check duplicate
                if (_DebugInfoCmds.ContainsKey(words[0]))
                {
                    _DebugInfoCmds.Remove(words[0]);
                }
                else
                {
                    _DebugInfoCmds.Add(words[0], cmdInfo);
                }
            }
            else
            {                              
                ParameterInfo[] parameters = cmdInfo.GetParameters();
                // Too few words drop the command silently; words beyond the parameter count are
                // ignored.
                if (parameters.Length > words.Length - 1)
                {
                    return;
                }

                // Set function parameters
                parameter = new object[parameters.Length];
                for (int i = 0; i < parameters.Length; ++i)
                {
                    // Conversion by parameter type: int and float via TryParse, string as is, bool
                    // false only for "0", and Vector3 from three comma-separated floats with no
                    // spaces, such as "1,2,3".
                    string curWord = words[i + 1];
                    Type paramType = parameters[i].ParameterType;
                    if (paramType == typeof(int))
                    {
                        int val = 0;
                        validInput &= int.TryParse(curWord, out val);
                        parameter[i] = val;
                    }
                    else if (paramType == typeof(float))
                    {
                        float val = 0;
                        validInput &= float.TryParse(curWord, out val);
                        parameter[i] = val;
                    }
                    else if (paramType == typeof(string))
                    {
                        parameter[i] = curWord;
                    }
                    else if (paramType == typeof(bool))
                    {
                        int val = curWord == "0" ? 0 : 1;
                        parameter[i] = val == 1;
                    }
                    else if (paramType == typeof(Vector3))
                    {
                        string[] vec3 = curWord.Split(_VECTOR_SEPERATOR);
                        if (vec3.Length != 3)
                        {
                            validInput = false;
                        }
                        else
                        {
                            Vector3 val = new Vector3();
                            float temp = 0f;
                            validInput &= float.TryParse(vec3[0], out temp);
                            val.x = temp;
                            validInput &= float.TryParse(vec3[1], out temp);
                            val.y = temp;
                            validInput &= float.TryParse(vec3[2], out temp);
                            val.z = temp;
                            parameter[i] = val;
                        }
                    }
                    else
                    {
                        // An unsupported parameter type only logs; its slot stays null and
                        // validInput is unchanged.
                        Debug.LogError("[CommandHelper] Cannot handle type-" + paramType);
                    }
                }
            }

            // Only a fully parsed command is saved to history and clears the input. A failed parse
            // keeps the text for editing and calls nothing.
            if (validInput)
            {
                RefreshCmdRecords(InputCmdLabel.text);
                InputCmdLabel.text = string.Empty;
                cmdInfo.Invoke(this, parameter);
            }
        }
    }

    /// <summary>
    /// Exact match against _SUPPORT_DEBUG_INFO_FUNCTIONS; the name is only read.
    /// </summary>
    private bool IsSupportedDebugInfoFunc(ref string funcName)
    {
        bool isSupportedDbgFunc = false;
        foreach (string dbgInfoStr in _SUPPORT_DEBUG_INFO_FUNCTIONS)
        {
            if (dbgInfoStr == funcName)
            {
                isSupportedDbgFunc = true;
                break;
            }
        }
        return isSupportedDbgFunc;
    }

    /// <summary>
    /// Debug info methods call this to add one line to the text the refresh loop shows.
    /// </summary>
    private void Display(string str)
    {
        _DebugInfoStr += str;
        _DebugInfoStr += "\n";
    }

    private Dictionary<string, int> _logsDictionary = new Dictionary<string, int>();

    /// <summary>
    /// Its parameters match Unity's log callback signature, and only errors and exceptions are
    /// kept. A new message is appended as "\nmessage (1)" and forwarded to SYSInfoSystem. A repeat
    /// rewrites its count in place, e.g. the third copy replaces "(2)" with "(3)".
    /// </summary>
    public void ShowLogOnScreen(string log, string stackTrace, LogType type)
    {
        if (type == LogType.Error || type == LogType.Exception)
        {
            int count;
            if (!_logsDictionary.TryGetValue(log, out count))
            {
                count = 1;
                _logsDictionary.Add(log, count);
                LogLabel.text += string.Format("\n{0} ({1})", log, count);

                SYSInfoSystem.Instance().AddClientLog(EClientLogType.ECLT_ErrorLog, log);
            }
            else
            {
                count++;
                _logsDictionary[log] = count;
                LogLabel.text = LogLabel.text.Replace(string.Format("\n{0} ({1})", log, count - 1), string.Format("\n{0} ({1})", log, count));
            }
        }
    }

    /// <summary>
    /// True only while the command panel is active and its UIInput has focus; with no UIInput under
    /// the panel it returns false.
    /// </summary>
    public bool ShouldIgnoreOtherDebugInput()
    {
        bool isCommandPanelActive = CmdPanel.activeSelf;
        if (isCommandPanelActive)
        {
            UIInput ipt = CmdPanel.GetComponentInChildren<UIInput>();
            if (ipt == null)
            {
                return false;
            }

            return ipt.selected;
        }

        return isCommandPanelActive;
    }

    // Clear all debug related stuff
    private void ClearDebugInfoWnd()
    {
        if (DebugInfoLabel != null)
        {
            DebugInfoLabel.text = string.Empty;
        }
        _DebugInfoStr = string.Empty;
    }

    // Stop refresh Debug Info
    public void Clear()
    {
        // Being public, this is also reachable as the command Clear: it empties the window and
        // unregisters every debug info method.
        ClearDebugInfoWnd();
        _DebugInfoCmds.Clear();
    }

    public void ClearLog()
    {
        if (LogLabel != null)
        {
            LogLabel.text = string.Empty;
        }
    }

    /// <summary>
    /// Test command that covers every supported parameter type, e.g. "NoDebugInfoCmd 3 1.5 abc 0
    /// 1,2,3".
    /// </summary>
    public void NoDebugInfoCmd(int i, float f, string s, bool b, Vector3 vec3)
    {
        Debug.Log("[CommandHelper] NoDebugInfoCmd run successfully, the inputted parameters are: " + i + "," + f + "," + s + "," + b + "," + vec3.ToString());
    }

    // DebugInfoWnd Functions
    public void DisplayTime()
    {
        // Time.time is seconds since the game started, scaled by Time.timeScale.
        var strToDisplay = string.Format("Current Time - {0}", Time.time);
        Display(strToDisplay);
    }

    public void ShowAllGO()
    {
        string strToDisplay = "All alive game objects loaded by AssetLoader:\n";
        foreach (string goName in AssetLoader.Instance().LoadedGameObjList)
        {
            // GameObject.Find returns only active objects, so loaded objects that are inactive or
            // destroyed are left out of the list.
            if (GameObject.Find(goName) != null)
            {
                strToDisplay += string.Format("      -{0}\n", goName);
            }
        }
        Display(strToDisplay);
    }

    // Normal Cmd Request
    public void speed(float rate)
    {
        // A command such as "speed 0.5" halves game speed; 0 pauses and 1 is normal.
        Time.timeScale = rate;
    }

    public void printlog()
    {
        
    }

    private bool bShowLog = true;

    private void ShowLog(GameObject kGo)
    {
        bShowLog = !bShowLog;
    }

    private void OnBuyWithoutCheckOfClientBtnClicked( GameObject go )
    {
        // Toggles the state first, then prints the new value into the log.
        SYSInfoSystem.Instance().ChangeBuyWithoutCheckOfClientState();

        LogLabel.text += "\nBuyWithoutCheckOfClient: " + SYSInfoSystem.Instance().bBuyWithoutCheckOfClient;
    }
}
