// Stand-in for NGUI, the UI kit the scenes are built with: widgets hold their alpha and text,
// and TweenAlpha sets the alpha at once, with no animation.

public class UIRect : UnityEngine.MonoBehaviour {

	public float alpha = 1;
}

public class UIPanel : UIRect {
}

public class UISprite : UIRect {
}

public class UILabel : UIRect {

	public string text = "";
}

/// <summary>Sets the alpha of the panel or sprite on its object.</summary>
public class TweenAlpha : UnityEngine.MonoBehaviour {

	public float from = 0;

	public float to = 1;

	public void PlayForward () {
		GetComponent<UIRect> ().alpha = to;
	}

	public void PlayReverse () {
		GetComponent<UIRect> ().alpha = from;
	}
}
