// Stand-in for 2D Toolkit (tk2d), a sprite and text renderer: values only, nothing is drawn.
using UnityEngine;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}

[RequireComponent(typeof(Renderer))]
public class tk2dBaseSprite : MonoBehaviour
{
	public Vector3 scale = Vector3.one;
	public Color color = Color.white;
	public int spriteId;
	/// <summary>The sprite's size at scale 1 (the host's setting).</summary>
	public Vector3 size = new Vector3(100, 100, 0);

	public void FlipX() { scale.x = -scale.x; }
	public Bounds GetBounds()
	{
		Vector3 s = Vector3.Scale(scale, size);
		return new Bounds(Vector3.zero, new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), 0));
	}
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dAnimatedSprite : tk2dSprite
{
	/// <summary>How long a clip lasts (the host's setting).</summary>
	public float clipLength = 1;
	public int clipId;
	float m_time = -1;

	public bool Playing { get { return m_time >= 0; } }
	public void Play() { m_time = 0; }
	public void Play(int id) { clipId = id; Play(); }
	/// <summary>
	/// The name is ignored here and only the timer restarts. tk2d plays the clip with that name.
	/// </summary>
	public void Play(string name) { Play(); }
	public void Stop() { m_time = -1; }

	void Update()
	{
		if (Playing && (m_time += Time.deltaTime) > clipLength)
			Stop();
	}
}

[RequireComponent(typeof(Renderer))]
public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	public Vector3 scale = Vector3.one;
	public Color color = Color.white;
	public int maxChars = 16;
	public float spacing, lineSpacing;
	public TextAnchor anchor = TextAnchor.LowerLeft;

	/// <summary>
	/// Empty here. In tk2d, this rebuilds the text mesh from the changed settings.
	/// </summary>
	public void Commit() { }
}

public class tk2dCamera : MonoBehaviour
{
	public int nativeResolutionWidth = 1024, nativeResolutionHeight = 768;
	public Vector2 ScaledResolution { get { return new Vector2(nativeResolutionWidth, nativeResolutionHeight); } }
}

public class tk2dSpriteCollectionData : MonoBehaviour { }
