/*
 * A pooled particle wrapping one sprite. The constructor parents the sprite and hides it. Begin
 * shows it at a position and restores its starting colour, and Run moves and fades it until the
 * alpha reaches zero, then marks it free.
 */
using UnityEngine;

public class Partikel {
    tk2dBaseSprite sprite;

    public bool Using;

    public Partikel(GameObject Obj, GameObject Parent)
    {
        sprite = Obj.GetComponent<tk2dBaseSprite>();
        sprite.transform.parent = Parent.transform;
        sprite.renderer.enabled = false;

        StartC = sprite.color;

        // The int overload of Random.Range returns whole numbers from -2 to 1.
        dir.x = Random.Range(-2, 2);
        dir.y = Random.Range(-2, 2);
    }

    Color C;
    Color StartC;

    /// <summary>
    /// This overload leaves m_Speed and m_Dir as they were.
    /// </summary>
    public void Begin(Vector3 StartPos, float LifeTimer)
    {
        sprite.transform.position = StartPos;
        sprite.renderer.enabled = true;
        Using = true;
        C = StartC;
        sprite.color = StartC;
        m_LifeTimer = LifeTimer;
    }
    Vector3 dir = new Vector3();
    float m_LifeTimer;
    float m_Speed;
    Vector3 m_Dir;

    public void Begin(Vector3 StartPos, float LifeTimer, float Speed, Vector3 Dir)
    {
        m_Dir = Dir;
        m_Speed = Speed;
        sprite.transform.position = StartPos;
        sprite.renderer.enabled = true;
        Using = true;
        C = StartC;
        sprite.color = StartC;
        m_LifeTimer = LifeTimer;
    }

    public void Run()
    {
        if (m_Speed != 0)
        {
            sprite.transform.position += m_Dir * m_Speed * Time.deltaTime;
        }
        // LifeTimer acts as a fade rate: a starting alpha of 1 with LifeTimer 2 disappears after
        // 0.5 s.
        C.a -= Time.deltaTime * m_LifeTimer;
        sprite.color = C;
        if (C.a <= 0)
        {
            Using = false;
            sprite.renderer.enabled = false;
        }
    }
}
