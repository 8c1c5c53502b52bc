/*
 * Active shows the button, stores its finished flag and displayed number, then calls UnPress to
 * reset the picture; Pressed and UnPress both choose the sprite from that flag.
 */
using UnityEngine;

public class MapLevelButtonInfo : MonoBehaviour {

	public KSimpleButton button;
	public tk2dSprite sprite;
	public int LevelId;
	bool Done;
	public UpperDiamants counter;
	public int ScoreNeeded;
	public int UnlockPower = -1;
	public int NeedPowerToPlay = -1;
	
	void Awake () {
		button = GetComponent<KSimpleButton>();
	}

	public void Pressed () {
		if (Done) {
			sprite.spriteId = 31;
		} else {
			sprite.spriteId = 32;
		}
	}

	public void Hide() {
		gameObject.SetActive(false); 
	}
	
	public void Active (bool m_done) {
		gameObject.SetActive(true);
		Done = m_done;
		// The counter shows a one-based number, so LevelId 0 displays 1.
		counter.CurrentInt = LevelId+1;
		UnPress();
	}
	
	public void UnPress () {
		if (Done) {
			sprite.spriteId = 30;
		} else {
			sprite.spriteId = 29;
		}
	}
}
