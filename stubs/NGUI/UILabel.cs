// Stand-in for NGUI, which can't be had here: a label widget, with only the member the scripts use.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}
