/*
 * Typewriter effect: DoType clears TargetTxt, and FixedUpdate reveals one more character each time
 * Speed seconds of fixed time pass. The end callback runs after the whole string is shown, and
 * DisplayAll jumps straight to the full text.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ZUIWordsTyper : MonoBehaviour {
    string contentStr;
    public float Speed = 0.1f;
    int curPos;
    float flowedTime;
    public Text TargetTxt;
    Action callback;
    bool typing;

    void Start () {
        if (TargetTxt==null)
        {
            TargetTxt = GetComponent<Text>();
        }
    }

    public void DoType(string content,Action endCallback=null)
    {
        typing = true;
        flowedTime = 0;
        curPos = 0;
        callback = endCallback;
        contentStr = content;
        SetText(string.Empty);
    }

    public void DisplayAll()
    {
        typing = false;
        SetText(contentStr);
        if (callback!=null)
        {
            callback();
        }
    }

    void SetText(string content)
    {
        TargetTxt.text = content;
    }

    void FixedUpdate () {
        if (typing)
        {
            flowedTime += Time.fixedDeltaTime;
            // Speed is seconds per character, and the leftover time carries over. For example,
            // "abc" at 0.1 shows a, ab and abc at 0.1, 0.2 and 0.3 s, then stops at 0.4 s when
            // curPos 4 exceeds the length and the callback runs; at most one character is added
            // per fixed step.
            if (flowedTime >= Speed)
            {
                curPos++;
                flowedTime -= Speed;
                if (curPos <= contentStr.Length)
                {
                    SetText(contentStr.Substring(0, curPos));
                }
                else
                {
                    typing = false;
                    if (callback != null)
                    {
                        callback();
                    }
                }
            }
        }
    }

    void OnDestroy()
    {
        TargetTxt = null;
        callback = null;
    }
}
