/*
 * Awake caches this object's UISprite and the "UI Root" transform; Start then anchors the sprite
 * to that root.
 */
using UnityEngine;

public class BackBoard : MonoBehaviour {
	
	UISprite widget;
	Transform uiroot;

	void Awake () {
		widget = GetComponent<UISprite>();
		uiroot = GameObject.Find("UI Root").transform;
	}
	

	void Start () {
		widget.SetAnchor(uiroot);
	}
	
	void Update () {
	
	}
 


}
