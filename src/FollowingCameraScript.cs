/*
 * Each frame smoothly moves the camera so that target sits at a fixed viewport point, with xx and
 * yy choosing the point and which axes follow. The target's viewport depth is reused to turn that
 * point back into world space, and the gap between it and the target is how far the camera must
 * shift. SmoothDamp then eases toward that spot, keeping its speed in velocity between frames.
 */
using UnityEngine;

public class FollowingCameraScript : MonoBehaviour {	
	
	public Transform target;
	private Vector3 velocity = Vector3.zero;
	public float distance;
	public float dampTime = 0.15f;
	public bool yy;
	public bool xx;
	
	private void Update(){		
		if(xx && yy){
			if (target){
				Vector3 point = this.GetComponent<Camera>().WorldToViewportPoint (target.position);
				Vector3 diffPosition = target.position - this.GetComponent<Camera>().ViewportToWorldPoint(new Vector3(0.3f, 0.5f, point.z));
				Vector3 destination = transform.position + diffPosition;
				transform.position = Vector3.SmoothDamp(transform.position,  destination, ref velocity, dampTime);
			}	
		}else if(xx){
			if (target){
				Vector3 point = this.GetComponent<Camera>().WorldToViewportPoint (target.position);
				Vector3 diffPosition = target.position - this.GetComponent<Camera>().ViewportToWorldPoint(new Vector3(0.2f, 0.3f, point.z));
				Vector3 destination = transform.position + diffPosition;
				// With only xx set, the camera y is held at distance while x and z follow.
				transform.position = Vector3.SmoothDamp(transform.position,  new Vector3(destination.x,distance,destination.z), ref velocity, dampTime);
			}				
		}else if(yy){
			if (target){
				Vector3 point = this.GetComponent<Camera>().WorldToViewportPoint (target.position);
				Vector3 diffPosition = target.position - this.GetComponent<Camera>().ViewportToWorldPoint(new Vector3(0.5f, 0.3f, point.z));
				Vector3 destination = transform.position + diffPosition;
				// With only yy set, distance holds the camera x instead.
				transform.position = Vector3.SmoothDamp(transform.position,  new Vector3(distance,destination.y,destination.z), ref velocity, dampTime);
			}			

		}else{
			if (target){
				Vector3 point = this.GetComponent<Camera>().WorldToViewportPoint (target.position);
				Vector3 diffPosition = target.position - this.GetComponent<Camera>().ViewportToWorldPoint(new Vector3(0.5f, 0.3f, point.z));
				Vector3 destination = transform.position + diffPosition;
				transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
			}	
		}
	}
}
