/*
 * Each frame, sets this object's local y to the wheel's local y plus a fixed offset, keeping x and
 * z.
 */
using UnityEngine;

public class GameSimeSuspension : MonoBehaviour
{
    public float postionOffset = 0.12f;
    public GameObject wheel;
	
	// Update is called once per frame
	void Update ()
    {
        transform.localPosition = new Vector3(transform.localPosition.x,
            wheel.transform.localPosition.y + postionOffset, transform.localPosition.z);
    }
}
