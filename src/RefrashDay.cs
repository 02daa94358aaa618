using UnityEngine;

public class RefrashDay : MonoBehaviour {

    UILabel day;
	// Use this for initialization
	void Start () {
        day = GetComponent<UILabel>();
        // Read once at start; later changes to DaysToUpdate do not update the label.
        day.text = SingInData.GetInstance().DaysToUpdate.ToString();
	}
	
	// Update is called once per frame
	void Update () {
        
	}
}
