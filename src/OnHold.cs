/*
 * Button effect that briefly pushes a sprite's scale toward a larger target, then eases it back to
 * where it began.
 */
using UnityEngine;

public class OnHold : KButtonEffect 
{
	private float m_runTimer;
	public Vector3 StartScale;

	private bool On;
	public Vector3 MoveToScale;

	public tk2dSprite sprite;
	
	private void Start()
	{
		StartScale = sprite.scale;
		// The inspector value is an offset; Start turns it into an absolute target scale.
		MoveToScale = StartScale + MoveToScale;
	}

	public override	void Update()
	{
		if (On)
		{
			if (m_runTimer > 0)
			{
				m_runTimer -= Time.deltaTime;
				// MoveTowards steps at most deltaTime per frame, so the 0.1 s run grows scale by
				// about 0.1. The return then runs at the same rate until it lands exactly on
				// StartScale.
				sprite.scale = Vector3.MoveTowards(sprite.scale, MoveToScale, Time.deltaTime);
			}
			else
			{
				sprite.scale = Vector3.MoveTowards(sprite.scale, StartScale, Time.deltaTime);
				if (Vector3.Distance(sprite.scale, StartScale) == 0)
				{
					On = false;
				}
			}
		}
	}

	public override void Run()
	{
		// Calling Run again restarts the 0.1 s growth from the current scale.
		m_runTimer = 0.1f;
		On = true;
		base.Run ();
	}
}
