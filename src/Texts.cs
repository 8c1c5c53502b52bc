/*
 * Holds per-language text lists and answers index lookups from Sprak[LangUSe]. Awake registers
 * this instance as WorldHelper.texter.
 */
using UnityEngine;
using System.Collections.Generic;

public class Texts : MonoBehaviour 
{
    public List<TextInfo> Sprak;

    public List<tk2dTextMesh> locked;
    public List<tk2dTextMesh> StartMeny;
    public List<TextSoneInfo> StoneNames;
    public List<TextSoneInfo> OverigtText;

    /// <summary>
    /// Index into Sprak; a value outside its range makes every getter throw.
    /// </summary>
    public int LangUSe;

    public bool Commite;

    void Awake ()
    {
        WorldHelper.texter = this;
    }

    public string GetOvriga(int i)
    {
        return Sprak[LangUSe].ovrigtText[i];
    }

    public string GetInLevel(int i)
    {
        return Sprak[LangUSe].inlevelInfo[i];
    }

    public List<string> GetWinTexts()
    {
        return Sprak[LangUSe].WinText;
    }

    void Update()
    {
        // Ticking Commite in the inspector runs Awake again on the next frame, registering this
        // instance once more, and then clears the flag.
        if(Commite)
        {
            Commite = false;
            Awake();
        }
    }
    

}

[System.Serializable]
public class TextInfo
{
    public List<string> StartMeny;
    public List<string> StoneNames;
    public List<string> ovrigtText;
    public List<string> inlevelInfo;
    public List<string> WinText;

    /// <summary>
    /// Default Locked text for every new TextInfo.
    /// </summary>
    public string Locked ="låst";

}

[System.Serializable]
public class TextSoneInfo
{
    public List<tk2dTextMesh> Text;

}
