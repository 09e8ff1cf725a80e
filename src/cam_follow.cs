/*
 * Places the camera distance units behind the target along its smoothed yaw and eases the camera's
 * height. It keeps the camera aimed at a point above the target, scaled by targetHeightRatio.
 */
using System;
using UnityEngine;

[Serializable]
public class cam_follow : MonoBehaviour
{
	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float targetHeightRatio = 0.5f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	public virtual void LateUpdate()
	{
		
		if (!target)
			return;
		
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// LerpAngle takes the short way across 360, so going from 350 to 10 moves through 0.
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping*Time.deltaTime);
		
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping*Time.deltaTime);

		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		transform.position = target.position;
		// Rotating forward by the yaw places the camera behind the direction the target faces.
		transform.position -= currentRotation * Vector3.forward * distance;
		
		Vector3 temp = transform.position;
		temp.y =currentHeight;
		transform.position = temp;
		
		// Always look at the target
		transform.LookAt (target.position + Vector3.up * height * targetHeightRatio);
	}
}
