/*
 * Scales this object's sprite uniformly in proportion to another sprite's x scale, measured
 * against both scales captured at Start; a negative followed scale collapses it to zero.
 */
using UnityEngine;

public class FollowScaleImg : MonoBehaviour {

    public tk2dSprite sprite;


    float m_PrevScale, m_StartScale;
    tk2dSprite m_sprite;
    float StandardScale;
	// Use this for initialization
    void Start()
    {
        m_sprite = GetComponent<tk2dSprite>();
        m_StartScale = m_sprite.scale.x;
        StandardScale = sprite.scale.x;
        m_PrevScale = sprite.scale.x;
    }

	// Update is called once per frame
	void Update () {

        if (m_PrevScale != sprite.scale.x)
        {
            if (sprite.scale.x < 0)
            {
                m_sprite.scale = Vector3.zero;
            }
            else
            {
                // Example: start scale 2, standard 1, followed scale 0.5 gives 2 × 0.5 = 1.
                m_sprite.scale = Vector3.one * m_StartScale * (sprite.scale.x / StandardScale);
                m_PrevScale = sprite.scale.x;
            }
        }
	}
}
