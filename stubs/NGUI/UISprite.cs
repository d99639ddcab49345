// Stand-in for NGUI, which can't be had here: a sprite widget, with only the member the scripts use.
using UnityEngine;

public class UISprite : MonoBehaviour {
	public string spriteName;
}
