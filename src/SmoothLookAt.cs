/*
 * Turns this object toward target in each LateUpdate, either easing in with a slerp or snapping so
 * that its negative z axis points at target. In snap mode it also moves alpha toward 0 inside
 * minDistance and toward 1 outside it.
 */
using UnityEngine;

public class SmoothLookAt : MonoBehaviour {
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
				// Slerping by deltaTime times damping closes a fixed share of the gap each frame;
				// damping 6 at 60 fps covers 10% of the remaining angle.
				_myTransform.rotation = Quaternion.Slerp(_myTransform.rotation, rotation, Time.deltaTime * damping);
			}
			else
			{
				_myTransform.rotation = Quaternion.FromToRotation(-Vector3.forward, (new Vector3(target.position.x, target.position.y,target.position.z) - _myTransform.position).normalized);
				float distance = Vector3.Distance(target.position, _myTransform.position);
				if(distance < minDistance){
					alpha = Mathf.Lerp(alpha, 0f, Time.deltaTime* 2f);
				} else{
					alpha = Mathf.Lerp(alpha, 1f, Time.deltaTime* 2f);
				}
			}
			
		}
	}
}
