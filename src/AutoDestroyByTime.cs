using UnityEngine;
using System.Collections;

public class AutoDestroyByTime : MonoBehaviour {
	
	public float DelayTime = 1f;

	// Use this for initialization
	void Start () {
		StartCoroutine(DelayToDestroy() );
		if ( transform.GetComponent<ParticleEmitter>() != null)
		{
			// Stopping emission leaves live particles visible until Destroy runs DelayTime seconds
			// later.
			transform.GetComponent<ParticleEmitter>().emit = false;
		}
	}
	
	IEnumerator DelayToDestroy()
	{
		yield return new WaitForSeconds(DelayTime);
		Destroy( gameObject );
	}

	// Update is called once per frame
	void Update () {
	
	}
}
