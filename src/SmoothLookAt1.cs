/*
 * Turns this object toward target in each LateUpdate and, whenever the two are farther apart than
 * minDistance, moves it toward target at 500 units per second. Smooth mode slerps the rotation.
 * Otherwise the object snaps so that its negative z axis points at target, and alpha is eased as
 * the distance crosses minDistance.
 */
using UnityEngine;

public class SmoothLookAt1 : MonoBehaviour {
	public Transform target;
	public float damping = 6.0f;
	public bool smooth = true;
	public float minDistance = 10.0f;
	public string property = string.Empty;
	Color color;
	Transform _myTransform;
	float alpha = 1f;
	
	void Awake() {
		_myTransform = transform;
	}
	
	void Start()
	{
	}
	
	
	void Update()
	{
	}
	
	void LateUpdate () {
		if(target)
		{
			if(smooth)
			{
				
				Quaternion rotation = Quaternion.LookRotation(target.position - _myTransform.position);
				_myTransform.rotation = Quaternion.Slerp(_myTransform.rotation, rotation, Time.deltaTime * damping);
				float distance = Vector3.Distance(target.position, _myTransform.position);
				if(distance > minDistance){
					
					// MoveTowards never overshoots, so the 500 times deltaTime step, about 8.3
					// units per frame at 60 fps, stops exactly on the target.
					transform.position = Vector3.MoveTowards (_myTransform.position, target.position, 500 * Time.deltaTime);
				}
				
			}
			else
			{
				_myTransform.rotation = Quaternion.FromToRotation(-Vector3.forward, (new Vector3(target.position.x, target.position.y,target.position.z) - _myTransform.position).normalized);
				float distance = Vector3.Distance(target.position, _myTransform.position);
				if(distance > minDistance){
					transform.position = Vector3.MoveTowards (_myTransform.position, target.position, 500 * Time.deltaTime);
				}
				// At exactly minDistance the object neither moves nor fades toward 0; alpha rises
				// toward 1.
				if(distance < minDistance){
					alpha = Mathf.Lerp(alpha, 0f, Time.deltaTime* 2f);
				} else{
					alpha = Mathf.Lerp(alpha, 1f, Time.deltaTime* 2f);
				}
			}
			
		}
	}
}
