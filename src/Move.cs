/*
 * Slides the object's local position toward ToPos at 2000 units per second, then disables itself.
 * If it stops at an x of exactly 72, a landing sound plays first.
 */
using UnityEngine;

public class Move : MonoBehaviour
{
    public Vector3 ToPos;
    private Vector3 start;
    private float speed = 2000;

    // Use this for initialization
    void Start()
    {
        start = transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        if (Vector3.Distance(transform.localPosition, ToPos) > 0)
        {
            float dd = speed * Time.deltaTime;
            // MoveTowards never overshoots, so the distance reaches exactly zero and the else
            // branch runs.
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, ToPos, dd);
        }
        else
        {
            // Exact float comparison against the final resting x.
            if(transform.localPosition.x == 72)
            {
                UserManage.GetInstance().mSoundManage.PlaySound(1, "landing");
            }
            this.enabled = false;
        }
    }
}
