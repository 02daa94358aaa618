/*
 * Waits one second after Start, then each frame eases local position toward (866, -151, 1) and
 * scale toward 1 with SmoothDamp over about 0.3 s. Once within 0.1 units it activates the first
 * child. state stays 1 after arrival, so the easing and SetActive keep running every frame.
 */
using UnityEngine;
using System.Collections;

public class passToNextLevel : MonoBehaviour {
    void Start () {
        StartCoroutine(DelayToMove());
    }

    IEnumerator DelayToMove()
    {
        yield return new WaitForSeconds(1);
        state = 1;
    }

    private int state = 0;
    private float smoothTime = 0.3f;
    private Vector3 cameraVelocity = Vector3.zero;
    private Vector3 scaleVelocity = Vector3.zero;
    void Update () {
        if (state == 1)
        {
            transform.localPosition = Vector3.SmoothDamp(transform.localPosition, new Vector3(866, -151, 1), ref cameraVelocity, smoothTime);
            transform.localScale = Vector3.SmoothDamp(transform.localScale, new Vector3(1, 1, 1), ref scaleVelocity, smoothTime);
            if (Vector3.Distance(transform.localPosition, new Vector3(866, -151, 1)) < 0.1f)
            {
                transform.GetChild(0).gameObject.SetActive(true);
                state = 1;
            }
        }
    }
}
