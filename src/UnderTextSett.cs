/*
 * Gives an existing text mesh a black drop-shadow copy and keeps the copy's text and scale in step
 * with it. LateUpdate compares the text with the last string it mirrored and runs OnEnable again
 * on any change, so other scripts can set the text freely.
 */
using UnityEngine;

public class UnderTextSett : MonoBehaviour 
{
    tk2dTextMesh m_currentText;
    tk2dTextMesh m_shadowText;
    bool Done;

    /// <summary>
    /// Same shadow offset as TextHandle.
    /// </summary>
    Vector3 Offcet = new Vector3(3, -2, 0.001f);
    string prevText;
	// Use this for initialization
	void Start () 
	{
        if (!Done)
        {
            OnEnable();
        }
	}

    void LateUpdate()
    {
        if(m_currentText.text != prevText)
        {
            OnEnable();
        }
    }

    void OnEnable()
    {
        if (m_currentText == null)
        {
            m_currentText = GetComponent<tk2dTextMesh>();
        }

        if (GH.centerScore == null)
        {
            Done = false;
            return;
        }

        if (m_shadowText == null)
        {
            m_shadowText = ((GameObject)Instantiate(GH.centerScore.textsToUse.gameObject)).GetComponent<tk2dTextMesh>();
            m_shadowText.transform.parent = m_currentText.transform;
            m_shadowText.transform.localPosition = Offcet;
            m_shadowText.color = Color.black;

            m_shadowText.spacing = m_currentText.spacing;
            m_shadowText.lineSpacing = m_currentText.lineSpacing;

            m_shadowText.maxChars = m_currentText.maxChars;
            m_shadowText.anchor = m_currentText.anchor;

            m_shadowText.transform.rotation = m_currentText.transform.rotation;
        }

        Done = true;
        // Unlike the one-time settings above, scale is copied on every sync, so the shadow follows
        // changes in scale.
        m_shadowText.scale = m_currentText.scale;
        m_shadowText.text = m_currentText.text;
        m_shadowText.Commit();
        // Stored so LateUpdate only syncs again after the text changes.
        prevText = m_currentText.text;
    }
}
