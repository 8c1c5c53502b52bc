/*
 * Fills this object's text mesh from the current language's category CatogoryId, entry textId, and
 * gives it a black drop-shadow copy cloned from GH.centerScore.textsToUse. The work happens in
 * OnEnable, which returns with Done false while GH.centerScore or Languish.sprak is unset, so
 * Start tries once more. Sett lets callers apply the text again after changing the ids or the
 * language.
 */
using UnityEngine;

public class TextHandle : MonoBehaviour 
{
	tk2dTextMesh m_currentText;
	tk2dTextMesh m_shadowText;
    bool Done;

	public int CatogoryId;
	public int textId;
	public int MaxL;

    /// <summary>
    /// Shadow offset: 3 to the right, 2 down, and 0.001 further along z so it sits behind the text.
    /// </summary>
    Vector3 Offcet = new Vector3(3, -2, 0.001f);
	// Use this for initialization
	void Start () 
	{
        if(!Done)
        {
            OnEnable();
        }
	}

	public void Sett()
	{
        OnEnable();
	}

    void OnDisable()
    {
        
    }

	void OnEnable()
	{
        if (GH.centerScore == null)
        {
            Done = false;
            return;
        }
     
        if(Languish.sprak == null)
        {
            Done = false;
            return;
        }

        if (m_currentText == null)
        {
            m_currentText = GetComponent<tk2dTextMesh>();
        }

        m_currentText.text = Languish.SprakList.texts[CatogoryId].texts[textId];
        // maxChars is set to the new string's length so the mesh can hold the whole text.
        m_currentText.maxChars = m_currentText.text.Length;
		m_currentText.Commit ();

        if (m_shadowText == null)
        {
            // The shadow is made only once and parented to the text so it follows the text's
            // transform.
            m_shadowText = ((GameObject)Instantiate(GH.centerScore.textsToUse.gameObject)).GetComponent<tk2dTextMesh>();
            m_shadowText.transform.parent = m_currentText.transform;
            m_shadowText.transform.localPosition = Offcet;
            m_shadowText.color = Color.black;


            m_shadowText.scale = m_currentText.scale;

            m_shadowText.spacing = m_currentText.spacing;
            m_shadowText.lineSpacing = m_currentText.lineSpacing;

            m_shadowText.anchor = m_currentText.anchor;

            m_shadowText.transform.rotation = m_currentText.transform.rotation;
        }

        Done = true;
        m_shadowText.maxChars = m_currentText.maxChars;
        m_shadowText.text = m_currentText.text;
        m_shadowText.Commit();

        if (!m_currentText.gameObject)
        {
            m_shadowText.gameObject.SetActive(false);
        }
	}
}
