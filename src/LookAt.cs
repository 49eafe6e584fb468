/*
 * Turns its object each frame toward the first object tagged Target, or else one tagged Finish.
 * When neither exists it deactivates itself, and Update then stops running.
 */
using UnityEngine;

public class LookAt : MonoBehaviour {

	GameObject parkings;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        parkings = GameObject.FindWithTag("Target");
        if (parkings) {
            gameObject.transform.LookAt(parkings.transform);
        }    else {
            parkings = GameObject.FindWithTag("Finish");
            if (parkings) {
                gameObject.transform.LookAt(parkings.transform);
            }   else {
                gameObject.SetActive(false);
            }
        }
	}
}
