/*
 * Copies the x and y scale of sprite onto this animated sprite whenever their x scales differ. It
 * then moves its local position so the start offset scales with the size ratio and mirrors with
 * each axis's sign. Example: start scale 2, local x 0.5 and a new scale of -3 give x = -0.5·1.5 =
 * -0.75.
 */
using UnityEngine;

public class FollowImg : MonoBehaviour 
{
    tk2dAnimatedSprite animation;
    public tk2dSprite sprite;
    
    Vector3 tempPos;
    float ScaleOffcet;
    Vector3 m_usePos;
	void Start () 
    {
        animation = GetComponent<tk2dAnimatedSprite>();
        tempPos = transform.localPosition;
        ScaleOffcet = sprite.scale.x;
	}
	void Update () 
    {
        if (sprite.scale.x != animation.scale.x)
        {
            animation.scale = sprite.scale;

            m_usePos = tempPos;
            if (sprite.scale.x < 0)
            {
                m_usePos.x = -tempPos.x * GetValue(sprite.scale.x, ScaleOffcet);
            }
            else
            {
                m_usePos.x = tempPos.x * GetValue(sprite.scale.x, ScaleOffcet);
            }

            if (sprite.scale.y < 0)
            {
                m_usePos.y = -tempPos.y * GetValue(sprite.scale.y, ScaleOffcet);
            }
            else
            {
                m_usePos.y = tempPos.y * GetValue(sprite.scale.y, ScaleOffcet);
            }

            transform.localPosition = m_usePos;
        }
	}
    /// <summary>
    /// Returns the ratio of the magnitudes, so signs are handled by the caller.
    /// </summary>
    float GetValue(float one, float two)
    {
        if (one < 0)
        {
            one = -one;
        }
        if (two < 0)
        {
            two = -two;
        }
        return one / two;
    }
}
