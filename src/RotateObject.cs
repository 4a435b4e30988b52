using UnityEngine;

public class RotateObject : MonoBehaviour {

    public float _fSpeed = -25f;

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // Scaled by deltaTime so the speed is in degrees per second; the default of -25 turns
        // about 25 degrees a second one way.
        transform.Rotate(Vector3.up * _fSpeed * Time.deltaTime);
    }
}
