// Stand-in for NGUI's widgets, which can't be had here: only the fields that src/ sets. Nothing is
// drawn; the host reads the values back.
using UnityEngine;

public class UISprite : MonoBehaviour {
	public string spriteName;
}

public class UILabel : MonoBehaviour {
	public string text;
}
