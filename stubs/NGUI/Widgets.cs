// Stand-in for the NGUI widgets the game uses: UIWidget with its anchors, UILabel, UISprite,
// UITexture, UIButton, TweenScale, UIEventListener and NGUITools. Nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	public class AnchorPoint
	{
		public Transform target;
		public float relative;
		public int absolute;
	}

	public Color color = Color.white;
	public Pivot pivot = Pivot.Center;
	public AnchorPoint leftAnchor = new AnchorPoint(), rightAnchor = new AnchorPoint(), topAnchor = new AnchorPoint(), bottomAnchor = new AnchorPoint();

	/// Anchors all four sides to the target's edges.
	public void SetAnchor(Transform t)
	{
		leftAnchor = new AnchorPoint { target = t, relative = 0f };
		rightAnchor = new AnchorPoint { target = t, relative = 1f };
		bottomAnchor = new AnchorPoint { target = t, relative = 0f };
		topAnchor = new AnchorPoint { target = t, relative = 1f };
	}
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public float fillAmount = 1f;
}

public class UITexture : UIWidget
{
	public Texture2D mainTexture;
}

public class UIButton : MonoBehaviour { }

/// Scales its object from "from" to "to" over "duration" seconds; Loop pulses back and forth.
public class TweenScale : MonoBehaviour
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	public float duration = 1f;
	public bool loop;
	float factor;

	void Update()
	{
		factor += Time.deltaTime / duration;
		if (factor >= 1f && !loop) { factor = 1f; enabled = false; }
		float f = factor % 2f;
		transform.localScale = Vector3.Lerp(from, to, f > 1f ? 2f - f : f);
	}
	public void ResetToBeginning() { factor = 0; transform.localScale = from; }
	public void Play() { enabled = true; }
}

/// Hands an object's clicks on to whoever set onClick.
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public VoidDelegate onClick;

	void OnClick() { if (onClick != null) onClick(gameObject); }

	public static UIEventListener Get(GameObject go)
	{
		return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
	}
}

public static class NGUITools
{
	/// Both ends included.
	public static int RandomRange(int min, int max) { return Random.Range(min, max + 1); }
}
