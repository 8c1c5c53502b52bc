// Small helpers that build scene objects in code, as the scene files would hold them.
using UnityEngine;

public static class Make
{
	/// <summary>
	/// Parenting comes before the local position and scale are set, so x and y are read in the
	/// parent's space and z is always 0. The object is switched off only after it is placed, and
	/// only when active is false.
	/// </summary>
	public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0);
		go.transform.localScale = Vector3.one;
		if (!active)
			go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Each call makes a new child object to carry the component, so two components added this way
	/// never share an object.
	/// </summary>
	public static T Add<T>(Transform parent, string name, float x = 0, float y = 0) where T : Component
	{
		return Obj(name, parent, x, y).AddComponent<T>();
	}

	public static tk2dSprite Sprite(string name, Transform parent = null, float x = 0, float y = 0)
	{
		return Add<tk2dSprite>(parent, name, x, y);
	}

	public static tk2dTextMesh Text(string name, Transform parent, float x = 0, float y = 0, string text = "")
	{
		tk2dTextMesh t = Add<tk2dTextMesh>(parent, name, x, y);
		t.text = text;
		return t;
	}

	/// <summary>A KSimpleButton whose hit box is a child scaled to w by h; no layers answers on every layer.</summary>
	public static KSimpleButton Button(string name, Transform parent, float x, float y, float w, float h, params int[] layers)
	{
		// The sprite object carries the button itself, and the hit box sits at its origin. With no
		// layers passed, params hands over an empty array, not null.
		KSimpleButton b = Sprite(name, parent, x, y).gameObject.AddComponent<KSimpleButton>();
		b.TriggerBox = Obj(name + "Box", b.transform);
		b.TriggerBox.transform.localScale = new Vector3(w, h, 1);
		b.ButtonLayer = layers;
		return b;
	}

	/// <summary>A Button (the game's plain class) with a sprite, a label and a press box.</summary>
	public static Button GuiButton(string name, Transform parent, float x, float y, float w, float h)
	{
		Button b = new Button();
		b.Spriteimg = Sprite(name, parent, x, y);
		b.Spriteimg.gameObject.AddComponent<ButtonEffect>();
		// The label and the press box are children of the sprite, so they move with it. The label
		// shows the button's name.
		b.Textimg = Text(name + "Text", b.Spriteimg.transform, 0, 0, name);
		b.PressBox = Obj(name + "Box", b.Spriteimg.transform).transform;
		b.PressBox.localScale = new Vector3(w, h, 1);
		return b;
	}

	public static UpperDiamants Digits(string name, Transform parent, float x, float y, int count = 3)
	{
		UpperDiamants d = Add<UpperDiamants>(parent, name, x, y);
		d.Totalnumbers = count;
		d.sprite = new tk2dBaseSprite[count];
		// Sprites run right to left 20 apart, so index 0 is the rightmost. With count 3, sprite 0
		// sits at x 40, sprite 1 at 20 and sprite 2 at 0.
		for (int i = 0; i < count; i++)
			d.sprite[i] = Sprite(name + i, d.transform, 20 * (count - 1 - i), 0);
		return d;
	}

	public static DimondScore Score(string name, Transform parent, float x = 0, float y = 0)
	{
		DimondScore s = Add<DimondScore>(parent, name, x, y);
		s.One = Sprite("One", s.transform);
		s.Two = Sprite("Two", s.transform);
		s.Three = Sprite("Three", s.transform);
		s.Fyra = Sprite("Fyra", s.transform);
		return s;
	}

	/// <summary>An Animation with named clips of the given lengths; the first is the default.</summary>
	public static Animation Anim(GameObject go, params object[] nameThenLength)
	{
		Animation a = go.AddComponent<Animation>();
		// Arguments come in name, length pairs. Each length must be a boxed float such as 0.5f,
		// because the cast unboxes it. An odd count runs past the array's end.
		for (int i = 0; i < nameThenLength.Length; i += 2)
			a.AddClip(new AnimationClip((string)nameThenLength[i], (float)nameThenLength[i + 1]), (string)nameThenLength[i]);
		return a;
	}

	public static Collider Box(GameObject go, float w, float h, bool trigger)
	{
		Collider c = go.AddComponent<Collider>();
		// The depth is fixed at 1000, whatever the width and height.
		c.size = new Vector3(w, h, 1000);
		c.isTrigger = trigger;
		return c;
	}

	public static Kfead Fade(string name, Transform parent)
	{
		return Sprite(name, parent, 512, 384).gameObject.AddComponent<Kfead>();
	}

	public static System.Collections.Generic.List<AudioClip> Clips(string name, int count)
	{
		var list = new System.Collections.Generic.List<AudioClip>();
		for (int i = 0; i < count; i++)
			list.Add(new AudioClip(name + i, 1));
		return list;
	}
}
