using UnityEngine;
using System.Collections;

/// <summary>
/// Destroys its own GameObject time seconds after Start. The wait uses scaled time, so it pauses
/// while timeScale is 0.
/// </summary>
public class DestoryMeOnDelay : MonoBehaviour {

	public float time;

	// Use this for initialization
	void Start () {
		StartCoroutine (DestroyByTime());
	}

	IEnumerator DestroyByTime()
	{
		yield return new WaitForSeconds(time);
		
		Destroy(this.gameObject);				
	}	

	// Update is called once per frame
	void Update () {
	
	}

	void OnDestroy(){
	}
}
